/*
 * Reads tombs from the text file named by the first argument, asks the user to confirm, then
 * exports them to the workbook named by the second argument while a progress window runs. Every
 * outcome ends in a dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tomb;

namespace Example
{
    public static class Program
    {
        // Example.exe tombs.txt out.xlsx: one tomb a line, tab-separated, in the table's column order after STT.
        [STAThread]
        public static void Main(string[] args)
        {
            if (!File.Exists(args[0]))
            {
                AppManager.Dialog.Error("Không tìm thấy tệp " + args[0]);
                return;
            }
            // Blank and whitespace-only lines are skipped. Every other line needs at least eight
            // tab-separated fields with a whole number third, or the read throws before any dialog
            // opens. The link is the map prefix plus the escaped title, so "Van Dien" ends in
            // "Van%20Dien".
            var tombs = File.ReadAllLines(args[0]).Where(line => line.Trim() != "").Select(line => line.Split('\t')).Select(field => new TombInfomation
            {
                Name = field[0], Gender = field[1], LevelInFamily = int.Parse(field[2]), BirthDay = field[3], DeadDay = field[4],
                Age = field[5], DeadPlace = field[6], TitleGoogleMap = field[7], LinkGoogleMap = Option.LinkGooleMap + Uri.EscapeDataString(field[7])
            }).ToList();
            if (tombs.Count == 0)
            {
                AppManager.Dialog.Information("Tệp không có mộ phần nào.");
                return;
            }
            if (AppManager.Dialog.Confirm("Xuất " + tombs.Count + " mộ phần ra tệp " + args[1] + "?") != DialogResult.Yes)
            {
                return;
            }
            bool exported = false;
            // ShowProgressBar rethrows what the export throws, so a failed write lands in the
            // catch. A false result with no exception is reported as a cancel.
            try
            {
                AppManager.Dialog.ShowProgressBar(bar => exported = new ExportListTombInfomation(args[1]).Export(bar, tombs), "Đang xuất danh sách mộ phần", "Xuất Excel");
            }
            catch (Exception ex)
            {
                AppManager.Dialog.Error("Không xuất được danh sách mộ phần: " + ex.Message);
                return;
            }
            if (exported)
            {
                AppManager.Dialog.Accept("Đã xuất danh sách mộ phần ra tệp " + args[1]);
            }
            else
            {
                AppManager.Dialog.Warning("Đã hủy xuất danh sách mộ phần.");
            }
        }
    }
}
