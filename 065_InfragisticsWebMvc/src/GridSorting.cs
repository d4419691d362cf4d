using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infragistics.Web.Mvc.Grid.Sorting;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Sorting of the grid. A remote request names the sorted columns as "sort(Key)=asc" (or
    /// desc); the data is then ordered by them in the order they come. With no sort in the
    /// request, remote sorting applies the columns' CurrentSortDirection settings.
    /// </summary>
    public class GridSorting : GridInheritableFeature
    {
        /// <summary>
        /// Defaults for the query string; the constructor copies them into options, so changing
        /// SortUrlKey changes the key that requests must use.
        /// </summary>
        public const string DEFAULT_SORT_KEY = "sort";
        public const string DEFAULT_ASC_KEY = "asc";
        public const string DEFAULT_DESC_KEY = "desc";

        public GridSorting()
        {
            SetString("name", "Sorting");
            // Starts as an empty list so the default-sort loop in TransformDataSource can run
            // without a null check; a null assigned later makes that loop throw.
            ColumnSettings = new List<ColumnSortingSetting>();
            SortUrlKey = DEFAULT_SORT_KEY;
            SortUrlKeyAscValue = DEFAULT_ASC_KEY;
            SortUrlKeyDescValue = DEFAULT_DESC_KEY;
        }

        /// <summary>
        /// Hides the inherited Locale; code that holds this feature through a base-class reference
        /// reaches the base property, not this one.
        /// </summary>
        public new SortingLocale Locale
        {
            get { return GetValue<SortingLocale>("locale"); }
            set { SetValue<SortingLocale>("locale", value); }
        }

        public List<ColumnSortingSetting> ColumnSettings
        {
            get { return GetIEnumerable<List<ColumnSortingSetting>>("columnSettings"); }
            set { SetIEnumerable<List<ColumnSortingSetting>>("columnSettings", value); }
        }

        public OpType? Type
        {
            get { return GetStringEnum<OpType>("type"); }
            set { SetStringEnum<OpType>("type", value); }
        }

        public bool? CaseSensitive
        {
            get { return GetBool("caseSensitive"); }
            set { SetBool("caseSensitive", value); }
        }

        public string SortUrlKey
        {
            get { return GetString("sortUrlKey"); }
            set { SetString("sortUrlKey", value); }
        }

        public string SortUrlKeyAscValue
        {
            get { return GetString("sortUrlKeyAscValue"); }
            set { SetString("sortUrlKeyAscValue", value); }
        }

        public string SortUrlKeyDescValue
        {
            get { return GetString("sortUrlKeyDescValue"); }
            set { SetString("sortUrlKeyDescValue", value); }
        }

        public bool? ApplySortedColumnCss
        {
            get { return GetBool("applySortedColumnCss"); }
            set { SetBool("applySortedColumnCss", value); }
        }

        public SortingMode? Mode
        {
            get { return GetStringEnum<SortingMode>("mode"); }
            set { SetCamelizedStringEnum<SortingMode>("mode", value); }
        }

        public string FirstSortDirection
        {
            get { return GetString("firstSortDirection"); }
            set { SetString("firstSortDirection", value); }
        }

        public string CustomSortFunction
        {
            get { return GetString("customSortFunction"); }
            set { SetString("customSortFunction", value); }
        }

        public string SortedColumnTooltip
        {
            get { return GetString("sortedColumnTooltip"); }
            set { SetString("sortedColumnTooltip", value); }
        }

        public string ModalDialogButtonApplyText
        {
            get { return GetString("modalDialogButtonApplyText"); }
            set { SetString("modalDialogButtonApplyText", value); }
        }

        public string SortingDialogContainment
        {
            get { return GetString("sortingDialogContainment"); }
            set { SetString("sortingDialogContainment", value); }
        }

        public bool? ModalDialogSortOnClick
        {
            get { return GetBool("modalDialogSortOnClick"); }
            set { SetBool("modalDialogSortOnClick", value); }
        }

        public string ModalDialogCaptionButtonUnsort
        {
            get { return GetString("modalDialogCaptionButtonUnsort"); }
            set { SetString("modalDialogCaptionButtonUnsort", value); }
        }

        public string ModalDialogWidth
        {
            get { return GetString("modalDialogWidth"); }
            set { SetString("modalDialogWidth", value); }
        }

        public string ModalDialogHeight
        {
            get { return GetString("modalDialogHeight"); }
            set { SetString("modalDialogHeight", value); }
        }

        public int? ModalDialogAnimationDuration
        {
            get { return GetInt("modalDialogAnimationDuration"); }
            set { SetInt("modalDialogAnimationDuration", value); }
        }

        public bool? Persist
        {
            get { return GetBool("persist"); }
            set { SetBool("persist", value); }
        }

        public string DialogWidget
        {
            get { return GetString("dialogWidget"); }
            set { SetString("dialogWidget", value); }
        }

        /// <summary>
        /// Orders the data by the request's sort keys (a key that names no data column throws, as
        /// in filtering); a request for another layout leaves the data as it is.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // Only the layout the request names is sorted. A column layout is skipped when the
            // request names no layout or another one; a root grid is sorted whatever the request
            // names.
            string layout = queryString["layout"];
            if ((layout == null && grid is IGridColumnLayoutModel) ||
                (layout != null && grid is IGridColumnLayoutModel && layout != ((IGridColumnLayoutModel)grid).Key))
            {
                queryable = (IQueryable)grid.DataSource;
                return;
            }

            // Expressions keep the order of the request's sort keys, which is the order they are
            // applied in: the first key is the primary sort.
            List<SortExpression> expressions = new List<SortExpression>();
            SortingExtensions.BuildExpressions(expressions, queryString, SortUrlKey, grid.GetDataColumns());
            // The column defaults apply only to a remote request for the root grid that sent no
            // sort; layout is null here only for a grid that is not a column layout.
            if (expressions.Count == 0 && layout == null && Type == OpType.Remote)
            {
                foreach (ColumnSortingSetting setting in ColumnSettings)
                {
                    // A setting needs both a column key and a direction; one that lacks either is
                    // skipped.
                    if (!string.IsNullOrEmpty(setting.ColumnKey) && !string.IsNullOrEmpty(setting.CurrentSortDirection))
                    {
                        SortExpression expression = new SortExpression();
                        expression.Key = setting.ColumnKey;
                        // Any direction starting with "asc", in any case, sorts ascending; every
                        // other non-empty value sorts descending.
                        expression.Mode = setting.CurrentSortDirection.ToLower().StartsWith(DEFAULT_ASC_KEY) ? SortMode.Ascending : SortMode.Descending;
                        expressions.Add(expression);
                    }
                }
            }
            // With nothing to sort the data passes unchanged, so a DataSet or DataTable source
            // works as long as no sort is asked for.
            if (expressions.Count == 0)
            {
                queryable = (IQueryable)grid.DataSource;
                return;
            }
            // Sorting builds LINQ expressions, which a DataSet or DataTable source cannot take.
            // The cast throws InvalidCastException for an IGridModel that is not a GridModel.
            if (((GridModel)grid).IsDataSetTableSource == true)
            {
                throw new Exception(SR.GetString("LINQ_Expressions_Not_Supported_For_DataTable_Or_DataSet"));
            }
            queryable = ((IQueryable)grid.DataSource).OrderBy(expressions);
        }
    }
}
