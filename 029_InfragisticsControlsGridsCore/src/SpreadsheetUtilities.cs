using System;
using System.Globalization;
using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids.Core
{
    internal static class SpreadsheetUtilities
    {
        /// <summary>
        /// The icon entry standing for "no icon".
        /// </summary>
        public static readonly Tuple<FormatConditionIconSet, int?> NoIcon = Tuple.Create(FormatConditionIconSet.IconSet3Arrows, (int?)null);

        /// <summary>
        /// The sort and filter area of the cell: the column of the table holding it, else of the
        /// worksheet's filter region holding it, else of the worksheet's used range (which has no
        /// header row). Null for a cell outside all of them.
        /// </summary>
        public static SortFilterAreaBase GetSortFilterArea(Worksheet worksheet, int row, int column)
        {
            foreach (WorksheetTable table in worksheet.Tables)
            {
                if (table.Region.Contains(row, column))
                    return new TableSortFilterArea(table.Columns[column - table.Region.FirstColumn]);
            }

            WorksheetRegion filterRegion = worksheet.FilterRegion;
            if (filterRegion != null && filterRegion.Contains(row, column))
                return new WorksheetSortFilterArea(worksheet, filterRegion, true, column - filterRegion.FirstColumn);

            WorksheetRegion usedRange = worksheet.GetUsedRange();
            if (usedRange != null && usedRange.Contains(row, column))
                return new WorksheetSortFilterArea(worksheet, usedRange, false, column - usedRange.FirstColumn);

            return null;
        }

        /// <summary>
        /// "Clear Filter From" the header of the cell's column, or the plain caption when the
        /// cell has no area with a header.
        /// </summary>
        public static string GetClearFilterMenuItemCaption(Spreadsheet spreadsheet, SpreadsheetCell cell)
        {
            Worksheet worksheet = spreadsheet.ActiveWorksheet;
            string header = null;

            SortFilterAreaBase area = GetSortFilterArea(worksheet, cell.Row, cell.Column);
            TableSortFilterArea tableArea = area as TableSortFilterArea;
            if (tableArea != null)
                header = tableArea.Column.Name;
            else if (area != null && worksheet.FilterRegion != null && worksheet.FilterRegion.Contains(cell.Row, cell.Column))
                header = Convert.ToString(worksheet.GetCellValue(worksheet.FilterRegion.FirstRow, cell.Column), CultureInfo.CurrentCulture);

            if (string.IsNullOrEmpty(header))
                return spreadsheet.GetResourceString("MenuItem_ClearFilter");

            return spreadsheet.GetResourceString("MenuItem_ClearFilterFrom", header);
        }

        /// <summary>
        /// The sort caption for the kind of values of the cell's column.
        /// </summary>
        public static string GetSortMenuItemCaption(bool ascending, Spreadsheet spreadsheet, SpreadsheetCell cell)
        {
            SortFilterAreaBase area = cell == null ? null : GetSortFilterArea(spreadsheet.ActiveWorksheet, cell.Row, cell.Column);
            return GetSortMenuItemCaption(ascending, spreadsheet, area == null ? CellContentType.Default : area.ContentType);
        }

        /// <summary>
        /// The sort caption for the kind of values: A to Z for text, smallest to largest for
        /// numbers, oldest to newest for dates (or the reverse).
        /// </summary>
        public static string GetSortMenuItemCaption(bool ascending, Spreadsheet spreadsheet, CellContentType contentType)
        {
            switch (contentType)
            {
                case CellContentType.Text:
                    return spreadsheet.GetResourceString(ascending ? "MenuItem_SortAToZ" : "MenuItem_SortZToA");
                case CellContentType.Number:
                    return spreadsheet.GetResourceString(ascending ? "MenuItem_SortSmallestToLargest" : "MenuItem_SortLargestToSmallest");
                case CellContentType.Date:
                    return spreadsheet.GetResourceString(ascending ? "MenuItem_SortOldestToNewest" : "MenuItem_SortNewestToOldest");
                default:
                    return spreadsheet.GetResourceString(ascending ? "MenuItem_SortAscending" : "MenuItem_SortDescending");
            }
        }

        /// <summary>
        /// The icon at the index of the set (three icons each); None without an index.
        /// </summary>
        public static FormatConditionIcon GetIcon(Tuple<FormatConditionIconSet, int?> iconInfo)
        {
            if (iconInfo == null || iconInfo.Item2 == null)
                return FormatConditionIcon.None;

            int index = iconInfo.Item2.Value;
            if (index < 0 || index > 2)
                return FormatConditionIcon.None;

            switch (iconInfo.Item1)
            {
                case FormatConditionIconSet.IconSet3Arrows:
                    return FormatConditionIcon.GreenUpArrow + index;
                default:
                    return FormatConditionIcon.GreenCircle + index;
            }
        }

        /// <summary>
        /// The culture's name of the month (1 to 12).
        /// </summary>
        public static string GetMonthName(int month, CultureInfo culture)
        {
            return culture.DateTimeFormat.GetMonthName(month);
        }
    }
}
