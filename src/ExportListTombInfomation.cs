/*
 * Builds an Excel sheet listing tomb records. The constructor creates a workbook and one
 * worksheet, then lays out a title, a timestamp subtitle and a styled header row through the
 * ExcelCommon helpers. Export then writes one row per record below the header and reports progress
 * through the supplied ProgressBarManager. It formats, saves and returns true only if no cancel
 * was signalled during the loop. Columns run from STT to Link, and those two values bound every
 * merge, border and width call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Tomb
{
    public class ExportListTombInfomation : ExcelCommon
    {
        /// <summary>
        /// Rows are fixed: title at 1, timestamp at 3, header at 5 and data from 6, so nothing is
        /// written to rows 2 and 4.
        /// </summary>
        private int rowTitle = 1;
        private int rowDateCreate = 3;
        private int rowHeader = 5;
        private int rowData = 6;

        public ExportListTombInfomation(string pathFile)
        {
            // CreateTable writes through the base class helpers, so the workbook and worksheet are
            // created before it runs.
            CreateWorkbook("", pathFile);
            AddWorkSheet("Danh sách mộ phần");
            CreateTable();
        }

        private void CreateTable()
        {
            ShowGridLines = false;
            //Create Title
            SetValue(rowTitle, Option.EnumColumn.STT.ToInt(), "Danh Sách Thông Tin Mộ Phần Các Thành Viên Trong Dòng Họ");
            using (FontFamily familyTitle = new FontFamily("Calibri"))
            using (Font fontTitle = new Font(familyTitle, 20, FontStyle.Bold))
                SetFont(rowTitle, Option.EnumColumn.STT.ToInt(), fontTitle);
            SetHorizontalAlignmentOfCell(rowTitle, Option.EnumColumn.STT.ToInt(), EnumAlignmentHorizontal.Center);
            SetCellBackColor(rowTitle, Option.EnumColumn.STT.ToInt(), Color.FromArgb(198,224,180), Color.Black);
            // Merging STT through Link makes the title span the full table width, and the border
            // below covers that same span.
            MergeColumns(rowTitle, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            SetBorderRangeCell(rowTitle, rowTitle, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            //Create Subtitle
            SetValue(rowDateCreate, Option.EnumColumn.STT.ToInt(), "Ngày xuất bản: " + DateTime.Now.ToString("HH:mm dd/MM/yyyy"));
            SetHorizontalAlignmentOfCell(rowDateCreate, Option.EnumColumn.STT.ToInt(), EnumAlignmentHorizontal.Center);
            MergeColumns(rowDateCreate, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            //Create Header
            SetHeader(rowHeader, Option.ColumnNames);
            SetBoldStyleRangeCell(rowHeader, rowHeader, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            SetRowBackColor(rowHeader, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt(), Color.FromArgb(198, 224, 180), Color.Black);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.STT.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.Name.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.Gender.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.LevelInFamily.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.BirthDay.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.DeathDay.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.Age.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.DeathPlace.ToInt(), EnumAlignmentHorizontal.Center);
            SetHorizontalAlignmentOfCell(rowHeader, Option.EnumColumn.Link.ToInt(), EnumAlignmentHorizontal.Center);
        }

        public bool Export(ProgressBarManager progressBar, List<TombInfomation> listTombInfo)
        {
            int row = rowData;
            // The total is the record count plus one so the step after Save is counted too: with
            // 10 records the loop reaches 10 of 11 and the save makes it 11 of 11.
            progressBar.total = listTombInfo.Count + 1;
            progressBar.count = 0;
            bool cancelProcess = false;
            listTombInfo.ForEach(tomb =>
            {
                // The handler only sets a flag. The loop keeps writing every row, and the flag is
                // read once the loop ends.
                progressBar.CancelProcessEvent += (sender, e) =>
                {
                    cancelProcess = true;
                };
                // The serial number is the 1-based position, so data row 6 gets 1 and row 7 gets
                // 2.
                SetValue(row, Option.EnumColumn.STT.ToInt(), (row - rowData + 1).ToString());
                SetValue(row, Option.EnumColumn.Name.ToInt(), tomb.Name);
                SetValue(row, Option.EnumColumn.Gender.ToInt(), tomb.Gender);
                SetValue(row, Option.EnumColumn.LevelInFamily.ToInt(), tomb.LevelInFamily);
                SetValue(row, Option.EnumColumn.BirthDay.ToInt(), tomb.BirthDay);
                SetValue(row, Option.EnumColumn.DeathDay.ToInt(), tomb.DeadDay);
                SetValue(row, Option.EnumColumn.Age.ToInt(), tomb.Age);
                SetValue(row, Option.EnumColumn.DeathPlace.ToInt(), tomb.DeadPlace);
                // An exception from the hyperlink write is caught and ignored, so the row is still
                // counted and the loop goes on. The link cell stays empty when TitleGoogleMap is
                // null or empty.
                try
                {
                    if (!string.IsNullOrEmpty(tomb.TitleGoogleMap))
                    {
                        SetHyperLink(row, Option.EnumColumn.Link.ToInt(), tomb.TitleGoogleMap, tomb.LinkGoogleMap);
                    }
                }
                catch (Exception)
                {
                }
                row++;
                progressBar.Percent = progressBar.fncCalculatePercent(progressBar.count += 1, progressBar.total);
            });
            // On cancel the method returns false before formatting and Save, and the progress bar
            // stops one step short of its total.
            if (cancelProcess==true)
            {
                return false;
            }
            // Here row is one past the last record. The border uses row-1, so with no records it
            // covers only header row 5.
            SetHorizontalAlignmentOfRange(rowData, row, Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt(), EnumAlignmentHorizontal.Left);
            SetAutoWidthRangeColumn(Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            SetBorderRangeCell(rowHeader, (row-1), Option.EnumColumn.STT.ToInt(), Option.EnumColumn.Link.ToInt());
            Save();
            // This last step brings count up to total, the extra one reserved above.
            progressBar.Percent = progressBar.fncCalculatePercent(progressBar.count += 1, progressBar.total);
            return true;
        }
    }
}
