/*
 * Holds the options of the grid's filtering feature and, on the server, narrows the grid's
 * IQueryable data source using filters sent in the query string. Options are kept under camelCase
 * keys through the base accessors, and the enum options FilterDropDownAnimations, Type, Mode and
 * FilterButtonLocation are stored as lower-case names. TransformDataSource first uses the "layout"
 * parameter to decide whether this grid is the one being asked for. It then gets FilterExpression
 * objects from GetExpressions, falls back to BuildInitialExpressions for remote filtering when
 * none arrived, and applies the predicate built from them with Where. Whenever nothing applies,
 * the data source comes back as it is.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.Text;
using System.Collections.Specialized;
using System.Linq;

using System.Web;
using System.Web.Mvc;

using Infragistics.Web.Mvc.Grid.Filtering;

namespace Infragistics.Web.Mvc
{
    public class GridFiltering : GridInheritableFeature
    {
        /// <summary>
        /// Starts with an empty ColumnSettings list and the default query-string keys "filter" and
        /// "filterLogic", and records the feature name "Filtering".
        /// </summary>
        public GridFiltering()
        {
            ColumnSettings = new List<ColumnFilteringSetting>();
            FilterExprUrlKey = DEFAULT_FILTER_KEY;
            FilterLogicUrlKey = DEFAULT_FILTERLOGIC_KEY;
            SetString("name", "Filtering");
        }

        /// <summary>
        /// Read and written through the generic value accessors under "locale", unlike the text
        /// options.
        /// </summary>
        public FilteringLocale Locale
        {
            get 
            {
                return GetValue<FilteringLocale>("locale");
            }
            set 
            {
                SetValue<FilteringLocale>("locale", value);
            }
        }

        /// <summary>
        /// Per-column settings; BuildInitialExpressions reads each entry's ColumnKey and
        /// DefaultExpressions.
        /// </summary>
        public List<ColumnFilteringSetting> ColumnSettings
        {
            get
            {
                return GetIEnumerable<List<ColumnFilteringSetting>>("columnSettings");
            }
            set
            {
                SetIEnumerable<List<ColumnFilteringSetting>>("columnSettings", value);
            }
        }

        /// <summary>
        /// Prefix that marks filter keys in the query string. With the default, a key such as
        /// "filter(ProductName)" is picked up by GetExpressions, and changing the prefix changes
        /// which keys are recognised.
        /// </summary>
        public string FilterExprUrlKey
        {
            get
            {
                return GetString("filterExprUrlKey");
            }
            set
            {
                SetString("filterExprUrlKey", value);
            }
        }

        /// <summary>
        /// Name of the query-string parameter whose value, "and" or "or" in any case, sets Logic on
        /// every expression of a request.
        /// </summary>
        public string FilterLogicUrlKey
        {
            get
            {
                return GetString("filterLogicUrlKey");
            }
            set
            {
                SetString("filterLogicUrlKey", value);
            }
        }

        /// <summary>
        /// Handed to BuildPredicate exactly as it is, null included, in TransformDataSource.
        /// </summary>
        public bool? CaseSensitive
        {
            get
            {
                return GetBool("caseSensitive");
            }
            set
            {
                SetBool("caseSensitive", value);
            }
        }

        /// <summary>
        /// Stored as the lower-case enum name and parsed back ignoring case; stored text that names
        /// no member makes Enum.Parse throw ArgumentException. Type, Mode and FilterButtonLocation
        /// work the same way.
        /// </summary>
        public AnimationType? FilterDropDownAnimations
        {
            get
            {
                return GetString("filterDropDownAnimations") != null ? (AnimationType?) Enum.Parse(typeof (AnimationType), GetString("filterDropDownAnimations"), true) : null;
            }
            set
            {
                SetString("filterDropDownAnimations", !value.HasValue ? null : value.ToString().ToLower());
            }
        }

        public int? FilterDropDownAnimationDuration
        {
            get
            {
                return GetInt("filterDropDownAnimationDuration");
            }
            set
            {
                SetInt("filterDropDownAnimationDuration", value);
            }
        }

        public string FilterDropDownWidth
        {
            get
            {
                return GetString("filterDropDownWidth");
            }
            set
            {
                SetString("filterDropDownWidth", value);
            }
        }

        public string FilterDropDownHeight
        {
            get
            {
                return GetString("filterDropDownHeight");
            }
            set
            {
                SetString("filterDropDownHeight", value);
            }
        }

        public bool? FilterDropDownItemIcons
        {
            get
            {
                return GetBool("filterDropDownItemIcons");
            }
            set
            {
                SetBool("filterDropDownItemIcons", value);
            }
        }

        /// <summary>
        /// TransformDataSource applies default expressions only when this is OpType.Remote, which
        /// is stored as "remote" and read back with Enum.Parse.
        /// </summary>
        public OpType? Type
        {
            get
            {
                return GetString("type") != null ? (OpType?) Enum.Parse(typeof (OpType), GetString("type"), true) : null;
            }
            set
            {
                SetString("type", !value.HasValue ? null : value.ToString().ToLower());
            }
        }

        public int? FilterDelay
        {
            get
            {
                return GetInt("filterDelay");
            }
            set
            {
                SetInt("filterDelay", value);
            }
        }

        public FilterMode? Mode
        {
            get
            {
                return GetString("mode") != null ? (FilterMode?) Enum.Parse(typeof (FilterMode), GetString("mode"), true) : null;
            }
            set
            {
                SetString("mode", !value.HasValue ? null : value.ToString().ToLower());
            }
        }

        public string FilterDialogWidth
        {
            get
            {
                return GetString("filterDialogWidth");
            }
            set
            {
                SetString("filterDialogWidth", value);
            }
        }

        public string FilterDialogContainment
        {
            get
            {
                return GetString("filterDialogContainment");
            }
            set
            {
                SetString("filterDialogContainment", value);
            }
        }

        public string FilterDialogHeight
        {
            get
            {
                return GetString("filterDialogHeight");
            }
            set
            {
                SetString("filterDialogHeight", value);
            }
        }

        /// <summary>
        /// Kept as text, not as a number, unlike FilterDelay.
        /// </summary>
        public string FilterDialogMaxFilterCount
        {
            get
            {
                return GetString("filterDialogMaxFilterCount");
            }
            set
            {
                SetString("filterDialogMaxFilterCount", value);
            }
        }

        public bool? RenderFilterButton
        {
            get
            {
                return GetBool("renderFilterButton");
            }
            set
            {
                SetBool("renderFilterButton", value);
            }
        }

        public Location? FilterButtonLocation
        {
            get
            {
                return GetString("filterButtonLocation") != null ? (Location?) Enum.Parse(typeof (Location), GetString("filterButtonLocation"), true) : null;
            }
            set
            {
                SetString("filterButtonLocation", !value.HasValue ? null : value.ToString().ToLower());
            }
        }

        public bool? ShowEmptyConditions
        {
            get
            {
                return GetBool("showEmptyConditions");
            }
            set
            {
                SetBool("showEmptyConditions", value);
            }
        }

        public bool? ShowNullConditions
        {
            get
            {
                return GetBool("showNullConditions");
            }
            set
            {
                SetBool("showNullConditions", value);
            }
        }

        public string FilterDialogColumnDropDownDefaultWidth
        {
            get
            {
                return GetString("filterDialogColumnDropDownDefaultWidth");
            }
            set
            {
                SetString("filterDialogColumnDropDownDefaultWidth", value);
            }
        }

        public string FilterDialogFilterDropDownDefaultWidth
        {
            get
            {
                return GetString("filterDialogFilterDropDownDefaultWidth");
            }
            set
            {
                SetString("filterDialogFilterDropDownDefaultWidth", value);
            }
        }

        public string FilterDialogExprInputDefaultWidth
        {
            get
            {
                return GetString("filterDialogExprInputDefaultWidth");
            }
            set
            {
                SetString("filterDialogExprInputDefaultWidth", value);
            }
        }

        public bool? AdvancedModeEditorsVisible
        {
            get
            {
                return GetBool("advancedModeEditorsVisible");
            }
            set
            {
                SetBool("advancedModeEditorsVisible", value);
            }
        }

        public string AdvancedModeHeaderButtonLocation
        {
            get
            {
                return GetString("advancedModeHeaderButtonLocation");
            }
            set
            {
                SetString("advancedModeHeaderButtonLocation", value);
            }
        }

        public string FilterDialogAddButtonWidth
        {
            get
            {
                return GetString("filterDialogAddButtonWidth");
            }
            set
            {
                SetString("filterDialogAddButtonWidth", value);
            }
        }

        public string FilterDialogAddConditionDropDownTemplate
        {
            get
            {
                return GetString("filterDialogAddConditionDropDownTemplate");
            }
            set
            {
                SetString("filterDialogAddConditionDropDownTemplate", value);
            }
        }

        public string FilterDialogAddConditionTemplate
        {
            get
            {
                return GetString("filterDialogAddConditionTemplate");
            }
            set
            {
                SetString("filterDialogAddConditionTemplate", value);
            }
        }

        public string FilterDialogFilterConditionTemplate
        {
            get
            {
                return GetString("filterDialogFilterConditionTemplate");
            }
            set
            {
                SetString("filterDialogFilterConditionTemplate", value);
            }
        }

        public string FilterDialogFilterTemplate
        {
            get
            {
                return GetString("filterDialogFilterTemplate");
            }
            set
            {
                SetString("filterDialogFilterTemplate", value);
            }
        }

        public string FilterDialogOkCancelButtonWidth
        {
            get
            {
                return GetString("filterDialogOkCancelButtonWidth");
            }
            set
            {
                SetString("filterDialogOkCancelButtonWidth", value);
            }
        }

        public bool? FilterSummaryAlwaysVisible
        {
            get
            {
                return GetBool("filterSummaryAlwaysVisible");
            }
            set
            {
                SetBool("filterSummaryAlwaysVisible", value);
            }
        }

        public bool? RenderFC
        {
            get
            {
                return GetBool("renderFC");
            }
            set
            {
                SetBool("renderFC", value);
            }
        }

        public bool? Persist
        {
            get
            {
                return GetBool("persist");
            }
            set
            {
                SetBool("persist", value);
            }
        }

        public string DialogWidget
        {
            get
            {
                return GetString("dialogWidget");
            }
            set
            {
                SetString("dialogWidget", value);
            }
        }
	
        public const int DEFAULT_DROPDOWN_ANIMATION_DURATION = 500;
        public const int DEFAULT_FILTER_TIMEOUT = 500;
        /// <summary>
        /// Defaults that the constructor puts into FilterExprUrlKey and FilterLogicUrlKey.
        /// </summary>
        public const string DEFAULT_FILTER_KEY = "filter";
        public const string DEFAULT_FILTERLOGIC_KEY = "filterLogic";

        /// <summary>
        /// On every normal return queryable is set; paths that do not filter hand back
        /// grid.DataSource cast to IQueryable.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            // IF this is NOT a request to the COLUMN LAYOUT KEY for the GRID (and we have one)
            // AND IF we have a COLUMN LAYOUT KEY in the QUERY STRING, we have to assume we're trying to get the MASTER GRID /w it's own filtering key, so we don't filter this feature at all.
            string columnLayoutKeyUrlValue = queryString["layout"];
            // Cases: if the grid is not a layout model, processing goes on whatever "layout"
            // holds. If the grid is a layout with key "Orders" and the request has layout=Orders,
            // processing goes on. With layout=Details, or with no layout parameter at all, the
            // source is returned unfiltered.
            if ((columnLayoutKeyUrlValue == null && grid is IGridColumnLayoutModel) ||
                (columnLayoutKeyUrlValue != null && grid is IGridColumnLayoutModel && 
                 columnLayoutKeyUrlValue != ((IGridColumnLayoutModel)grid).Key)
                )
            {
                queryable = (IQueryable)grid.DataSource;
                return;
            }

            // Don't filter if there are no records...
            if (((IQueryable)grid.DataSource).Count() == 0)
            {
                // Count() runs against the source before any parsing, so an empty source is
                // returned even when the query string holds filters naming unknown columns.
                queryable = (IQueryable)grid.DataSource;
                return;
            }

            List<FilterExpression> theExpressions = GetExpressions(queryString, grid);

            // Defaults from ColumnSettings apply only when the request carried no filter keys, has
            // no layout parameter, and Type is Remote. Any filter in the query string replaces all
            // defaults rather than adding to them.
            if (theExpressions.Count == 0 && columnLayoutKeyUrlValue == null)
            {
                if (Type == OpType.Remote)
                {
                    BuildInitialExpressions(theExpressions, grid);
                }
            }


            if (theExpressions.Count > 0)
            {
                // Should never happen but just in case...
                if (string.IsNullOrEmpty(theExpressions.BuildPredicate(CaseSensitive)))
                {
                    queryable = (IQueryable)grid.DataSource;
                    return;

                }
                
                // This check comes only after a non-empty predicate, so DataSet or DataTable
                // sources still pass through unfiltered when no filter applies, and throw only
                // when one would.
                if(((GridModel)grid).IsDataSetTableSource==true)
                {
                    throw new Exception(SR.GetString("LINQ_Expressions_Not_Supported_For_DataTable_Or_DataSet"));
                }                
                // BuildPredicate runs a second time here, so it must give the same string for the
                // same list; the string goes to the Where overload that takes a predicate string.
                queryable = ((IQueryable)grid.DataSource).Where(theExpressions.BuildPredicate(CaseSensitive));
                return;
            }

            // Reached when neither the query string nor the defaults produced any expression.
            queryable = (IQueryable)grid.DataSource;
        }

        /// <summary>
        /// Scans every query-string key and keeps those starting with FilterExprUrlKey plus "(".
        /// Each condition in such a key's value becomes one FilterExpression bound to a grid
        /// column. Unknown column keys throw, and keys naming unbound columns produce nothing.
        /// </summary>
        internal List<FilterExpression> GetExpressions(NameValueCollection queryString, IGridModel grid)
        {
            List<FilterExpression> exprs = new List<FilterExpression>();

            foreach (string s in queryString.Keys)
            {
                // For key "filter(ProductName:text)", the text from "(" on is
                // "(ProductName:text)", and stripping all parentheses gives "ProductName:text".
                // The colon sits at index 11, so the column key is "ProductName"; without a colon,
                // "filter(Price)" gives "Price". Null or empty keys, which a NameValueCollection
                // can hold, are skipped.
                if (!string.IsNullOrEmpty(s) && s.StartsWith(FilterExprUrlKey + "("))
                {
                    // this is a filtering expression of the expected type
                    // filter(ColumnKey:...
                    string p = s.Substring(s.IndexOf("(")).Replace("(", "").Replace(")", "");
                    int ofs = p.IndexOf(":", StringComparison.Ordinal);
                    string theColumnKey = ofs > -1 ? p.Substring(0, ofs) : p;

                    // Unrecognised logic values fall back to "AND"; a recognised one keeps its own
                    // casing, so "Or" stays "Or".
                    string theLogic = "AND"; // Default..
                    if (queryString[FilterLogicUrlKey] != null)
                    {
                        if (queryString[FilterLogicUrlKey].ToLower() == "and" || queryString[FilterLogicUrlKey].ToLower() == "or")
                        {
                            theLogic = queryString[FilterLogicUrlKey];
                        }
                    }

                    GridColumn theColumn = null;

                    // Takes the first column whose Key equals the parsed key exactly, case
                    // included.
                    foreach (GridColumn c in grid.GetDataColumns())
                    {
                        if (c.Key == theColumnKey)
                        {
                            theColumn = c;
                            break;
                        }
                    }

                    // This check runs before the unbound test, so a key naming an unbound column
                    // does not throw, but it adds no expressions.
                    if (theColumn == null)
                    {
                        throw new Exception(SR.GetString("Grid_NoColumnNamed") + " " + theColumnKey);
                    }

                    // skip unbouns columns
                    if (!theColumn.IsUnbound)
                    {
                        // Each match is a run of letters followed by the shortest parenthesised
                        // text, so "startsWith(ab)greaterThan(5)" yields "startsWith(ab)" and
                        // "greaterThan(5)". An argument holding ")" is cut at that character, and
                        // text outside any name(...) form is ignored.
                        Regex r = new Regex("[a-z]+\\(.*?\\)", RegexOptions.IgnoreCase);
                        MatchCollection results = r.Matches(queryString[s]);
                    
                        //just get an array of the values...

                        string[] rslts = new string[results.Count];

                        // Copies the matches into an array in their order of appearance.
                        int count = 0;
                        foreach (Match m in results)
                        {
                            rslts[count] = m.Value;
                            ++count;
                        }

                        count = 0;

                        while (count < rslts.Length)
                        {
                            // Every expression of the request shares theLogic, and its Key and
                            // Column point at the matched column.
                            FilterExpression expr = new FilterExpression();
                            expr.Logic = theLogic;
                            expr.Key = theColumnKey;
                            expr.Column = theColumn;

                            // Condition is the name before "(", for example "startsWith".
                            expr.Condition = rslts[count].Substring(0, rslts[count].IndexOf("("));

                            // equals, endswith, startswith, contains, doesnotcontain and doesnotequal require args,
                            // so they are skipped when their parentheses are empty; conditions that need no args are always added...

                            if (!(rslts[count].StartsWith("contains()") || rslts[count].StartsWith("equals()") ||
                                 rslts[count].StartsWith("startsWith()") || rslts[count].StartsWith("endsWith()") ||
                                 rslts[count].StartsWith("doesNotContain()") || rslts[count].StartsWith("doesNotEqual()")) || 
                                 (expr.Condition == "null" || 
                                 expr.Condition == "notNull" || 
                                 expr.Condition == "empty" || 
                                 expr.Condition == "notEmpty" || 
                                 expr.Condition == "today" ||
                                 expr.Condition == "yesterday" || 
                                 expr.Condition == "thisMonth" || 
                                 expr.Condition == "nextMonth" || 
                                 expr.Condition == "lastMonth" || 
                                 expr.Condition == "thisYear" || 
                                 expr.Condition == "nextYear" || 
                                 expr.Condition == "lastYear")
                                )
                            {
                                // Expr starts as the text from "(" on, "(ab)" for
                                // "startsWith(ab)", and ReplaceFirst and ReplaceLast then work on
                                // its opening and closing parentheses. Conditions outside the six
                                // named ones, such as "greaterThan()", are kept even when their
                                // parentheses are empty.
                                expr.Expr = rslts[count].Substring(rslts[count].IndexOf("("));
                                expr.Expr = expr.Expr.ReplaceFirst("(", "");
                                expr.Expr = expr.Expr.ReplaceLast(")", "");
                                exprs.Add(expr);
                            }

                            ++count;
                        }
                    }
                }
            }

            return exprs;
        }

        /// <summary>
        /// Appends expressions built from the DefaultExpressions of each ColumnSettings entry, in
        /// list order. TransformDataSource calls it only for remote filtering when the request
        /// carried no filters. Unbound columns are passed over, and an unknown key throws.
        /// </summary>
        protected void BuildInitialExpressions(List<FilterExpression> expressions,IGridModel grid)
        {
            // The column defaults..
            List<GridColumn> g = grid.GetDataColumns();
            string colKey;


            foreach (ColumnFilteringSetting c in ColumnSettings)
            {
                // Entries without defaults, or with an empty ColumnKey, are skipped before the
                // column lookup, so they may name columns that do not exist.
                if (c.DefaultExpressions == null ) continue;
                colKey = c.ColumnKey;

                if (string.IsNullOrEmpty(colKey)) continue;
                
                GridColumn defaultColumn = null;
                foreach (var c1 in g)
                {
                    if (c1.Key == colKey)
                    {
                        defaultColumn = c1;
                        break;
                    }
                }

                if (defaultColumn == null)
                {
                    throw new Exception(SR.GetString("Grid_NoColumnNamed") + " " + colKey);
                }

                // skip unbound columns
                if (defaultColumn.IsUnbound) continue;

                foreach (DefaultFilterExpression e in c.DefaultExpressions)
                {
                    FilterExpression expr = new FilterExpression();
                    expr.Key = colKey;
                    expr.Logic = e.Logic;
                    // A missing Logic defaults to "AND", as in GetExpressions. Unlike there, the
                    // default's Condition and Expression are copied as they are, with no check for
                    // empty arguments.
                    if(string.IsNullOrEmpty(expr.Logic))
                    {
                        expr.Logic = "AND";
                    }

                    expr.Column = defaultColumn;
                    expr.Expr = e.Expression;
                    expr.Condition = e.Condition;

                    expressions.Add(expr);
                }
            }
        }
    }
}
