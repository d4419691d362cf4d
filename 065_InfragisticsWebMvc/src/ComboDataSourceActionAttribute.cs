/*
 * Turns an action's model into filtered combo data for Ajax requests. After the action runs,
 * OnActionExecuted reads options and filter clauses from the query string, probes the first usable
 * item to learn whether values are strings or bare primitives, and converts the source to an
 * IQueryable. GetFilters picks the column key and the list of condition(value) clauses,
 * TransformDataSource checks and parses them into FilterExpression objects, and BuildPredicate
 * joins them into one OR predicate string applied through a string-based Where. IsString,
 * CaseSensitive and ColumnKey are written early in that call and read by the later steps, so each
 * call runs under one lock.
 */
namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Mvc;
    using Expression = System.Linq.Expressions.Expression;

    /// <summary>
    /// As a filter it does nothing before the action; it replaces the result only afterwards, and
    /// only for Ajax requests with a non-null context.
    /// </summary>
    public class ComboDataSourceActionAttribute
        : System.Web.Mvc.FilterAttribute,
          System.Web.Mvc.IActionFilter
    {
        /// <summary>
        /// True when the probed values are strings or wrapped primitives; while false,
        /// TransformDataSource rejects string conditions and returns the data unfiltered.
        /// </summary>
        private bool IsString;
        /// <summary>
        /// When false, BuildPredicate lowercases both the compared member and the value; it turns
        /// false only when the toLower query key is present and string values were found.
        /// </summary>
        private bool CaseSensitive = true;
        /// <summary>
        /// Member name taken from the filter(...) query key by GetFilters and written verbatim into
        /// every predicate clause; filters are returned only after it matches the identifier-path
        /// pattern.
        /// </summary>
        private string ColumnKey;
        /// <summary>
        /// Guards the three fields above, which are overwritten on each request handled by this
        /// attribute instance.
        /// </summary>
        private readonly object syncRoot = new object();


        public void OnActionExecuted(System.Web.Mvc.ActionExecutedContext filterContext)
        {

            // The whole call is serialized because the fields written here are read later by
            // TransformDataSource and BuildPredicate in the same call; two requests sharing one
            // attribute instance would otherwise mix their flags and column key.
            lock (this.syncRoot)
            {
            // Non-Ajax requests and a null context leave the action's own result untouched.
            if (filterContext != null && filterContext.HttpContext.Request.IsAjaxRequest())
            {
                var data = filterContext.Controller.ViewData.Model;
                var dataSource = data as System.Collections.IEnumerable;

                // A string is itself an IEnumerable of characters, so it is excluded here and the
                // action's result is kept as is.
                if (data is string)
                {
                    return;
                }

                var combo = new ComboModel();

                var query = filterContext.HttpContext.Request.QueryString;
                // Only the presence of the key matters; any value, even false, turns compact data
                // on.
                combo.CompactData = query["compact"] != null;

                // valueKey sets both keys, so the text key defaults to the value key; a textKey
                // parameter then overrides only the text key. Example: valueKey=ID alone gives
                // TextKey and ValueKey both ID, adding textKey=Name makes TextKey Name.
                var val = query["valueKey"];
                if (val is string)
                {
                    combo.TextKey = combo.ValueKey = val as string;
                }
                val = query["textKey"];
                if (val is string)
                {
                    combo.TextKey = val as string;
                }

                val = query["cascade"];

                // Null when there is no filter(...) key, the column key is not a plain member
                // path, or the value holds no condition(value) clause.
                var filters = GetFilters(query);

                // Stays -1 whenever no filtering happens; ComboJsonResult compares it with the
                // combo's totalCount when deciding whether to append totals.
                int totalCountAll = -1;

                // Without filters or an enumerable model the source goes to the combo unchanged.
                if (filters == null || dataSource == null)
                {
                    combo.DataSource = dataSource;
                }
                else
                {
                    // Reset first because the fields keep the values left by the previous request
                    // on this instance.
                    this.CaseSensitive = true;
                    this.IsString = false;

                    // detect kind of values in source
                    bool isPrimitive = false;
                    bool initialized = false;
                    System.Reflection.PropertyInfo columnProp = null;
                    // Probes items in order: nulls are skipped until the first non-null item fixes
                    // the kind of data; for objects the loop then continues until the first item
                    // whose TextKey property value is non-null, and only that value decides
                    // IsString.
                    foreach (var item in dataSource)
                    {
                        if (columnProp == null)
                        {
                            if (item == null)
                            {
                                continue;
                            }

                            initialized = true;
                            var type = item.GetType();
                            // Strings and primitive types are wrapped into
                            // ComboPrimitiveFilterItem below; ValueKey becomes x to match that
                            // wrapper's property, and compact data is turned off.
                            if (item is string || type.IsPrimitive)
                            {
                                // primitive source values; wrap each value
                                // in an item
                                this.IsString = true;
                                isPrimitive = true;
                                combo.CompactData = false;
                                combo.ValueKey = "x";
                                this.CaseSensitive = (query["toLower"] == null);
                                break;
                            }

                            // Looked up once on the first non-null item's runtime type; if no such
                            // property exists every value reads as null, the loop walks the whole
                            // source and IsString stays false.
                            columnProp = type.GetProperty(combo.TextKey);
                        }

                        // possible some items or text fields are null in data
                        var val2 = columnProp == null ? null : columnProp.GetValue(item, null);
                        if (val2 != null)
                        {
                            // Only the first non-null value is inspected; a non-string value such
                            // as a number ends the probe with IsString still false.
                            if (val2 is string)
                            {
                                this.IsString = true;
                                this.CaseSensitive = (query["toLower"] == null);
                                break;
                            }

                            break;
                        }
                    }
                    // A source with no non-null item is replaced by an empty list, so the count
                    // below is 0 and filtering runs on nothing.
                    if (!initialized)
                    {
                        // send back an empty data source
                        dataSource = new List<object>(); 
                    }

                    System.Linq.IQueryable queryable = null;
                    // Null entries are dropped while wrapping, so totalCountAll counts only
                    // non-null values; each wrapped item exposes its ToString() text as x.
                    if (isPrimitive)
                    {
                        var list = new List<ComboPrimitiveFilterItem>();

                        foreach (var item in dataSource)
                        {
                            if (item != null)
                            {
                                list.Add(new ComboPrimitiveFilterItem(item));
                            }
                        }

                        queryable = list.AsQueryable<ComboPrimitiveFilterItem>();
                    }
                    else
                    {
                        // Queryable.AsQueryable on a non-generic IEnumerable throws when the
                        // source implements no IEnumerable<T>; the fallback keeps the source only
                        // if it is already an IQueryable, otherwise the result is null.
                        try
                        {
                            queryable = dataSource.AsQueryable();
                        }
                        catch (System.Exception)
                        {
                            queryable = dataSource as System.Linq.IQueryable;
                        }
                    }

                    // With no queryable form the source is sent unfiltered and totalCountAll stays
                    // -1.
                    if (queryable != null)
                    {
                        // Counted before filtering, so this is the unfiltered total that pairs
                        // with the filtered count in the JSON totals.
                        totalCountAll = queryable.Count();
                        combo.DataSource = TransformDataSource(filters, combo, queryable);
                    }
                    else
                    {
                        combo.DataSource = dataSource;
                    }
                }

                combo.totalCountAll = totalCountAll;
                combo.AdjustData(query);

                // The action's result is replaced by the combo's DataView.
                filterContext.Result = combo.DataView;
            }
            }
        }

        /// <summary>
        /// Does nothing; all processing happens in OnActionExecuted once the model exists.
        /// </summary>
        public void OnActionExecuting(System.Web.Mvc.ActionExecutingContext filterContext)
        {

        }

        /// <summary>
        /// Filters the datasource using the values from the filters in the arguments.
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="combo">A <see cref="T:ComboModel"/> object</param>
        /// <param name="queryable">A LINQ queryable (deferredexecution using linq providers) type</param>
        /// <returns>A data source for an IgCombo.</returns>
        private System.Linq.IQueryable TransformDataSource
            (string[] filters, ComboModel combo, System.Linq.IQueryable queryable)
        {
            var expressions = new List<FilterExpression>();

            // Each filter is a string such as contains(ab); a filter without an opening
            // parenthesis stops the loop, keeping only the clauses parsed before it.
            for (int iFilterIndex = 0; iFilterIndex < filters.Length; iFilterIndex++)
            {
                var index = filters[iFilterIndex].IndexOf("(");
                if (index < 0)
                {
                    break;
                }

                var exp = new FilterExpression();
                // Every clause uses the same column key and is joined with OR in BuildPredicate,
                // so several conditions widen rather than narrow the result.
                exp.Logic = "OR";
                exp.Key = this.ColumnKey;
                // The column's data type is not set by this method, so the date and numeric
                // branches in BuildPredicate see only what a new GridColumn holds.
                exp.Column = new GridColumn();
                var condition = exp.Condition = filters[iFilterIndex].Substring(0, index);
                // For non-string data any string condition cancels all filtering, including
                // clauses already parsed, and the unfiltered queryable is returned; these names
                // are matched case-sensitively here.
                if (this.IsString == false)
                {
                    if (condition.Equals("contains") ||
                        condition.Equals("equals") ||
                        condition.Equals("startsWith") ||
                        condition.Equals("endsWith") ||
                        condition.Equals("doesNotContain") ||
                        condition.Equals("doesNotEqual"))
                    {
                        //string conditions on non-string values are not supported,
                        //so return the original data without filtering
                        return queryable;
                    }
                }

                // Takes the text from the first opening parenthesis on; the next steps remove only
                // that first ( and the last ), so contains((a)) yields the value (a).
                var filterExpression = filters[iFilterIndex].Substring(filters[iFilterIndex].IndexOf("("));

                //strip the surrounding parentheses
                var filterIndex = filterExpression.IndexOf("(");
                if (filterIndex >= 0)
                {
                    filterExpression = filterExpression.Remove(filterIndex, 1);
                    filterIndex = filterExpression.LastIndexOf(")");
                    if (filterIndex >= 0)
                    {
                        filterExpression = filterExpression.Remove(filterIndex, 1);
                    }
                }

                // values compared without quotes must be plain numbers
                if (IsUnquotedComparison(condition) && !IsNumber(filterExpression))
                {
                    // A non-numeric value for less than, greater than or their or-equal forms
                    // cancels all filtering, since BuildPredicate inserts that value without
                    // quotes.
                    return queryable;
                }

                exp.Expr = filterExpression;
                expressions.Add(exp);
            }

            if (expressions.Count > 0)
            {
                // The predicate is text parsed by the string-based Where; an empty result leaves
                // the queryable unfiltered.
                var where = this.BuildPredicate(expressions);
                if (!string.IsNullOrEmpty(where))
                {
                    queryable = queryable.Where(where);
                }
            }

            return queryable;
        }

        /// <summary>
        /// Case-insensitive match of the four comparisons whose values go into the predicate
        /// unquoted.
        /// </summary>
        private static bool IsUnquotedComparison(string condition)
        {
            var lower = condition.ToLower();
            return lower == "lessthan" || lower == "greaterthan" ||
                   lower == "lessthanorequalto" || lower == "greaterthanorequalto";
        }

        /// <summary>
        /// Unescapes percent-encoding and drops double quotes as BuildPredicate does, then parses
        /// with float style and invariant culture; e.g. %2D1.5e2 becomes -1.5e2, which parses,
        /// while 10 OR 1 does not.
        /// </summary>
        private static bool IsNumber(string value)
        {
            double number;
            var text = System.Uri.UnescapeDataString(value).Replace("\"", "");
            return double.TryParse(text, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Builds one predicate string from the parsed expressions, clause by clause, joined by OR;
        /// member names come from Key and values are embedded as literals in the text given to the
        /// string-based Where.
        /// </summary>
        internal string BuildPredicate(List<FilterExpression> expressions)
        {
            System.Text.StringBuilder whereExpression
                = new System.Text.StringBuilder();

            int i = 0;

            // dt holds the filter date parsed from the value for date columns; today, year, month
            // and day are read from local time once per call so every clause uses the same day.
            System.DateTime dt = System.DateTime.Now;
            System.DateTime today = System.DateTime.Now;
            var year = today.Year;
            var month = today.Month;
            var day = today.Day;

            foreach (var expression in expressions)
            {
                // True for every item except the first, so the separator is written before each
                // clause after the first.
                if (i > 0 && i <= expressions.Count - 1)
                {
                    //separate conditions by <expr> <logic> <expr> <logic> <expr>...etc
                    whereExpression.Append(" OR ");
                }

                // get our compare value
                string expressionValue = this.CaseSensitive ? expression.Expr : expression.Expr.ToLower();
                // Lowercasing happens before unescaping, so escaped characters keep their case:
                // with toLower, Ab%41 becomes ab%41 and then abA.
                expressionValue = System.Uri.UnescapeDataString(expressionValue);

                // Double quotes are removed so the value does not end the quoted string literal it
                // is placed in.
                if (expressionValue.Contains("\""))
                {
                    expressionValue = expressionValue.Replace("\"", "");
                }

                // cast only if a Date value
                if (expression.Column.DataType == "date" && !string.IsNullOrEmpty(expression.Expr))
                {
                    // convert returned unix timestamp value to Date object
                    try
                    {
                        // The value is read as milliseconds since the Unix epoch in UTC; e.g.
                        // 86400000 gives one day after the epoch. It is parsed from Expr, not from
                        // the lowercased, unescaped value.
                        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                        dateTime = dateTime.AddMilliseconds(double.Parse(expression.Expr));
                        dt = dateTime.ToUniversalTime();
                    }
                    catch
                    {
                        // A value that does not parse ends the whole predicate at once: the
                        // clauses so far plus a comparison with DateTime.MaxValue, using Key.Value
                        // for nullable columns; later expressions are dropped.
                        if (expression.Column.Nullable)
                        {
                            return whereExpression.Append(expression.Key + ".Value == DateTime.MaxValue").ToString();
                        }
                        else
                        {
                            return whereExpression.Append(expression.Key + " == DateTime.MaxValue").ToString();
                        }
                    }
                }

                // ToLower() usage based on Case-Sensitive state
                if (expression.Condition.ToLower() == "StartsWith".ToLower())
                {
                    // Condition names match case-insensitively, and string clauses guard against
                    // null members first; e.g. key Name, value ab, case-insensitive gives Name !=
                    // null AND Name.ToLower().StartsWith("ab").
                    whereExpression.Append(expression.Key + " != null AND " +
                            ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") +
                            ".StartsWith(\"" + expressionValue + "\")");
                }
                else if (expression.Condition.ToLower() == "Contains".ToLower())
                {
                    whereExpression.Append(expression.Key + " != null AND " +
                            ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") +
                            ".Contains(\"" + expressionValue + "\")");
                }
                else if (expression.Condition.ToLower() == "EndsWith".ToLower())
                {
                    whereExpression.Append(expression.Key + " != null AND " +
                            ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") +
                            ".EndsWith(\"" + expressionValue + "\")");
                }
                else if (expression.Condition.ToLower() == "Equals".ToLower())
                {
                    // Numeric and number data types compare the value unquoted; other types
                    // compare a quoted string after the null guard.
                    if (expression.Column.DataType == "numeric" || expression.Column.DataType == "number")
                    {
                        whereExpression.Append(expression.Key + " == " + expressionValue);
                    }
                    else
                    {
                        whereExpression.Append(expression.Key + " != null AND " +
                                ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") +
                                " == \"" + expressionValue + "\"");
                    }
                }
                else if (expression.Condition.ToLower() == "DoesNotEqual".ToLower())
                {
                    if (expression.Column.DataType == "numeric" || expression.Column.DataType == "number")
                    {
                        // Null members count as not equal, and for non-numeric types empty strings
                        // do too.
                        whereExpression.Append("(" + expression.Key + " == null OR " + expression.Key + " != " + expressionValue + ")");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + " == null OR " + expression.Key + " == \"\" OR " +
                                ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") +
                                " != \"" + expressionValue + "\")");
                    }
                }
                else if (expression.Condition.ToLower() == "DoesNotContain".ToLower())
                {
                    // Null and empty members are kept, so an empty field always passes
                    // DoesNotContain.
                    whereExpression.Append("(" + expression.Key + " == null OR " + expression.Key + " == \"\" OR " +
                            "! " + ((this.CaseSensitive) ? expression.Key : expression.Key + ".ToLower()") + ".Contains(\"" + expressionValue + "\"))");
                }
                else if (expression.Condition.ToLower() == "LessThan".ToLower())
                {
                    // These four comparisons insert the value unquoted; TransformDataSource has
                    // already required it to parse as a number.
                    whereExpression.Append(expression.Key + " < " + expressionValue);
                }
                else if (expression.Condition.ToLower() == "GreaterThan".ToLower())
                {
                    whereExpression.Append(expression.Key + " > " + expressionValue);
                }
                else if (expression.Condition.ToLower() == "LessThanOrEqualTo".ToLower())
                {
                    whereExpression.Append(expression.Key + " <= " + expressionValue);
                }
                else if (expression.Condition.ToLower() == "GreaterThanOrEqualTo".ToLower())
                {
                    whereExpression.Append(expression.Key + " >= " + expressionValue);
                }
                else if (expression.Condition.ToLower() == "NotNull".ToLower())
                {
                    whereExpression.Append(expression.Key + " != null");
                }
                else if (expression.Condition.ToLower() == "Null".ToLower())
                {
                    whereExpression.Append(expression.Key + " == null");
                }
                else if (expression.Condition.ToLower() == "Empty".ToLower())
                {
                    // Empty and NotEmpty test only null for number, date and bool types; other
                    // types also treat the empty string as empty.
                    if (expression.Column.DataType == "number" ||
                        expression.Column.DataType == "date" ||
                        expression.Column.DataType == "bool")
                    {
                        whereExpression.Append(expression.Key + " == null");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + " == null OR " + expression.Key + " == \"\")");
                    }
                }
                else if (expression.Condition.ToLower() == "NotEmpty".ToLower())
                {
                    if (expression.Column.DataType == "number" ||
                        expression.Column.DataType == "date" ||
                        expression.Column.DataType == "bool")
                    {
                        whereExpression.Append(expression.Key + " != null");
                    }
                    else
                    {
                        whereExpression.Append(expression.Key + " != \"\" AND " + expression.Key + " != null");
                    }
                }
                else if (expression.Condition.ToLower() == "True".ToLower())
                {
                    whereExpression.Append(expression.Key + " == true");
                }
                else if (expression.Condition.ToLower() == "False".ToLower())
                {
                    whereExpression.Append(expression.Key + " == false");
                }
                else if (expression.Condition.ToLower() == "On".ToLower() && expression.Column.DataType == "date")
                {
                    // Date clauses compare day, month and year separately, through .Value on
                    // nullable columns; On matches any time within the filter date's day.
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Day == " + dt.Day + " AND " + expression.Key + ".Value.Year == " +
                                dt.Year + " AND " + expression.Key + ".Value.Month == " + dt.Month + ")");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Day == " + dt.Day + " AND " + expression.Key + ".Year == " +
                                dt.Year + " AND " + expression.Key + ".Month == " + dt.Month + ")");
                    }
                }
                else if (expression.Condition.ToLower() == "NotOn".ToLower() && expression.Column.DataType == "date")
                {
                    // NotOn also lets null members through.
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + " == null OR !(" + expression.Key + ".Value.Day == " + dt.Day + " AND " + expression.Key + ".Value.Year == " +
                                 dt.Year + " AND " + expression.Key + ".Value.Month == " + dt.Month + "))");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + " == null OR !(" + expression.Key + ".Day == " + dt.Day + " AND " + expression.Key + ".Year == " +
                                 dt.Year + " AND " + expression.Key + ".Month == " + dt.Month + "))");
                    }
                }
                else if (expression.Condition.ToLower() == "After".ToLower() && expression.Column.DataType == "date")
                {
                    // After checks a later year, or the same year and a later month, or the same
                    // year and month and a later day; a member on the filter date itself matches
                    // no term.
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Year > " + dt.Year + " OR (" + expression.Key + ".Value.Month > " +
                                dt.Month + " AND " + expression.Key + ".Value.Year == " + dt.Year + ") OR (" + expression.Key + ".Value.Day > " +
                                dt.Day + " AND " + expression.Key + ".Value.Year == " + dt.Year + " AND " + expression.Key + ".Value.Month == " + dt.Month + "))");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Year > " + dt.Year + " OR (" + expression.Key + ".Month > " +
                                dt.Month + " AND " + expression.Key + ".Year == " + dt.Year + ") OR (" + expression.Key + ".Day > " +
                                dt.Day + " AND " + expression.Key + ".Year == " + dt.Year + " AND " + expression.Key + ".Month == " + dt.Month + "))");
                    }
                }
                else if (expression.Condition.ToLower() == "Before".ToLower() && expression.Column.DataType == "date")
                {
                    // Before mirrors After with less-than in each term, so the filter date itself
                    // is excluded as well.
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Year < " + dt.Year + " OR (" + expression.Key + ".Value.Month < " +
                                dt.Month + " AND " + expression.Key + ".Value.Year == " + dt.Year + ") OR (" + expression.Key + ".Value.Day < " +
                                dt.Day + " AND " + expression.Key + ".Value.Year == " + dt.Year + " AND " + expression.Key + ".Value.Month == " + dt.Month + "))");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Year < " + dt.Year + " OR (" + expression.Key + ".Month < " +
                                dt.Month + " AND " + expression.Key + ".Year == " + dt.Year + ") OR (" + expression.Key + ".Day < " +
                                dt.Day + " AND " + expression.Key + ".Year == " + dt.Year + " AND " + expression.Key + ".Month == " + dt.Month + "))");
                    }
                }
                else if (expression.Condition.ToLower() == "Today".ToLower() && expression.Column.DataType == "date")
                {
                    // Today, Yesterday and the month and year conditions ignore the filter value
                    // and use the local date captured at the start of the call.
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Day == " + day + " AND " + expression.Key + ".Value.Year == " +
                                year + " AND " + expression.Key + ".Value.Month == " + month + ")");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Day == " + day + " AND " + expression.Key + ".Year == " +
                                year + " AND " + expression.Key + ".Month == " + month + ")");
                    }
                }
                else if (expression.Condition.ToLower() == "Yesterday".ToLower() && expression.Column.DataType == "date")
                {
                    // AddDays carries across month and year boundaries, so on the first of a month
                    // yesterday falls in the previous month.
                    var yesterday = today.AddDays(-1);
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Day == " + yesterday.Day + " AND " + expression.Key + ".Value.Year == " +
                                yesterday.Year + " AND " + expression.Key + ".Value.Month == " + yesterday.Month + ")");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Day == " + yesterday.Day + " AND " + expression.Key + ".Year == " +
                                yesterday.Year + " AND " + expression.Key + ".Month == " + yesterday.Month + ")");
                    }
                }
                else if (expression.Condition.ToLower() == "ThisMonth".ToLower() && expression.Column.DataType == "date")
                {
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append("(" + expression.Key + ".Value.Year == " +
                                year + " AND " + expression.Key + ".Value.Month == " + month + ")");
                    }
                    else
                    {
                        whereExpression.Append("(" + expression.Key + ".Year == " +
                                year + " AND " + expression.Key + ".Month == " + month + ")");
                    }
                }
                else if (expression.Condition.ToLower() == "LastMonth".ToLower() && expression.Column.DataType == "date")
                {
                    // January wraps to December of the previous year; e.g. month 1 of year Y gives
                    // Year == Y-1 AND Month == 12.
                    if (month == 1)
                    {
                        if (expression.Column.Nullable)
                        {
                            whereExpression.Append("(" + expression.Key + ".Value.Year == " + (year - 1) + " AND " + expression.Key + ".Value.Month ==  12)");
                        }
                        else
                        {
                            whereExpression.Append("(" + expression.Key + ".Year == " + (year - 1) + " AND " + expression.Key + ".Month == 12)");
                        }
                    }
                    else
                    {
                        if (expression.Column.Nullable)
                        {
                            whereExpression.Append("(" + expression.Key + ".Value.Year == " + year + " AND " + expression.Key + ".Value.Month ==  " +
                                    (month - 1) + ")");
                        }
                        else
                        {
                            whereExpression.Append("(" + expression.Key + ".Year == " + year + " AND " + expression.Key + ".Month ==  " +
                                    (month - 1) + ")");
                        }
                    }
                }
                else if (expression.Condition.ToLower() == "NextMonth".ToLower() && expression.Column.DataType == "date")
                {
                    // December wraps to January of the next year; other months simply add one.
                    if (month == 12)
                    {
                        if (expression.Column.Nullable)
                        {
                            whereExpression.Append("(" + expression.Key + ".Value.Year == " + (year + 1) + " AND " + expression.Key + ".Value.Month ==  1)");
                        }
                        else
                        {
                            whereExpression.Append("(" + expression.Key + ".Year == " + (year + 1) + " AND " + expression.Key + ".Month ==  1)");
                        }
                    }
                    else
                    {
                        if (expression.Column.Nullable)
                        {
                            whereExpression.Append("(" + expression.Key + ".Value.Year == " + year + " AND " + expression.Key + ".Value.Month ==  " +
                                    (month + 1) + ")");
                        }
                        else
                        {
                            whereExpression.Append("(" + expression.Key + ".Year == " + year + " AND " + expression.Key + ".Month ==  " +
                                    (month + 1) + ")");
                        }
                    }
                }
                else if (expression.Condition.ToLower() == "ThisYear".ToLower() && expression.Column.DataType == "date")
                {
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append(expression.Key + ".Value.Year == " + year);
                    }
                    else
                    {
                        whereExpression.Append(expression.Key + ".Year == " + year);
                    }
                }
                else if (expression.Condition.ToLower() == "LastYear".ToLower() && expression.Column.DataType == "date")
                {
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append(expression.Key + ".Value.Year == " + (year - 1));
                    }
                    else
                    {
                        whereExpression.Append(expression.Key + ".Year == " + (year - 1));
                    }
                }
                else if (expression.Condition.ToLower() == "NextYear".ToLower() && expression.Column.DataType == "date")
                {
                    if (expression.Column.Nullable)
                    {
                        whereExpression.Append(expression.Key + ".Value.Year == " + (year + 1));
                    }
                    else
                    {
                        whereExpression.Append(expression.Key + ".Year == " + (year + 1));
                    }
                }
                else
                {
                    // An unknown condition throws only for date columns; for other types it adds
                    // no clause.
                    if (expression.Column.DataType == "date")
                    {
                        throw new System.Exception(Infragistics.Web.Mvc.SR.GetString("DateColumn_ButDateFilterConditionInvalid"));
                    }
                }
                // i only tracks whether a separator is needed before the next clause.
                i++;
            } //end of foreach

            return whereExpression.ToString();
        }// end of method

        /// <summary>
        /// Uses only the first query key that starts with filter(; e.g.
        /// filter(Name:text)=contains(ab)startsWith(c) gives ColumnKey Name, since text after a
        /// colon is dropped, and the filters contains(ab) and startsWith(c).
        /// </summary>
        private string[] GetFilters(System.Collections.Specialized.NameValueCollection queryString)
        {
            foreach (string key in queryString.Keys)
            {
                if (!string.IsNullOrEmpty(key) && key.StartsWith("filter("))
                {
                    var columnKey = key.Substring(key.IndexOf("(")).Replace("(", "").Replace(")", "");
                    int colonIndex = columnKey.IndexOf(":", System.StringComparison.Ordinal);
                    this.ColumnKey = colonIndex > -1 ? columnKey.Substring(0, colonIndex) : columnKey;

                    // the column key is written into the predicate, so it must be a plain member path
                    if (!System.Text.RegularExpressions.Regex.IsMatch(
                        this.ColumnKey,
                        "^[A-Za-z_][A-Za-z0-9_]*(\\.[A-Za-z_][A-Za-z0-9_]*)*$"))
                    {
                        // An invalid column key disables filtering for the whole request;
                        // Name.First passes the pattern, Name[0] or 1Name does not.
                        return null;
                    }

                    // Each match is letters followed by a parenthesized value up to the first
                    // closing parenthesis, ignoring case, so a value containing ) is cut short
                    // there.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(
                      "[a-z]+\\(.*?\\)",
                      System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    var matches = r.Matches(queryString[key]);

                    var filters = new string[matches.Count];
                    int i = 0;
                    foreach (System.Text.RegularExpressions.Match m in matches)
                    {
                        filters[i] = m.Value;
                        i++;
                    }

                    // No matches means no filters and a null result, which skips filtering.
                    if (filters.Length == 0 || (filters.Length == 1 && filters[0].Length == 0))
                    {
                        return null;
                    }
                    return filters;
                }
            }

            // Null when no key starts with filter(.
            return null;
        }
    }

	/// <summary>
	/// Wraps a string or primitive value so the combo data and the predicate can address it as
	/// member x, the ValueKey set in OnActionExecuted.
	/// </summary>
	internal class ComboPrimitiveFilterItem
	{
        public string x { get; set; }

		internal ComboPrimitiveFilterItem(object item)
		{
			// Stores the value's text via ToString(); OnActionExecuted passes only non-null items.
			this.x = item.ToString();
		}
	}
}
