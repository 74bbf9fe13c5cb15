/*
 * Wraps an EPPlus package that builds one workbook in memory and writes it to disk only on Save.
 * CreateWorkbook must come first, then AddWorkSheet, because every cell, style and view call acts
 * on the sheet added last; a second AddWorkSheet moves all later calls to the new sheet. Rows and
 * columns are 1-based. The range methods take both row bounds before the column bounds, unlike the
 * EPPlus indexer they feed.
 */
using System;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Tomb
{
    public enum EnumAlignmentHorizontal { Left, Center }

    public class ExcelCommon
    {
        private ExcelPackage package;
        private ExcelWorksheet sheet;
        /// <summary>
        /// This path is only remembered here; nothing touches the file until Save.
        /// </summary>
        private string pathFile;

        public bool ShowGridLines
        {
            get { return sheet.View.ShowGridLines; }
            set { sheet.View.ShowGridLines = value; }
        }

        public void CreateWorkbook(string title, string pathFile)
        {
            this.pathFile = pathFile;
            package = new ExcelPackage();
            package.Workbook.Properties.Title = title;
        }

        public void AddWorkSheet(string name)
        {
            sheet = package.Workbook.Worksheets.Add(name);
        }

        public void SetValue(int row, int col, object value)
        {
            sheet.Cells[row, col].Value = value;
        }

        public void SetHeader(int row, string[] names)
        {
            // Names fill the row from column 1, so nine names land in columns A to I.
            for (int i = 0; i < names.Length; i++)
            {
                SetValue(row, i + 1, names[i]);
            }
        }

        public void SetFont(int row, int col, Font font)
        {
            sheet.Cells[row, col].Style.Font.SetFromFont(font);
        }

        public void SetHorizontalAlignmentOfCell(int row, int col, EnumAlignmentHorizontal alignment)
        {
            SetHorizontalAlignmentOfRange(row, row, col, col, alignment);
        }

        public void SetHorizontalAlignmentOfRange(int rowFrom, int rowTo, int colFrom, int colTo, EnumAlignmentHorizontal alignment)
        {
            // Any value other than Center gives Left.
            sheet.Cells[rowFrom, colFrom, rowTo, colTo].Style.HorizontalAlignment =
                alignment == EnumAlignmentHorizontal.Center ? ExcelHorizontalAlignment.Center : ExcelHorizontalAlignment.Left;
        }

        public void SetCellBackColor(int row, int col, Color back, Color fore)
        {
            SetRowBackColor(row, col, col, back, fore);
        }

        public void SetRowBackColor(int row, int colFrom, int colTo, Color back, Color fore)
        {
            ExcelStyle style = sheet.Cells[row, colFrom, row, colTo].Style;
            // The solid pattern must be set before the background colour, which EPPlus rejects on
            // an unpatterned fill. The fore colour then sets the text colour of the same cells.
            style.Fill.PatternType = ExcelFillStyle.Solid;
            style.Fill.BackgroundColor.SetColor(back);
            style.Font.Color.SetColor(fore);
        }

        public void MergeColumns(int row, int colFrom, int colTo)
        {
            sheet.Cells[row, colFrom, row, colTo].Merge = true;
        }

        public void SetBorderRangeCell(int rowFrom, int rowTo, int colFrom, int colTo)
        {
            Border border = sheet.Cells[rowFrom, colFrom, rowTo, colTo].Style.Border;
            border.Top.Style = border.Bottom.Style = border.Left.Style = border.Right.Style = ExcelBorderStyle.Thin;
        }

        public void SetBoldStyleRangeCell(int rowFrom, int rowTo, int colFrom, int colTo)
        {
            sheet.Cells[rowFrom, colFrom, rowTo, colTo].Style.Font.Bold = true;
        }

        public void SetHyperLink(int row, int col, string title, string link)
        {
            // Throws UriFormatException on a link that is not an absolute address, before the cell is touched.
            sheet.Cells[row, col].Hyperlink = new Uri(link, UriKind.Absolute);
            // The title is the visible text; the address stays in the hyperlink.
            sheet.Cells[row, col].Value = title;
        }

        public void SetAutoWidthRangeColumn(int colFrom, int colTo)
        {
            // The range runs from row 1 to the last row the format allows, so the widths fit every
            // filled cell in those columns, whatever its row.
            sheet.Cells[1, colFrom, ExcelPackage.MaxRows, colTo].AutoFitColumns();
        }

        public void Save()
        {
            package.SaveAs(new FileInfo(pathFile));
        }
    }
}
