using System;

namespace Infragistics.Documents.Excel.Sorting
{
    /// <summary>
    /// How the rows of a sort area are ordered by the cells of its sort column. A null cell is an
    /// empty one.
    /// </summary>
    public abstract class SortCondition
    {
        public abstract int Compare(WorksheetCell x, WorksheetCell y);

        /// <summary>
        /// Ranks cells that match before those that don't.
        /// </summary>
        protected static int CompareMatches(bool xMatches, bool yMatches)
        {
            return yMatches.CompareTo(xMatches);
        }
    }

    public enum SortDirection
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// Orders by value: numbers and dates, then text, then other values; empty cells come last
    /// in either direction.
    /// </summary>
    public class OrderedSortCondition : SortCondition
    {
        public OrderedSortCondition(SortDirection sortDirection)
        {
            this.SortDirection = sortDirection;
        }

        public SortDirection SortDirection { get; private set; }

        public override int Compare(WorksheetCell x, WorksheetCell y)
        {
            object xValue = x == null ? null : x.Value;
            object yValue = y == null ? null : y.Value;

            if (xValue == null || yValue == null)
                return (xValue == null).CompareTo(yValue == null);

            int result = CompareValues(xValue, yValue);
            return this.SortDirection == SortDirection.Ascending ? result : -result;
        }

        private static int CompareValues(object x, object y)
        {
            int xRank = Rank(x);
            int yRank = Rank(y);
            if (xRank != yRank)
                return xRank.CompareTo(yRank);

            switch (xRank)
            {
                case 0:
                    return ToNumber(x).CompareTo(ToNumber(y));
                case 1:
                    return string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase);
                default:
                    return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private static int Rank(object value)
        {
            if (value is string)
                return 1;

            if (value is DateTime || value is IConvertible && value is bool == false)
                return 0;

            return 2;
        }

        private static double ToNumber(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToOADate();

            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Puts the cells with the fill first.
    /// </summary>
    public class FillSortCondition : SortCondition
    {
        public FillSortCondition(CellFill fill)
        {
            this.Fill = fill;
        }

        public CellFill Fill { get; private set; }

        public override int Compare(WorksheetCell x, WorksheetCell y)
        {
            return CompareMatches(this.Matches(x), this.Matches(y));
        }

        private bool Matches(WorksheetCell cell)
        {
            CellFill fill = cell == null || cell.Fill == null ? CellFill.NoColor : cell.Fill;
            return Equals(fill, this.Fill);
        }
    }

    /// <summary>
    /// Puts the cells with the font colour first.
    /// </summary>
    public class FontColorSortCondition : SortCondition
    {
        public FontColorSortCondition(WorkbookColorInfo fontColorInfo)
        {
            this.FontColorInfo = fontColorInfo;
        }

        public WorkbookColorInfo FontColorInfo { get; private set; }

        public override int Compare(WorksheetCell x, WorksheetCell y)
        {
            return CompareMatches(this.Matches(x), this.Matches(y));
        }

        private bool Matches(WorksheetCell cell)
        {
            WorkbookColorInfo color = cell == null || cell.FontColorInfo == null ? WorkbookColorInfo.Automatic : cell.FontColorInfo;
            return Equals(color, this.FontColorInfo);
        }
    }

    /// <summary>
    /// Puts the cells showing the icon of the set first. Cells carry no icons without an icon
    /// conditional format, so only the request for no icon (a null index) matches them.
    /// </summary>
    public class IconSortCondition : SortCondition
    {
        public IconSortCondition(FormatConditionIconSet iconSet, int? iconIndex)
        {
            this.IconSet = iconSet;
            this.IconIndex = iconIndex;
        }

        public FormatConditionIconSet IconSet { get; private set; }

        public int? IconIndex { get; private set; }

        public override int Compare(WorksheetCell x, WorksheetCell y)
        {
            return 0;
        }
    }
}
