using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System;
using System.Linq;

namespace Infragistics.Web.Mvc.Mobile 
{
    /// <summary>
    /// Contains the additional properties used to serialize the client-side widget.
    /// </summary>
    public class ListViewFiltering : ListViewFeature
    {
        /// <summary>
        /// Defaults: empty presets, the querystring key "filter", and the feature name "Filtering"
        /// used when it is serialized.
        /// </summary>
        public ListViewFiltering() 
        {
            this.Presets = new List<FilteringPreset>();
            this.FilterExprUrlKey = DEFAULT_FILTER_KEY;
            this.SetString("name", "Filtering");
        }

        /// <summary>
        /// Determines the filter syntax used by the widget. The serialize name of this property is presets.
        /// </summary>
        public List<FilteringPreset> Presets 
        {
            get
            { return this.GetIEnumerable<List<FilteringPreset>>("presets"); }
            set
            { this.SetIEnumerable<List<FilteringPreset>>("presets", value); }
        }

        /// <summary>
        /// FilterExprUrlKey identifies the querystring variable that contains the filter criteria. The serialize name of this property is filterExprUrlKey.
        /// </summary>
        public string FilterExprUrlKey
        {
            get
            { return this.GetString("filterExprUrlKey"); }
            set
            { this.SetString("filterExprUrlKey", value); }
        }

        /// <summary>
        /// Filtering enables the case sensitive comparison operators where the user interface does not provide the option to set this value. The serialize name of this property is caseSensitive.
        /// </summary>
        public bool? CaseSensitive
        {
            get
            { return this.GetBool("caseSensitive"); }
            set
            { this.SetBool("caseSensitive", value); }
        }

        /// <summary>
        /// This string value determines whether the widget uses client (local) filtering or remote (server side through AJAX) filtering. In the server-side filtering mode, the widget sends serializable objects to the server to specify filter criteria. On the server side, the AJAX requests require processing and rendering via a controller action. In client-side filtering, the idea is for all of the data to be loaded into the widget which then handles the filtering. In this mode, the widget does not send requests to the server. The serialize name of this property is type.
        /// Possible values are: query, local.
        /// </summary>
        public OpType? Type
        {
            get
            { 
                if (GetString("type") != null)
                {
                    // The setter stores the lowercase name, so parsing here has to ignore case.
                    return (OpType)System.Enum.Parse(typeof(OpType), this.GetString("type"), true);
                }
                else
                {
                    return null;
                }
            }
            set
            { this.SetString("type", value == null ? null : value.ToString().ToLower()); }
        }
        
        /// <summary>
        /// Determines if the search input appears. The serialize name of this property is searchBarEnabled.
        /// </summary>
        public bool? SearchBarEnabled
        {
            get
            { return this.GetBool("searchBarEnabled"); }
            set
            { this.SetBool("searchBarEnabled", value); }
        }

        /// <summary>
        /// Sets the dropdown of the search input. The serialize name of this property is searchBarFields.
        /// </summary>
        public List<SearchBarField> SearchBarFields
        {
            get
            { return this.GetIEnumerable<List<SearchBarField>>("searchBarFields"); }
            set
            { this.SetIEnumerable<List<SearchBarField>>("searchBarFields", value); }
        }

        /// <summary>
        /// Sets the default selected field name. The serialize name of this property is searchBarFieldName.
        /// </summary>
        public string SearchBarFieldName
        {
            get
            { return this.GetString("searchBarFieldName"); }
            set
            { this.SetString("searchBarFieldName", value); }
        }

        /// <summary>
        /// Sets the default condition for the search text. The serialize name of this property is searchBarCondition.
        /// </summary>
        public string SearchBarCondition
        {
            get
            { return this.GetString("searchBarCondition"); }
            set
            { this.SetString("searchBarCondition", value); }
        }

        /// <summary>
        /// Sets the placeholder for the input element. The serialize name of this property is searchBarPlaceHolder.
        /// </summary>
        public string SearchBarPlaceHolder
        {
            get
            { return this.GetString("searchBarPlaceHolder"); }
            set
            { this.SetString("searchBarPlaceHolder", value); }
        }

        /// <summary>
        /// Selecting a filter from the panel adds it to an unordered list that appears below the breadcrumb. The serialize name of this property is filterPresetsLabel.
        /// </summary>
        public string FilterPresetsLabel
        {
            get
            { return this.GetString("filterPresetsLabel"); }
            set
            { this.SetString("filterPresetsLabel", value); }
        }

        /// <summary>
        /// When the filtering works in remote mode (server side AJAX), the client-side widget attempts to serialize its internal state into the URL. The serialize name of this property is filterState.
        /// </summary>
        public string FilterState
        {
            get
            { return this.GetString("filterState"); }
            set
            { this.SetString("filterState", value); }
        }

        /// <summary>
        /// The fields that are filtered. The serialize name of this property is filteredFields.
        /// </summary>
        public List<ListViewFilteredField> FilteredFields
        {
            get
            { return this.GetIEnumerable<List<ListViewFilteredField>>("filteredFields"); }
            set
            { this.SetIEnumerable<List<ListViewFilteredField>>("filteredFields", value); }
        }

        /// <summary>
        /// The filter key name in the querystring if "filterExprUrlKey" is not specified
        /// </summary>
        public const string DEFAULT_FILTER_KEY = "filter";
        /// <summary>
        /// The filter logic key name in the querystring
        /// </summary>
        private const string DEFAULT_FILTERLOGIC_KEY = "filterLogic";
        /// <summary>
        /// The search key name in the querystring
        /// </summary>
        private const string DEFAULT_ALL_CONDITION_KEY = "allCondition";
        /// <summary>
        /// The search value key name in the querystring
        /// </summary>
        private const string DEFAULT_ALL_VALUE_KEY = "allValue";
        /// <summary>
        /// Determines what to do with dividers key
        /// </summary>
        private const string DEFAULT_DIVIDERS_LOGIC_KEY = "dividers";

        /// <summary>
        /// Applies the filters in IListView request from querystring to its datasource
        /// </summary>
        /// <param name="queryString">The querystring from the current request</param>
        /// <param name="listView">The IListView parameter which the filters needs to filter</param>
        /// <param name="queryable">The resultant queryable after the filters are filtered</param>
        public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out IQueryable queryable) 
        {
            string layout = queryString["layout"];

            // A child layout filters only when the request's "layout" value equals its Key. A
            // model that is not a child layout filters whatever "layout" holds.
            if ((layout == null && listView is IListViewChildLayoutModel) || 
                (layout != null && listView is IListViewChildLayoutModel && layout != ((IListViewChildLayoutModel)listView).Key)) 
            {
                queryable = (IQueryable)listView.DataSource;
                return;
            }

            // Expression
            List<ListViewFilterExpression> expressions = new List<ListViewFilterExpression>();
            string dividers = queryString[DEFAULT_DIVIDERS_LOGIC_KEY];
            string allCondition = queryString[DEFAULT_ALL_CONDITION_KEY];
            string allValue = queryString[DEFAULT_ALL_VALUE_KEY];
           
            // With "keep", dividers are matched by "IsDivider == true OR ( …filters… )". With
            // "out", they are excluded by "IsDivider == false AND ( … )". The first filter field's
            // logic is forced to match below, and a parenthesis is opened on its first expression.
            if (dividers == "keep")
            {
                ListViewFilterExpression dividerExpression1 = new ListViewFilterExpression();
                dividerExpression1.Logic = "or";
                dividerExpression1.Key = listView.Bindings.IsDividerKey;
                dividerExpression1.Condition = "True";
                dividerExpression1.Expr = "true";
                expressions.Add(dividerExpression1);
            }
            else if (dividers == "out")
            {
                ListViewFilterExpression dividerExpression2 = new ListViewFilterExpression();
                dividerExpression2.Logic = "and";
                dividerExpression2.Key = listView.Bindings.IsDividerKey;
                dividerExpression2.Condition = "False";
                dividerExpression2.Expr = "false";
                expressions.Add(dividerExpression2);
            }

            int index = 0;
            bool dividerParen = false;
            // Each key shaped like "filter(Name)" is one filtered field. index counts fields, not
            // conditions, and it grows even when none of a field's conditions are kept.
            foreach (var key in queryString.Keys)
            {
                string strKey = (string)key;
                if (!String.IsNullOrEmpty(strKey) && strKey.StartsWith(FilterExprUrlKey + "("))
                {
                    // Example: "filter(Name)" gives "(Name)" after the substring and "Name" once
                    // the parentheses are removed.
                    string filterField = strKey.Substring(strKey.IndexOf("(")).Replace("(", "").Replace(")", "");
                    string filterLogic = "AND";
                    // Only "and" or "or", in any case, is accepted from the request; any other
                    // value leaves "AND".
                    if (queryString[DEFAULT_FILTERLOGIC_KEY] != null)
                    {
                        if (queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "and" || queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "or")
                        {
                            filterLogic = queryString[DEFAULT_FILTERLOGIC_KEY];
                        }
                    }
                    if (index == 0)
                    {
                        if (dividers == "keep")
                        {
                            filterLogic = "or";
                        }
                        else if (dividers == "out")
                        {
                            filterLogic = "and";
                        }
                    }
                    // The field name goes straight into the predicate text, so it has to be one of
                    // the binding keys; otherwise the request fails with this exception.
                    if (!listView.Bindings.AllKeys.Contains(filterField))
                        throw new Exception(SR.GetString("ListView_NoBindingKey") + " " + filterField);
                                          
                    // Splits a value such as "startsWith(ab)contains(c)" into "startsWith(ab)" and
                    // "contains(c)". The lazy match ends each condition at its first ")".
                    Regex regex = new Regex("[a-z]+\\(.*?\\)", RegexOptions.IgnoreCase);
                    MatchCollection matches = regex.Matches(queryString[strKey]);
                    string[] arrs = new string[matches.Count];
                    int i = 0;
                    foreach (Match match in matches)
                    {
                        arrs[i] = match.Value;
                        i++;
                    }

                    for (i = 0; i < arrs.Length; i++)
                    {
                        ListViewFilterExpression expression = new ListViewFilterExpression();
                        expression.Logic = filterLogic;
                        expression.Key = filterField;
                        expression.Condition = arrs[i].Substring(0, arrs[i].IndexOf("("));
                        // Text conditions written with an empty argument, e.g. "contains()", are
                        // dropped. Conditions that take no argument, such as "null()" or
                        // "today()", are kept.
                        if ((!arrs[i].StartsWith("contains()") && 
                            !arrs[i].StartsWith("equals()") && 
                            !arrs[i].StartsWith("startsWith()") && 
                            !arrs[i].StartsWith("endsWith()") && 
                            !arrs[i].StartsWith("doesNotContain()") && 
                            !arrs[i].StartsWith("doesNotEqual()")) ||
                            expression.Condition == "null" ||
                            expression.Condition == "notNull" ||
                            expression.Condition == "empty" ||
                            expression.Condition == "notEmpty" ||
                            expression.Condition == "today" ||
                            expression.Condition == "yesterday" ||
                            expression.Condition == "thisMonth" ||
                            expression.Condition == "nextMonth" ||
                            expression.Condition == "lastMonth" ||
                            expression.Condition == "thisYear" ||
                            expression.Condition == "nextYear" ||
                            expression.Condition == "lastYear")
                        {
                            string strTemp = arrs[i].Substring(arrs[i].IndexOf("("));
                            expression.Expr = GridFiltering.ReplaceFirst(strTemp, "(", "");
                            expression.Expr = GridFiltering.ReplaceLast(expression.Expr, ")", "");
                            // The divider group is opened only once, on the first kept expression
                            // of the first field, and only when a dividers value was sent.
                            if (index == 0 && !dividerParen && !string.IsNullOrEmpty(dividers))
                            {
                                expression.Paren = ParenLogic.Start;
                                dividerParen = true;
                            }
                            expressions.Add(expression);
                        }
                    }
                    index++;
                }
            }

            int subIndex = 0;
            bool setParen = false;
           
            // Search bar: one expression per bound key except the divider key. The first is joined
            // by the request's logic and the rest by OR. Under AND, the group is wrapped, giving
            // "A AND (k1 OR k2 OR k3)".
            if (!string.IsNullOrEmpty(allCondition))
            {
                foreach(string key in listView.Bindings.AllKeys)
                {
                    if (key == listView.Bindings.IsDividerKey)
                        continue;

                    ListViewFilterExpression expression = new ListViewFilterExpression();
                    string filterLogic = "AND";
                    if (queryString[DEFAULT_FILTERLOGIC_KEY] != null)
                    {
                        if (queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "and" || queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "or")
                        {
                            filterLogic = queryString[DEFAULT_FILTERLOGIC_KEY];
                        }
                    }
                    expression.Logic = subIndex == 0 ? filterLogic : "or";
                    if (subIndex == 0 && expression.Logic.ToLower() == "and")
                    {
                        expression.Paren = ParenLogic.Start;
                        setParen = true;
                    }
                    expression.Key = key;
                    expression.Condition = allCondition;
                    expression.Expr = allValue;
                    expressions.Add(expression);
                    subIndex++;
                }

                if (setParen)
                {
                    // Closes the search group on the last search expression, which is the last one
                    // added.
                    expressions.Last<ListViewFilterExpression>().Paren = ParenLogic.End;
                }
            }
            
            if (expressions.Count > 0)
            {
                // The divider group closes on the last expression, merged with any marker it
                // already has. Start becomes Both, for a one-expression group. End becomes
                // DoubleEnd, so the search group and the divider group close together.
                if (dividerParen)
                {
                    if (expressions.Last<ListViewFilterExpression>().Paren == ParenLogic.Start)
                    {
                        expressions.Last<ListViewFilterExpression>().Paren = ParenLogic.Both;
                    }
                    else if (expressions.Last<ListViewFilterExpression>().Paren == ParenLogic.End)
                    {
                        expressions.Last<ListViewFilterExpression>().Paren = ParenLogic.DoubleEnd;
                    }
                    else
                    {
                        expressions.Last<ListViewFilterExpression>().Paren = ParenLogic.End;
                    }
                }
                string predicate = BuildPredicate(expressions, listView);
                // An empty predicate, e.g. when no condition produced text, leaves the data source
                // unfiltered.
                if (string.IsNullOrEmpty(predicate))
                {
                    queryable = (IQueryable)listView.DataSource;
                    return;
                }
                // The predicate is passed as a string to the string-based Where extension, which
                // parses it against the element type.
                queryable = ((IQueryable)listView.DataSource).Where(predicate);
            }
            else
            {
                queryable = (IQueryable)listView.DataSource;
            }
        }

        /// <summary>
        /// Turns the expressions into one predicate string. Each expression's Logic joins it to the
        /// one before it, so the first expression's Logic is never used. Paren markers add "("
        /// before an expression's text and ")" or "))" after it.
        /// </summary>
        internal string BuildPredicate(List<ListViewFilterExpression> expressions, IListViewModel listview) 
        {
            var builder = new StringBuilder();
            int i = 0;
            // The date used by On, NotOn, After and Before. When Expr is empty it stays at the
            // current local time.
            DateTime time = DateTime.Now;
            DateTime now = DateTime.Now;
            int year = now.Year;
            int month = now.Month;
            int day = now.Day;
            string columnType = "string";

            foreach (ListViewFilterExpression e in expressions){
                columnType = listview.Bindings.GetDataType(e.Key);
                if (i != 0 && i <= expressions.Count - 1) {
                    builder.Append(e.Logic.ToLower() == "AND".ToLower() ? " AND " : " OR ");
                }
                if (e.Paren == ParenLogic.Start || e.Paren == ParenLogic.Both) {
                    builder.Append("(");
                }

                // Without case sensitivity both sides are lowercased: the value here, and the
                // column through ".toLower()" in the predicate.
                string value = (CaseSensitive ?? false) ? e.Expr : e.Expr.ToLower();

                // The value is pasted inside a double-quoted literal in the predicate, so its own
                // double quotes are removed.
                if (value.Contains("\"")) {
                    value = value.Replace("\"", "");
                }

                if (columnType == "date" && !String.IsNullOrEmpty(e.Expr)) {
                    try {
                        // Date values are milliseconds since the Unix epoch in UTC, e.g.
                        // "86400000" is one day after the epoch.
                        time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Double.Parse(e.Expr)).ToUniversalTime();
                    }catch {
                        // On a parse failure the predicate built so far is returned with "Key ==
                        // DateTime.MaxValue" appended, and the remaining expressions are skipped.
                        return builder.Append(e.Key + " == DateTime.MaxValue").ToString();
                    }
                }

                if (e.Condition.ToLower()== "StartsWith".ToLower()){ 
                    // Non-string columns are turned into text with toString() before the text
                    // match.
                    if (columnType != "string") {
                        builder.Append(e.Key + " != null AND " + e.Key + ".toString()" + (CaseSensitive != true ? ".toLower()" : "") + ".StartsWith(\"" + value +"\")");
                    }else{
                        builder.Append(e.Key + " != null AND " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + ".StartsWith(\"" + value +"\")");
                    }
                }else if (e.Condition.ToLower()== "Contains".ToLower()) {
                    if (columnType != "string") {
                        builder.Append(e.Key + " != null AND " + e.Key + ".toString()" + (CaseSensitive != true ? ".toLower()" : "") + ".Contains(\"" + value +"\")");
                    }else{
                        builder.Append(e.Key + " != null AND " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + ".Contains(\"" + value +"\")");
                    }
                }else if (e.Condition.ToLower()== "EndsWith".ToLower()) {
                    if (columnType != "string") {
                        builder.Append(e.Key + " != null AND " + e.Key + ".toString()" + (CaseSensitive != true ? ".toLower()" : "") + ".EndsWith(\"" + value + "\")");
                    }else{
                        builder.Append(e.Key + " != null AND " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + ".EndsWith(\"" + value + "\")");
                    }
                }else if (e.Condition.ToLower() == "Equals".ToLower()) {
                    if (columnType == "numeric" || columnType == "number" || columnType == "bool") {
                        // Numeric and bool equality uses an unquoted literal checked by ToLiteral;
                        // other types compare as quoted text.
                        builder.Append(e.Key + " == " + ToLiteral(value, columnType));
                    }else{
                        builder.Append(e.Key + " != null AND " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + " == \"" +value + "\"");
                    }
                }else if (e.Condition.ToLower()== "DoesNotEqual".ToLower()) {
                    if (columnType == "numeric" || columnType == "number" || columnType == "bool") {
                        // Rows where the column is null also count as "not equal".
                        builder.Append("(" + e.Key + " == null OR " + e.Key + " != " + ToLiteral(value, columnType) + ")");
                    }else{
                        builder.Append("(" + e.Key + " == null OR " + e.Key + " == \"\" OR " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + " != \"" + value + "\")");
                    }
                }else if (e.Condition.ToLower()== "DoesNotContain".ToLower()) {
                    // Null and empty columns count as not containing the value.
                    builder.Append("(" + e.Key + " == null OR " + e.Key + " == \"\" OR ! " + e.Key + (CaseSensitive != true ? ".toLower()" : "") + ".Contains(\"" + value +"\"))");
                }else if (e.Condition.ToLower() == "LessThan".ToLower()) {
                    builder.Append(e.Key + " < " + ToLiteral(value, columnType));
                }else if (e.Condition.ToLower() == "GreaterThan".ToLower()) {
                    builder.Append( e.Key + " > " + ToLiteral(value, columnType));
                }else if (e.Condition.ToLower() == "LessThanOrEqualTo".ToLower()) {
                    builder.Append(e.Key + " <= " + ToLiteral(value, columnType));
                }else if (e.Condition.ToLower() == "GreaterThanOrEqualTo".ToLower()) {
                    builder.Append(e.Key + " >= " + ToLiteral(value, columnType) );
                }else if (e.Condition.ToLower() == "NotNull".ToLower()) {
                    builder.Append(e.Key +" != null");
                }else if (e.Condition.ToLower() == "Null".ToLower()) {
                    builder.Append( e.Key + " == null");
                }else if (e.Condition.ToLower() == "Empty".ToLower()) {
                    if(columnType == "number" || columnType == "date" || columnType == "bool"){
                        builder.Append(e.Key + " == null");
                    }else{
                        builder.Append("(" + e.Key + " == null OR " + e.Key + " == \"\")");
                    }
                }else if (e.Condition.ToLower() == "NotEmpty".ToLower()) {
                    if (columnType == "number" || columnType == "date" || columnType == "bool") {
                        builder.Append(e.Key + " != null");
                    }else{
                        builder.Append(e.Key + " != \"\" AND " + e.Key + " != null");
                    }
                }else if (e.Condition.ToLower() == "True".ToLower()) {
                    builder.Append(e.Key + " == true");
                }else if (e.Condition.ToLower() == "False".ToLower()) {
                    builder.Append(e.Key + " == false");
                }else if (e.Condition.ToLower() == "On".ToLower() && columnType == "date") {
                    // Compares only day, month and year against the parsed time, so the time of
                    // day is ignored.
                    builder.Append("(" + e.Key + ".Day == " + time.Day + " AND " + e.Key + ".Year == " + time.Year + " AND " + e.Key + ".Month == " + time.Month + ")");
                }else if (e.Condition.ToLower() == "NotOn".ToLower() && columnType == "date") {
                    builder.Append("(" + e.Key + " == null OR !(" + e.Key + ".Day == " + time.Day + " AND " + e.Key + ".Year == " + time.Year + " AND " + e.Key + ".Month == " + time.Month  + "))");
                }else if (e.Condition.ToLower() == "After".ToLower() && columnType == "date") {
                    // For a time in year Y, month M, day D, this matches Year > Y; or Year == Y
                    // and Month > M; or the same year and month with Day > D.
                    builder.Append("(" + e.Key + ".Year > " + time.Year + " OR (" + e.Key + ".Month > " + time.Month + " AND " + e.Key + ".Year == " + time.Year + ") OR (" + e.Key + ".Day > " + time.Day + " AND " + e.Key + ".Year == " + time.Year + " AND " + e.Key + ".Month == " + time.Month + "))");
                }else if (e.Condition.ToLower() == "Before".ToLower() && columnType == "date") {
                    builder.Append("(" + e.Key + ".Year < " + time.Year + " OR (" + e.Key + ".Month < " + time.Month + " AND " + e.Key + ".Year == " + time.Year + ") OR (" + e.Key + ".Day < " + time.Day + " AND " + e.Key + ".Year == " + time.Year + " AND " + e.Key + ".Month == " + time.Month + "))");
                }else if (e.Condition.ToLower() == "Today".ToLower() && columnType == "date") {
                    builder.Append("(" + e.Key + ".Day == " + day + " AND " + e.Key + ".Year == " + year + " AND " + e.Key + ".Month == " + month + ")");
                }else if (e.Condition.ToLower() == "Yesterday".ToLower() && columnType == "date") {
                    // AddDays crosses month and year boundaries, so the first of a month gives the
                    // last day of the previous month.
                    DateTime yesterday = now.AddDays(-1);
                    builder.Append("(" + e.Key + ".Day == " + yesterday.Day + " AND " + e.Key + ".Year == " + yesterday.Year + " AND " + e.Key + ".Month == " + yesterday.Month + ")");
                }else if (e.Condition.ToLower() == "ThisMonth".ToLower() && columnType == "date") {
                    builder.Append("(" + e.Key + ".Year == " + year + " AND " + e.Key + ".Month == " + month + ")");
                }else if (e.Condition.ToLower() == "LastMonth".ToLower() && columnType == "date") {
                    // January wraps to December of the previous year: month 1 gives "Year ==
                    // year-1 AND Month == 12".
                    if (month == 1) {
                        builder.Append("(" + e.Key + ".Year == " + (year - 1) + " AND " + e.Key + ".Month == 12)");
                    }else{
                        builder.Append("(" + e.Key + ".Year == " + (year) + " AND " + e.Key + ".Month == " + (month - 1) + ")");
                    }
                }else if (e.Condition.ToLower() == "NextMonth".ToLower() && columnType == "date") {
                    // December wraps to January of the next year.
                    if (month == 12) {
                        builder.Append("(" + e.Key + ".Year == " + (year+1) + " AND " + e.Key + ".Month == 1)");
                    }else{
                        builder.Append("(" + e.Key + ".Year == " + (year) + " AND " + e.Key + ".Month == " + (month+1) + ")");
                    }
                }else if (e.Condition.ToLower() == "ThisYear".ToLower() && columnType == "date") {
                    builder.Append(e.Key + ".Year == " + year);
                }else if (e.Condition.ToLower() == "LastYear".ToLower() && columnType == "date") {
                    builder.Append(e.Key + ".Year == " + (year - 1));
                }else if (e.Condition.ToLower() == "NextYear".ToLower() && columnType == "date") {
                    builder.Append(e.Key + ".Year == " + (year + 1));
                }else if (columnType == "date") {
                    throw new Exception(SR.GetString("DateColumn_ButDateFilterConditionInvalid"));
                }
                i++;
                if (e.Paren == ParenLogic.None) 
                {
                    continue;
                }
                if (e.Paren == ParenLogic.End || e.Paren == ParenLogic.Both) {
                    builder.Append(")");
                }else if (e.Paren == ParenLogic.DoubleEnd) {
                    builder.Append("))");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Checks that the value parses as a bool or as an invariant-culture decimal, and throws
        /// FormatException otherwise. The trimmed original text is returned unchanged, e.g. " 1.5 "
        /// gives "1.5".
        /// </summary>
        private static string ToLiteral(string value, string columnType)
        {
            bool b;
            decimal d;
            bool valid = columnType == "bool"
                ? bool.TryParse(value, out b)
                : decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            if (!valid)
            {
                throw new FormatException();
            }
            return value.Trim();
        }
    }

    /// <summary>
    /// Fluent setters that all write into one ListViewFiltering instance. That instance is exposed
    /// by Filtering and held in the feature list.
    /// </summary>
    public class ListViewFilteringWrapper<T> where T : class
    {
        private ListViewFiltering filtering = new ListViewFiltering();
        /// <summary>
        /// Determines the filter syntax used by the widget.
        /// </summary>
        /// <param name="builder">Action of type <see cref="FilteringPresetBuilder{T}"/></param>
        public ListViewFilteringWrapper<T> Presets(Action<FilteringPresetBuilder<T>> builder)
        {
            var filterBuilder = new FilteringPresetBuilder<T>();
            // The caller's action fills the preset builder before its result is copied onto the
            // feature.
            builder.Invoke(filterBuilder);

            this.filtering.Presets = filterBuilder.Presets;
            return this;
        }
        /// <summary>
        /// FilterExprUrlKey identifies the querystring variable that contains the filter criteria.
        /// </summary>
        /// <param name="key">FilterExprUrlKey identifies the querystring variable that contains the filter criteria.</param>
        public ListViewFilteringWrapper<T> FilterExprUrlKey(string key)
        {
            this.filtering.FilterExprUrlKey = key;
            return this;
        }
        /// <summary>
        /// Filtering enables the case sensitive comparison operators where the user interface does not provide the option to set this value.
        /// </summary>
        /// <param name="caseSensitive">Filtering enables the case sensitive comparison operators where the user interface does not provide the option to set this value.</param>
        public ListViewFilteringWrapper<T> CaseSensitive(Boolean caseSensitive)
        {
            this.filtering.CaseSensitive = caseSensitive;
            return this;
        }
        /// <summary>
        /// This string value determines whether the widget uses client (local) filtering or remote (server side through AJAX) filtering. In the server-side filtering mode, the widget sends serializable objects to the server to specify filter criteria. On the server side, the AJAX requests require processing and rendering via a controller action. In client-side filtering, the idea is for all of the data to be loaded into the widget which then handles the filtering. In this mode, the widget does not send requests to the server.
        /// </summary>
        /// <param name="type">This string value determines whether the widget uses client (local) filtering or remote (server side through AJAX) filtering. In the server-side filtering mode, the widget sends serializable objects to the server to specify filter criteria. On the server side, the AJAX requests require processing and rendering via a controller action. In client-side filtering, the idea is for all of the data to be loaded into the widget which then handles the filtering. In this mode, the widget does not send requests to the server.</param>
        public ListViewFilteringWrapper<T> Type(OpType type)
        {
            // Stored as the lowercase enum name through ListViewFiltering.Type.
            this.filtering.Type = type;
            return this;
        }
        /// <summary>
        /// When the filtering works in remote mode (server side AJAX), the client-side widget attempts to serialize its internal state into the URL.
        /// </summary>
        /// <param name="filterState">When the filtering works in remote mode (server side AJAX), the client-side widget attempts to serialize its internal state into the URL.</param>
        public ListViewFilteringWrapper<T> FilterState(String filterState)
        {
            this.filtering.FilterState = filterState;
            return this;
        }
        /// <summary>
        /// Determines if the search input appears.
        /// </summary>
        /// <param name="searchBarEnabled">searchBarEnabled</param>
        public ListViewFilteringWrapper<T> SearchBarEnabled(Boolean searchBarEnabled)
        {
            this.filtering.SearchBarEnabled = searchBarEnabled;
            return this;
        }
        /// <summary>
        /// Sets the placeholder for the input element.
        /// </summary>
        /// <param name="searchBarPlaceHolder">Sets the placeholder for the input element.</param>
        public ListViewFilteringWrapper<T> SearchBarPlaceHolder(String searchBarPlaceHolder)
        {
            this.filtering.SearchBarPlaceHolder = searchBarPlaceHolder;
            return this;
        }
        /// <summary>
        /// Sets the dropdown of the search input.
        /// </summary>
        /// <param name="builder">Action of type <see cref="SearchBarFieldBuilder{T}"/></param>
        public ListViewFilteringWrapper<T> SearchBarFields(Action<SearchBarFieldBuilder<T>> builder)
        {
            var field = new SearchBarFieldBuilder<T>();
            builder.Invoke(field);

            this.filtering.SearchBarFields = field.SearchBarFields;
            return this;
        }
        /// <summary>
        /// Sets the default selected field name.
        /// </summary>
        /// <param name="searchBarFieldName">Sets the default selected field name.</param>
        public ListViewFilteringWrapper<T> SearchBarFieldName(String searchBarFieldName)
        {
            this.filtering.SearchBarFieldName = searchBarFieldName;
            return this;
        }
        /// <summary>
        /// Sets the default condition for the search text.
        /// </summary>
        /// <param name="searchBarCondition">Sets the default condition for the search text.</param>
        public ListViewFilteringWrapper<T> SearchBarCondition(String searchBarCondition)
        {
            this.filtering.SearchBarCondition = searchBarCondition;
            return this;
        }
        /// <summary>
        /// Selecting a filter from the panel adds it to an unordered list that appears below the breadcrumb.
        /// </summary>
        /// <param name="filterPresetsLabel">Selecting a filter from the panel adds it to an unordered list that appears below the breadcrumb.</param>
        public ListViewFilteringWrapper<T> FilterPresetsLabel(String filterPresetsLabel)
        {
            this.filtering.FilterPresetsLabel = filterPresetsLabel;
            return this;
        }
        /// <summary>
        /// Sets the fields that are filtered.
        /// </summary>
        /// <param name="fieldsBuilder">Action of type <see cref="FilteringFilteredFieldsBuilder{T}"/></param>
        public ListViewFilteringWrapper<T> FilteredFields(Action<FilteringFilteredFieldsBuilder<T>> fieldsBuilder)
        {
            var _fieldsBuilder = new FilteringFilteredFieldsBuilder<T>();
            fieldsBuilder.Invoke(_fieldsBuilder);
            
            this.filtering.FilteredFields = _fieldsBuilder.FilteredFields;
            return this;
        }
        public ListViewFiltering Filtering { get { return filtering; } }
    }
}
