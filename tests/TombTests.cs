/*
 * Runs xUnit tests that drive the real dialogs and exporter through AppManager.Dialog, with timers
 * clicking buttons in place of a user. Parallel runs are switched off because Answer clicks
 * matching buttons on any open form, so dialogs from two tests could answer each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tomb.Tests
{
    public class TombTests
    {
        // Clicks, as a user would, the button with this text on the dialog that show opens.
        private static DialogResult Answer(Func<DialogResult> show, string button)
        {
            // A WinForms timer ticks only through a message loop, and here the only loop is the
            // modal one inside show, so ticks arrive while the dialog is open. A tick that comes
            // before the button exists finds nothing and waits for the next one.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        foreach (Button found in form.Controls.OfType<Button>().Where(b => b.Text == button))
                        {
                            // Stopping before the click keeps a later tick from pressing a button
                            // on another dialog.
                            timer.Stop();
                            found.PerformClick();
                            return;
                        }
                };
                timer.Start();
                return show();
            }
        }

        [Fact]
        public void ConfirmReturnsTheClickedAnswer()
        {
            Assert.Equal(DialogResult.Yes, Answer(() => AppManager.Dialog.Confirm("Xóa thành viên này?"), "Có"));
            Assert.Equal(DialogResult.No, Answer(() => AppManager.Dialog.Confirm("Xóa thành viên này?"), "Không"));
        }

        [Fact]
        public void OneButtonDialogReturnsOk()
        {
            Assert.Equal(DialogResult.OK, Answer(() => AppManager.Dialog.Warning("Chưa chọn tệp"), "Đồng ý"));
        }

        [Fact]
        public void ProgressBarRunsTheActionOnAWorkerAndReturnsAfterIt()
        {
            int caller = Thread.CurrentThread.ManagedThreadId, worker = caller;
            bool finished = false, cancelled = false;
            AppManager.Dialog.ShowProgressBar(bar =>
            {
                bar.CancelProcessEvent += (sender, e) => cancelled = true;
                // Controls belong to the window's thread, so the worker clicks Cancel through
                // Invoke. Invoke returns only after the handler has set cancelled.
                bar.Invoke(new Action(bar.Controls.OfType<Button>().Single(b => b.Text == "Hủy").PerformClick));
                // Sleeping well past the timer interval shows that ShowProgressBar waits for the
                // action to end, and that the cancel click did not stop it.
                Thread.Sleep(300);
                worker = Thread.CurrentThread.ManagedThreadId;
                finished = true;
            });
            Assert.NotEqual(caller, worker);
            Assert.True(finished);
            Assert.True(cancelled);
            var error = new IOException("Không ghi được tệp");
            // An exception thrown by the action reaches the caller as the same object.
            Assert.Same(error, Assert.Throws<IOException>(() => AppManager.Dialog.ShowProgressBar(bar => throw error)));
        }

        [Fact]
        public void ExportWritesTheTombList()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            string link = Option.LinkGooleMap + "Van%20Dien";
            // The second tomb leaves most fields null and has a link but no title. The third has a
            // title but a link that is not an absolute address.
            var tombs = new List<TombInfomation>
            {
                new TombInfomation { Name = "Nguyễn Văn A", Gender = "Nam", LevelInFamily = 3, BirthDay = "1920", DeadDay = "1990", Age = "70", DeadPlace = "Hà Nội", TitleGoogleMap = "Văn Điển", LinkGoogleMap = link },
                new TombInfomation { Name = "Trần Thị B", Gender = "Nữ", LevelInFamily = 4, LinkGoogleMap = link },
                new TombInfomation { Name = "Nguyễn Văn C", TitleGoogleMap = "Quê nhà", LinkGoogleMap = "không phải địa chỉ" },
            };
            bool result = false;
            ProgressBarManager progress = null;
            AppManager.Dialog.ShowProgressBar(bar =>
            {
                progress = bar;
                result = new ExportListTombInfomation(path).Export(bar, tombs);
            });
            Assert.True(result);
            Assert.Equal(100, progress.Percent);
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets["Danh sách mộ phần"];
                string[] Row(int row) => Enumerable.Range(1, 9).Select(col => sheet.Cells[row, col].Text).ToArray();
                Assert.Equal("Danh Sách Thông Tin Mộ Phần Các Thành Viên Trong Dòng Họ", sheet.Cells["A1"].Text);
                Assert.Contains("A1:I1", sheet.MergedCells);
                Assert.StartsWith("Ngày xuất bản: ", sheet.Cells["A3"].Text);
                Assert.Equal(Option.ColumnNames, Row(5));
                Assert.Equal(new[] { "1", "Nguyễn Văn A", "Nam", "3", "1920", "1990", "70", "Hà Nội", "Văn Điển" }, Row(6));
                Assert.Equal(link, sheet.Cells["I6"].Hyperlink.OriginalString);
                Assert.Equal(new[] { "2", "Trần Thị B", "Nữ", "4", "", "", "", "", "" }, Row(7));
                Assert.Equal(new[] { "3", "Nguyễn Văn C", "", "0", "", "", "", "", "" }, Row(8));
                // A link needs a title as well: row 7 gets no hyperlink.
                Assert.Null(sheet.Cells["I7"].Hyperlink);
                Assert.Null(sheet.Cells["I8"].Hyperlink);
            }
            // The file is deleted only after the package is disposed and lets go of it.
            File.Delete(path);
        }
    }
}
