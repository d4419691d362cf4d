/*
 * Turns list-view filter requests into a string predicate and applies it to the list's data
 * source. TransformDataSource reads the query string and builds an ordered list of
 * ListViewFilterExpression objects from the dividers, filter(key) and allCondition parameters.
 * When the request yields none, it falls back to expressions that BuildInitialExpressions builds
 * from FilteredFields and the selected preset, but only for a local root request. Each expression
 * carries its join logic and a Paren marker, and the builders set those markers so a group opens
 * on one expression and closes on a later one. BuildPredicate then walks the list in order and
 * writes one clause per expression, with the joins and parentheses around it. The result is passed
 * to a string-based Where over the untyped IQueryable.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Dynamic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Filtering feature for a list view. Its settings are read and written through the base
    /// class's keyed accessors. Its query handling relies on the list's Bindings for key checks,
    /// data types, nullability and the divider key.
    /// </summary>
    public class ListViewFiltering : ListViewFeature
    {
        /// <summary>
        /// Default prefix of filter query keys; a key such as filter(Name) targets the binding
        /// Name.
        /// </summary>
        public const string DEFAULT_FILTER_KEY = "filter";
        /// <summary>
        /// Query key whose value joins the filter expressions, but only if it is and or or in any
        /// case; any other value leaves the join as AND.
        /// </summary>
        private const string DEFAULT_FILTERLOGIC_KEY = "filterLogic";
        /// <summary>
        /// Query key naming one condition to apply to every non-divider binding; the value to
        /// compare comes from the allValue key.
        /// </summary>
        public const string DEFAULT_ALL_CONDITION_KEY = "allCondition";
        public const string DEFAULT_ALL_VALUE_KEY = "allValue";
        /// <summary>
        /// Query key controlling divider rows: keep adds an IsDivider == true clause ORed with the
        /// filters, out adds an IsDivider == false clause ANDed with them.
        /// </summary>
        private const string DEFAULT_DIVIDERS_LOGIC_KEY = "dividers";

        #region constructor
        /// <summary>
        /// Starts with an empty preset list, the filter prefix from DEFAULT_FILTER_KEY and the
        /// feature name Filtering.
        /// </summary>
        public ListViewFiltering()
        {
            this.Presets = new List<FilteringPreset>();
            this.FilterExprUrlKey = DEFAULT_FILTER_KEY;
            this.SetString("name", "Filtering");
        }
        #endregion

        #region Properties
        #region Public
        /// <summary>
        /// Named filter sets; a numeric FilterState selects one by index for the initial local
        /// filter.
        /// </summary>
        public List<FilteringPreset> Presets 
        { 
            get { return this.GetIEnumerable<List<FilteringPreset>>("presets"); }
            set { this.SetIEnumerable<List<FilteringPreset>>("presets", value); }
        }
        /// <summary>
        /// Prefix that TransformDataSource looks for in query keys, followed by an opening
        /// parenthesis.
        /// </summary>
        public string FilterExprUrlKey 
        {
            get { return this.GetString("filterExprUrlKey"); }
            set { this.SetString("filterExprUrlKey", value); }
        }

        /// <summary>
        /// BuildPredicate treats null as false, so by default both the field and the search text
        /// are lowercased before comparing.
        /// </summary>
        public bool? CaseSensitive
        {
            get { return this.GetBool("caseSensitive"); }
            set { this.SetBool("caseSensitive", value); }
        }

        /// <summary>
        /// Stored as lowercase text and parsed back case-insensitively; initial expressions are
        /// only built when this equals OpType.Local.
        /// </summary>
        public OpType? Type
        {
            get 
            {
                if (this.GetString("type") != null)
                {
                    return (OpType)Enum.Parse(typeof(OpType), this.GetString("type"), true);
                }
                return null;
            }
            // Setting null clears the stored text, which makes the getter return null.
            set { this.SetString("type", value == null ? null : value.ToString().ToLower()); }
        }
        public bool? SearchBarEnabled
        {
            get { return this.GetBool("searchBarEnabled"); }
            set { this.SetBool("searchBarEnabled", value); }
        }
        public List<SearchBarField> SearchBarFields
        {
            get { return this.GetIEnumerable<List<SearchBarField>>("searchBarFields"); }
            set { this.SetIEnumerable<List<SearchBarField>>("searchBarFields", value); }
        }
        public string SearchBarFieldName
        {
            get { return this.GetString("searchBarFieldName"); }
            set { this.SetString("searchBarFieldName", value); }
        }
        public string SearchBarCondition
        {
            get { return this.GetString("searchBarCondition"); }
            set { this.SetString("searchBarCondition", value); }
        }
        public string SearchBarAllFieldsCondition
        {
            get { return this.GetString("searchBarAllFieldsCondition"); }
            set { this.SetString("searchBarAllFieldsCondition", value); }
        }
        public string SearchBarPlaceHolder
        {
            get { return this.GetString("searchBarPlaceHolder"); }
            set { this.SetString("searchBarPlaceHolder", value); }
        }
        public string FilterPresetsLabel
        {
            get { return this.GetString("filterPresetsLabel"); }
            set { this.SetString("filterPresetsLabel", value); }
        }
        /// <summary>
        /// Null, default in any case, or a preset index; BuildInitialExpressions appends the chosen
        /// preset's fields after FilteredFields.
        /// </summary>
        public string FilterState
        {
            get { return this.GetString("filterState"); }
            set { this.SetString("filterState", value); }
        }
        /// <summary>
        /// Fields applied on a local root request when the query string carries no filter
        /// parameters.
        /// </summary>
        public List<ListViewFilteredField> FilteredFields
        {
            get { return this.GetIEnumerable<List<ListViewFilteredField>>("filteredFields"); }
            set { this.SetIEnumerable<List<ListViewFilteredField>>("filteredFields", value); }
        }
        #endregion
        #endregion

        #region Public

        #region TransformDataSource
        /// <summary>
        /// Produces the filtered query for one request. The data source passes through unchanged
        /// when the request targets another layout or yields an empty predicate. Query-string
        /// expressions take precedence, and the initial expressions apply only when the request
        /// built none.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IListViewModel listView, out IQueryable queryable)
        {
            var layout = queryString["layout"];
            // A child layout is filtered only when the layout parameter names its own Key; with no
            // layout parameter or another key, its data is returned untouched.
            if (layout == null && listView is IListViewChildLayoutModel
                ||
                layout != null && listView is IListViewChildLayoutModel && layout != ((IListViewChildLayoutModel)listView).Key)
            {
                queryable = (IQueryable)listView.DataSource;
                return;
            }

            // expressions collects what the query string asks for; initExpressions holds the
            // configured start-up filters and is only a fallback.
            List<ListViewFilterExpression> expressions = new List<ListViewFilterExpression>();
            List<ListViewFilterExpression> initExpressions = new List<ListViewFilterExpression>();

            // Reaching here with no layout parameter means the model is not a child layout, so
            // configured filters apply only to the root list and only for local filtering.
            if (layout == null && this.Type == OpType.Local)
            {
                BuildInitialExpressions(listView, initExpressions);
            }

            string dividersLogic = queryString[DEFAULT_DIVIDERS_LOGIC_KEY];
            string allCondition = queryString[DEFAULT_ALL_CONDITION_KEY];
            string allValue = queryString[DEFAULT_ALL_VALUE_KEY];
            // The divider expression goes first, so the first filter expression can open a group
            // that is joined to it, as set up further down.
            if (dividersLogic == "keep")
            {
                ListViewFilterExpression expr = new ListViewFilterExpression();
                expr.Logic = "or";
                expr.Key = listView.Bindings.IsDividerKey;
                expr.Condition = "True";
                expr.Expr = "true";
                expressions.Add(expr);
            }
            else if (dividersLogic == "out")
            {
                ListViewFilterExpression expr = new ListViewFilterExpression();
                expr.Logic = "and";
                expr.Key = listView.Bindings.IsDividerKey;
                expr.Condition = "False";
                expr.Expr = "false";
                expressions.Add(expr);
            }

            // filterCounter counts the filter keys seen. dividersParen records whether a group was
            // opened that must be closed once all expressions are collected.
            int filterCounter = 0;
            bool dividersParen = false;
            foreach (string q in queryString.Keys)
            {
                if (!string.IsNullOrEmpty(q))
                {
                    // For a key such as filter(Name), the binding key is the text inside the
                    // parentheses: Name.
                    if (q.StartsWith(this.FilterExprUrlKey + "("))
                    {
                        string key = q.Substring(q.IndexOf("(")).Replace("(", "").Replace(")", "");
                        string logic = "AND";
                        // The filterLogic value applies to every expression of every key and keeps
                        // its original case; BuildPredicate compares it case-insensitively.
                        if (queryString[DEFAULT_FILTERLOGIC_KEY] != null)
                        {
                            if (queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "and"
                                ||
                                queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "or")
                            {
                                logic = queryString[DEFAULT_FILTERLOGIC_KEY];
                            }
                        }
                        // An unknown binding key raises an exception with a localized message
                        // instead of being skipped.
                        if (!listView.Bindings.AllKeys.Contains(key))
                        {
                            throw new Exception(SR.GetString("ListView_NoBindingKey") + " " + key);
                        }
                        // Each operator in the value has the form name(argument). A value like
                        // startsWith(ab)contains(c) yields two operators, and each becomes one
                        // expression on the same key.
                        Regex regEx = new Regex(@"[a-z]+\(.*?\)", RegexOptions.IgnoreCase);
                        MatchCollection matches = regEx.Matches(queryString[q]);
                        string[] operators = new string[matches.Count];
                        int i = 0;
                        foreach (Match m in matches)
                        {
                            operators[i] = m.Value;
                            i++;
                        }
                        i = 0;
                        for (; i < operators.Length; i++)
                        {
                            ListViewFilterExpression expr = new ListViewFilterExpression();
                            expr.Logic = logic;
                            expr.Key = key;
                            // Condition is the text before the first parenthesis, for example
                            // startsWith for startsWith(ab).
                            expr.Condition = operators[i].Substring(0, operators[i].IndexOf("("));
                            // The six text conditions are dropped when their argument is empty, as
                            // in contains(). Every other operator is kept, including argument-free
                            // ones such as null() or today().
                            if (!operators[i].StartsWith("contains()") 
                                && !operators[i].StartsWith("equals()")
                                && !operators[i].StartsWith("startsWith()")
                                && !operators[i].StartsWith("endsWith()")
                                && !operators[i].StartsWith("doesNotContain()")
                                && !operators[i].StartsWith("doesNotEqual()")
                                ||
                                (expr.Condition == "null" 
                                || expr.Condition == "notNull"
                                || expr.Condition == "empty"
                                || expr.Condition == "notEmpty"
                                || expr.Condition == "today"
                                || expr.Condition == "yesterday"
                                || expr.Condition == "thisMonth"
                                || expr.Condition == "nextMonth"
                                || expr.Condition == "lastMonth"
                                || expr.Condition == "thisYear"
                                || expr.Condition == "nextYear"
                                || expr.Condition == "lastYear"))
                            {
                                // The text from the first opening parenthesis on is trimmed of one
                                // opening and one closing parenthesis, so startsWith(ab) gives ab.
                                string expr2 = operators[i].Substring(operators[i].IndexOf("("));
                                expr.Expr = expr2.ReplaceFirst("(", "");
                                expr.Expr = expr.Expr.ReplaceLast(")", "");
                                // When dividers is set, the first expression of the first filter
                                // key opens a group and takes the divider join. keep gives
                                // IsDivider == true OR (filters...), and out gives IsDivider ==
                                // false AND (filters...).
                                if (filterCounter == 0
                                    && i == 0
                                    && !string.IsNullOrEmpty(dividersLogic))
                                {
                                    expr.Paren = ParenLogic.Start;
                                    dividersParen = true;
                                    if (dividersLogic == "keep")
                                    {
                                        expr.Logic = "or";
                                    }
                                    else if(dividersLogic == "out")
                                    {
                                        expr.Logic = "and";
                                    }
                                }
                                expressions.Add(expr);
                            }
                        }
                        filterCounter++;
                    }
                }
            }

            // The all-fields search builds one expression per binding except the divider key, all
            // with the same condition and value.
            int allFieldsCounter = 0;
            bool allFieldsFirstParen = false;
            if (!string.IsNullOrEmpty(allCondition))
            {
                foreach (string key in listView.Bindings.AllKeys)
                {
                    if (key != listView.Bindings.IsDividerKey)
                    {
                        ListViewFilterExpression expr = new ListViewFilterExpression();

                        string logic = "AND";
                        if (queryString[DEFAULT_FILTERLOGIC_KEY] != null)
                        {
                            if (queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "and"
                                ||
                                queryString[DEFAULT_FILTERLOGIC_KEY].ToLower() == "or")
                            {
                                logic = queryString[DEFAULT_FILTERLOGIC_KEY];
                            }
                        }
                        // Only the first field's expression uses the request logic to join to what
                        // came before; the rest are ORed, so a row matches if any field matches.
                        // With AND logic the chain is wrapped in parentheses so it stays one term.
                        expr.Logic = allFieldsCounter == 0 ? logic : "or";
                        if (allFieldsCounter == 0 && expr.Logic.ToLower() == "and")
                        {
                            expr.Paren = ParenLogic.Start;
                            allFieldsFirstParen = true;
                        }
                        expr.Key = key;
                        expr.Condition = allCondition;
                        expr.Expr = allValue;
                        // For date bindings, a value that parses as a date is carried as
                        // DateValue, which BuildPredicate prefers over reading Expr as
                        // milliseconds.
                        DateTime dtValue;
                        if (listView.Bindings.GetDataType(key) == "date"
                           && DateTime.TryParse(allValue, out dtValue))
                        {
                            expr.DateValue = dtValue;
                        }

                        expressions.Add(expr);
                        allFieldsCounter++;
                    }
                }
                // Closes the all-fields group on its last expression; with a single field, that
                // one expression both opens and closes it.
                if (allFieldsFirstParen)
                {
                    if (expressions.Last().Paren == ParenLogic.Start)
                    {
                        expressions.Last().Paren = ParenLogic.Both;
                    }
                    else
                    {
                        expressions.Last().Paren = ParenLogic.End;
                    }
                }
            }
            if (expressions.Count > 0)
            {
                // Closes the divider group on the final expression. A lone opener becomes Both, an
                // all-fields closer becomes DoubleEnd so both groups close, and anything else
                // becomes End.
                if(!string.IsNullOrEmpty(dividersLogic) && dividersParen)
                {
                    if (expressions.Last().Paren == ParenLogic.Start)
                    {
                        expressions.Last().Paren = ParenLogic.Both;
                    }
                    else if (expressions.Last().Paren == ParenLogic.End)
                    {
                        expressions.Last().Paren = ParenLogic.DoubleEnd;
                    }
                    else
                    {
                        expressions.Last().Paren = ParenLogic.End;
                    }
                }
                var predicate = BuildPredicate(expressions, listView);
                // An empty predicate, for example when no expression has a condition, leaves the
                // data unfiltered.
                if(string.IsNullOrEmpty(predicate))
                {
                    queryable = (IQueryable)listView.DataSource;
                    return;
                }
                // The predicate is text, so this calls a string-based Where extension on the
                // untyped IQueryable.
                queryable = ((IQueryable)listView.DataSource)
                    .Where(predicate);
                return;
            }
            // Initial filters are used only when the query string produced no expressions at all.
            if (initExpressions.Count > 0)
            {
                var predicate = BuildPredicate(initExpressions, listView);
                if (string.IsNullOrEmpty(predicate))
                {
                    queryable = (IQueryable)listView.DataSource;
                    return;
                }
                queryable = ((IQueryable)listView.DataSource)
                    .Where(predicate);
                return;
            }
            queryable = (IQueryable)listView.DataSource;
        }
        #endregion

        #endregion

        #region Internal
        /// <summary>
        /// Writes the expressions as one string predicate in list order. Each clause after the
        /// first is preceded by its join and wrapped according to its Paren marker, and expressions
        /// with an empty Condition are skipped entirely. Field names are the binding keys written
        /// verbatim. The clock is read once, so every relative date condition in one call shares
        /// the same current date.
        /// </summary>
        internal string BuildPredicate(List<ListViewFilterExpression> expressions, IListViewModel listview)
        {
            StringBuilder builder = new StringBuilder();
            // counter counts clauses written so far; the join goes before every clause after the
            // first.
            int counter = 0;
            // dtValue is declared outside the loop. A date expression with neither DateValue nor
            // Expr therefore reuses the previous date expression's value, or the current local
            // time if none came before.
            DateTime dtValue = DateTime.Now;
            DateTime today = DateTime.Now;
            int year = today.Year;
            int month = today.Month;
            int day = today.Day;
            DateTime yesterday = today.AddDays(-1);
            string type = "string";
            foreach (var expr in expressions)
            {
                // The branches below test for the type strings string, date, numeric, number and
                // bool; a type without its own case takes the final else branch of each condition.
                type = listview.Bindings.GetDataType(expr.Key);
                if (!string.IsNullOrEmpty(expr.Condition))
                {
                    // A nullable field has an entry in NullableFields; for dates this routes
                    // member access through .Value.
                    bool nullable = listview.Bindings.NullableFields[expr.Key] != null;
                    if (counter != 0 && counter <= (expressions.Count - 1))
                    {
                        // The join comes from the current expression, so each expression's Logic
                        // says how it attaches to the one before it.
                        builder.Append(expr.Logic.ToLower() == "AND".ToLower() ? " AND " : " OR ");
                    }
                    // Start and Both put the opening parenthesis before the clause.
                    if (expr.Paren == ParenLogic.Start || expr.Paren == ParenLogic.Both)
                    {
                        builder.Append("(");
                    }
                    // Unless CaseSensitive is true, the search text is lowercased and the field
                    // side is lowercased to match. Double quotes are removed because the text is
                    // placed between double quotes in the predicate.
                    string expr2 = this.CaseSensitive ?? false ? expr.Expr : expr.Expr.ToLower();
                    if (expr2.Contains("\""))
                    {
                        expr2 = expr2.Replace("\"", "");
                    }
                    if (type == "date")
                    {
                        if(expr.DateValue != null)
                        {
                            dtValue = expr.DateValue.Value;
                        }
                        else if (!string.IsNullOrEmpty(expr.Expr))
                        {
                            try
                            {
                                // Without DateValue, Expr is read as milliseconds since the Unix
                                // epoch in UTC, so 86400000 gives one day after the epoch.
                                dtValue = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(double.Parse(expr.Expr)).ToUniversalTime();
                            }
                            catch
                            {
                                // When Expr is not a number, a comparison with DateTime.MaxValue
                                // is written in place of the condition. For a nullable field that
                                // clause stands alone: parentheses are closed, the clause is
                                // counted, and the loop moves on.
                                if(nullable)
                                {
                                    builder.Append(expr.Key + ".Value == DateTime.MaxValue").ToString();
                                    if(expr.Paren != 0)
                                    {
                                        if(expr.Paren == ParenLogic.End || expr.Paren == ParenLogic.Both)
                                        {
                                            builder.Append(")");
                                        }
                                        else if(expr.Paren == ParenLogic.DoubleEnd)
                                        {
                                            builder.Append("))");
                                        }
                                    }
                                    counter++;
                                    continue;
                                } else
                                {
                                    // For a non-nullable field, the four text conditions get a
                                    // join after the MaxValue comparison and then fall through to
                                    // their own clause. Other conditions close parentheses and
                                    // move on, as the nullable case does.
                                    builder.Append(expr.Key + " == DateTime.MaxValue").ToString();
                                    if (expr.Condition.ToLower() == "StartsWith".ToLower()
                                        || expr.Condition.ToLower() == "Contains".ToLower()
                                        || expr.Condition.ToLower() == "EndsWith".ToLower()
                                        || expr.Condition.ToLower() == "DoesNotContain".ToLower())
                                    {
                                        builder.Append(expr.Logic.ToLower() == "AND".ToLower() ? " AND " : " OR ");
                                    }
                                    else
                                    {
                                        if (expr.Paren != 0)
                                        {
                                            if (expr.Paren == ParenLogic.End || expr.Paren == ParenLogic.Both)
                                            {
                                                builder.Append(")");
                                            }
                                            else if (expr.Paren == ParenLogic.DoubleEnd)
                                            {
                                                builder.Append("))");
                                            }
                                        }
                                        counter++;
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    // Conditions are matched case-insensitively. The text conditions guard against
                    // null before calling the string method.
                    if (expr.Condition.ToLower() == "StartsWith".ToLower())
                    {
                        // When comparing case-insensitively, non-string fields are turned to text
                        // before lowercasing, so the string method can run on them.
                        if (type != "string")
                        {
                            builder.Append(expr.Key + " != null AND "
                               + expr.Key + (!(this.CaseSensitive ?? false) ? ".toString().toLower()" : "")
                                + ".StartsWith(\"" + expr2 + "\")");
                        }
                        else
                        {
                            builder.Append(expr.Key + " != null AND "
                               + expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "")
                                + ".StartsWith(\"" + expr2 + "\")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "Contains".ToLower())
                    {
                        if (type != "string")
                        {
                            builder.Append(expr.Key + " != null AND "
                               + expr.Key + (!(this.CaseSensitive ?? false) ? ".toString().toLower()" : "")
                                + ".Contains(\"" + expr2 + "\")");
                        }
                        else
                        {
                            builder.Append(expr.Key + " != null AND "
                                + expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "")
                                + ".Contains(\"" + expr2 + "\")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "EndsWith".ToLower())
                    {
                        if (type != "string")
                        {
                            builder.Append(expr.Key + " != null AND "
                                + expr.Key + (!(this.CaseSensitive ?? false) ? ".toString().toLower()" : "")
                                + ".EndsWith(\"" + expr2 + "\")");
                        }
                        else
                        {
                            builder.Append(expr.Key + " != null AND "
                                + expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "")
                                + ".EndsWith(\"" + expr2 + "\")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "Equals".ToLower())
                    {
                        // For numbers, search text that parses as a number is compared
                        // numerically, as in Price == 10. Other text falls back to the field's
                        // text form, as in Price.toString() == "abc".
                        if (type == "numeric" || type == "number")
                        {
                            double number = double.NaN;
                            if(double.TryParse(expr2, out number))
                            {
                                builder.Append(expr.Key + " == " + expr2);
                            } else
                            {
                                builder.Append(expr.Key + ".toString() == \"" + expr2 + "\"");
                            }
                        }
                        else if(type == "bool")
                        {
                            // For bools, text that parses as true or false becomes a lowercase
                            // literal; anything else compares the field's text form.
                            var b = false;
                            if (bool.TryParse(expr2, out b))
                            {
                                builder.Append(expr.Key + " == " + b.ToString().ToLower());
                            }
                            else
                            {
                                builder.Append(expr.Key + ".toString() == \"" + expr2 + "\"");
                            }
                        }
                        else if (type == "date")
                        {
                            // Date equality compares the field's text form, lowercased when
                            // case-insensitive, with the search text.
                            builder.Append(expr.Key + " != null AND "
                                + expr.Key + (!(this.CaseSensitive ?? false) ? ".toString().toLower()" : "")
                                + " == \"" + expr2 + "\"");
                        }
                        else
                        {
                            builder.Append(expr.Key + " != null AND "
                                + expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "")
                                + " == \"" + expr2 + "\"");
                        }

                    }
                    else if (expr.Condition.ToLower() == "DoesNotEqual".ToLower())
                    {
                        // DoesNotEqual also matches null fields, and for text fields empty strings
                        // too. ToLiteral turns the value into a bool, null, number or quoted
                        // literal.
                        if (type == "numeric" || type == "number" || type == "bool")
                        {
                            builder.Append("(" + expr.Key + " == null OR " +
                                expr.Key + " != " + ToLiteral(expr2) + ")");
                        }
                        else
                        {
                            builder.Append("(" + expr.Key + " == null OR " +
                                expr.Key + " == \"\" OR " +
                                   expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "") +
                                    " != \"" + expr2 + "\")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "DoesNotContain".ToLower())
                    {
                        // DoesNotContain matches null and empty fields as well as those lacking
                        // the text.
                        builder.Append("(" + expr.Key + " == null OR " +
                            expr.Key + " == \"\" OR ! " +
                                expr.Key + (!(this.CaseSensitive ?? false) ? ".toLower()" : "")
                                + ".Contains(\"" + expr2 + "\"))");
                    }
                    else if (expr.Condition.ToLower() == "LessThan".ToLower())
                    {
                        // Ordering comparisons pass the value through ToLiteral, so numbers stay
                        // unquoted: 5 gives Key < 5, while abc gives Key < "abc".
                        builder.Append(expr.Key + " < " + ToLiteral(expr2));
                    }
                    else if (expr.Condition.ToLower() == "GreaterThan".ToLower())
                    {
                        builder.Append(expr.Key + " > " + ToLiteral(expr2));
                    }
                    else if (expr.Condition.ToLower() == "LessThanOrEqualTo".ToLower())
                    {
                        builder.Append(expr.Key + " <= " + ToLiteral(expr2));
                    }
                    else if (expr.Condition.ToLower() == "GreaterThanOrEqualTo".ToLower())
                    {
                        builder.Append(expr.Key + " >= " + ToLiteral(expr2));
                    }
                    else if (expr.Condition.ToLower() == "NotNull".ToLower())
                    {
                        builder.Append(expr.Key + " != null");
                    }
                    else if (expr.Condition.ToLower() == "Null".ToLower())
                    {
                        builder.Append(expr.Key + " == null");
                    }
                    else if (expr.Condition.ToLower() == "Empty".ToLower())
                    {
                        // For numbers, dates and bools, Empty means null; for text it also covers
                        // the empty string.
                        if (type == "numeric" || type == "number" || type == "date" || type == "bool")
                        {
                            builder.Append(expr.Key + " == null");
                        }
                        else
                        {
                            builder.Append("(" + expr.Key + " == null OR " + expr.Key + " == \"\")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "NotEmpty".ToLower())
                    {
                        if (type == "numeric" || type == "number" || type == "date" || type == "bool")
                        {
                            builder.Append(expr.Key + " != null");
                        }
                        else
                        {
                            builder.Append(expr.Key + " != \"\" AND " + expr.Key + " != null");
                        }
                    }
                    else if (expr.Condition.ToLower() == "True".ToLower())
                    {
                        builder.Append(expr.Key + " == true");
                    }
                    else if (expr.Condition.ToLower() == "False".ToLower())
                    {
                        builder.Append(expr.Key + " == false");
                    }
                    else if (expr.Condition.ToLower() == "On".ToLower()
                        && type == "date")
                    {
                        // On compares day, month and year only, so the time of day never affects
                        // the match.
                        if (nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Day == " + dtValue.Day + " AND " +
                            expr.Key + ".Value.Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Value.Month == " + dtValue.Month + ")");
                        }
                        else
                        {
                            builder.Append("(" + expr.Key + ".Day == " + dtValue.Day + " AND " +
                            expr.Key + ".Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Month == " + dtValue.Month + ")");
                        }
                    }
                    else if (expr.Condition.ToLower() == "NotOn".ToLower()
                        && type == "date")
                    {
                        // NotOn is the negation of On and also matches null fields.
                        if (nullable)
                        {
                            builder.Append("(" + expr.Key + " == null OR !(" + expr.Key + ".Value.Day == " + dtValue.Day + " AND " +
                            expr.Key + ".Value.Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Value.Month == " + dtValue.Month + "))");
                        }
                        else
                        {
                            builder.Append("(" + expr.Key + " == null OR !(" + expr.Key + ".Day == " + dtValue.Day + " AND " +
                            expr.Key + ".Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Month == " + dtValue.Month + "))");
                        }
                    }
                    else if (expr.Condition.ToLower() == "After".ToLower()
                        && type == "date")
                    {
                        // After matches a later year, or the same year with a later month, or the
                        // same year and month with a later day; a value on the same calendar day
                        // does not match.
                        if (nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Year > " + dtValue.Year
                            + " OR (" + expr.Key + ".Value.Month > " + dtValue.Month + " AND " +
                            expr.Key + ".Value.Year == " + dtValue.Year + ")" +
                            " OR (" + expr.Key + ".Value.Day > " + dtValue.Day + " AND " +
                            expr.Key + ".Value.Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Value.Month == " + dtValue.Month + "))");

                        }
                        else
                        {
                            builder.Append("(" + expr.Key + ".Year > " + dtValue.Year
                            + " OR (" + expr.Key + ".Month > " + dtValue.Month + " AND " +
                            expr.Key + ".Year == " + dtValue.Year + ")" +
                            " OR (" + expr.Key + ".Day > " + dtValue.Day + " AND " +
                            expr.Key + ".Year == " + dtValue.Year + " AND " +
                            expr.Key + ".Month == " + dtValue.Month + "))");
                        }
                    }
                    else if (expr.Condition.ToLower() == "Before".ToLower()
                        && type == "date")
                    {
                        // Before mirrors After with the comparisons reversed; the same calendar
                        // day does not match here either.
                        if(nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Year < " + dtValue.Year
                         + " OR (" + expr.Key + ".Value.Month < " + dtValue.Month + " AND " +
                         expr.Key + ".Value.Year == " + dtValue.Year + ")" +
                         " OR (" + expr.Key + ".Value.Day < " + dtValue.Day + " AND " +
                         expr.Key + ".Value.Year == " + dtValue.Year + " AND " +
                         expr.Key + ".Value.Month == " + dtValue.Month + "))");
                        }
                        else
                        {
                            builder.Append("(" + expr.Key + ".Year < " + dtValue.Year
                         + " OR (" + expr.Key + ".Month < " + dtValue.Month + " AND " +
                         expr.Key + ".Year == " + dtValue.Year + ")" +
                         " OR (" + expr.Key + ".Day < " + dtValue.Day + " AND " +
                         expr.Key + ".Year == " + dtValue.Year + " AND " +
                         expr.Key + ".Month == " + dtValue.Month + "))");
                        }
                    }
                    else if (expr.Condition.ToLower() == "Today".ToLower()
                        && type == "date")
                    {
                        // Today and Yesterday use the local clock read at the start of this call,
                        // not dtValue.
                        if(nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Day == " + day + " AND " +
                            expr.Key + ".Value.Year == " + year + " AND " +
                            expr.Key + ".Value.Month == " + month + ")");
                            
                        } else
                        {
                            builder.Append("(" + expr.Key + ".Day == " + day + " AND " +
                            expr.Key + ".Year == " + year + " AND " +
                            expr.Key + ".Month == " + month + ")");
                        }
                        
                    }
                    else if (expr.Condition.ToLower() == "Yesterday".ToLower()
                        && type == "date")
                    {
                        if(nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Day == " + yesterday.Day + " AND " +
                            expr.Key + ".Value.Year == " + yesterday.Year + " AND " +
                            expr.Key + ".Value.Month == " + yesterday.Month + ")");
                        } else
                        {
                            builder.Append("(" + expr.Key + ".Day == " + yesterday.Day + " AND " +
                            expr.Key + ".Year == " + yesterday.Year + " AND " +
                            expr.Key + ".Month == " + yesterday.Month + ")");
                        }
                        
                    }
                    else if (expr.Condition.ToLower() == "ThisMonth".ToLower()
                        && type == "date")
                    {
                        if(nullable)
                        {
                            builder.Append("(" + expr.Key + ".Value.Year == " + year + " AND " +
                            expr.Key + ".Value.Month == " + month + ")");
                        } else
                        {
                            builder.Append("(" + expr.Key + ".Year == " + year + " AND " +
                            expr.Key + ".Month == " + month + ")");
                        }
                        
                    }
                    else if (expr.Condition.ToLower() == "LastMonth".ToLower()
                        && type == "date")
                    {
                        // LastMonth wraps at January: in month 1 it targets month 12 of the
                        // previous year, otherwise the month before, so month 7 gives 6.
                        if (month == 1)
                        {
                            if(nullable)
                            {
                                builder.Append("(" + expr.Key + ".Value.Year == " + (year - 1) + " AND " +
                                expr.Key + ".Value.Month ==  12)");
                            } else
                            {
                                builder.Append("(" + expr.Key + ".Year == " + (year - 1) + " AND " +
                                expr.Key + ".Month == 12)");
                            }

                        }
                        else
                        {
                            if(nullable)
                            {
                                builder.Append("(" + expr.Key + ".Value.Year == " + year + " AND " +
                           expr.Key + ".Value.Month == " + (month - 1) + ")");
                            }
                            else
                            {
                                builder.Append("(" + expr.Key + ".Year == " + year + " AND " +
                           expr.Key + ".Month == " + (month - 1) + ")");
                            }
                            
                        }
                    }
                    else if (expr.Condition.ToLower() == "NextMonth".ToLower()
                        && type == "date")
                    {
                        // NextMonth wraps at December to month 1 of the next year; otherwise it
                        // targets the month after, so month 7 gives 8.
                        if (month == 12)
                        {
                            if(nullable)
                            {
                                builder.Append("(" + expr.Key + ".Value.Year == " + (year + 1) + " AND " +
                               expr.Key + ".Value.Month == 1)");
                            }
                            else
                            {
                                builder.Append("(" + expr.Key + ".Year == " + (year + 1) + " AND " +
                               expr.Key + ".Month == 1)");
                            }
                            
                        }
                        else
                        {
                            if(nullable)
                            {
                                builder.Append("(" + expr.Key + ".Value.Year == " + year + " AND " +
                                expr.Key + ".Value.Month == " + (month + 1) + ")");
                            }
                            else 
                            {
                                builder.Append("(" + expr.Key + ".Year == " + year + " AND " +
                                expr.Key + ".Month == " + (month + 1) + ")");
                            }
                        }
                    }
                    else if (expr.Condition.ToLower() == "ThisYear".ToLower()
                        && type == "date")
                    {
                        // The year conditions compare only the Year component with the current,
                        // previous or next year.
                        if(nullable)
                        {
                            builder.Append(expr.Key + ".Value.Year == " + year);
                        } else
                        {
                            builder.Append(expr.Key + ".Year == " + year);
                        }
                        
                    }
                    else if (expr.Condition.ToLower() == "LastYear".ToLower()
                        && type == "date")
                    {
                        if(nullable)
                        {
                            builder.Append(expr.Key + ".Value.Year == " + (year - 1));
                        } else
                        {
                            builder.Append(expr.Key + ".Year == " + (year - 1));
                        }
                        
                    }
                    else if (expr.Condition.ToLower() == "NextYear".ToLower()
                        && type == "date")
                    {
                        if(nullable)
                        {
                            builder.Append(expr.Key + ".Value.Year == " + (year + 1));
                        } else
                        {
                            builder.Append(expr.Key + ".Year == " + (year + 1));
                        }
                        
                    }
                    else if (type == "date")
                    {
                        // A date field whose condition matched none of the date branches is
                        // rejected with a localized exception.
                        throw new Exception(SR.GetString("DateColumn_ButDateFilterConditionInvalid"));
                    }
                    // Closing parentheses come after the clause. End and Both add one, DoubleEnd
                    // adds two so a nested group and its parent close together, and a zero Paren
                    // adds none.
                    counter++;
                    if(expr.Paren != 0)
                    {
                        if(expr.Paren == ParenLogic.End || expr.Paren == ParenLogic.Both)
                        {
                            builder.Append(")");
                        } 
                        else if(expr.Paren == ParenLogic.DoubleEnd)
                        {
                            builder.Append("))");
                        }
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// Turns a comparison value into predicate text. true or false in any case become lowercase
        /// bool literals, and null in any case stays null. Numbers such as -1.5, .5 or 2e3 are
        /// returned trimmed. Anything else is quoted with its double quotes removed, so abc becomes
        /// "abc"; surrounding spaces stay because the untrimmed value is used.
        /// </summary>
        private static string ToLiteral(string value)
        {
            string trimmed = value.Trim();
            bool b;
            if (bool.TryParse(trimmed, out b))
            {
                return b.ToString().ToLower();
            }
            if (string.Equals(trimmed, "null", StringComparison.OrdinalIgnoreCase))
            {
                return "null";
            }
            if (Regex.IsMatch(trimmed, @"^[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?$"))
            {
                return trimmed;
            }
            return "\"" + value.Replace("\"", "") + "\"";
        }
        /// <summary>
        /// Fills expressions with the configured start-up filters: an optional divider clause, then
        /// each FilteredFields entry, then the fields of the preset chosen by FilterState.
        /// Parentheses are arranged so that divider rows are either excluded or always kept. The
        /// caller uses the result only when the request carried no filter parameters.
        /// </summary>
        private void BuildInitialExpressions(IListViewModel listView, List<ListViewFilterExpression> expressions)
        {
            List<ListViewFilteredField> fields = new List<ListViewFilteredField>();
            bool hasSorting = false;
            // Only the first ListViewSorting feature is consulted. Whether it has any initial sort
            // expressions decides how dividers are treated.
            foreach (var feature in listView.Features)
            {
                if (feature is ListViewSorting)
                {
                    List<SortExpression> sortExpressions = new List<SortExpression>();
                    ((ListViewSorting)feature).BuildInitialExpressions(sortExpressions);
                    if (sortExpressions.Count > 0)
                    {
                        hasSorting = true;
                    }
                    break;
                }
            }
            //start expression with divider if exists
            if(!string.IsNullOrEmpty(listView.Bindings.IsDividerKey))
            {
                // With initial sorting, divider rows are excluded: the list opens with IsDivider
                // == false AND (...).
                if (hasSorting)
                {
                    ListViewFilterExpression expr = new ListViewFilterExpression();
                    expr.Logic = "and";
                    expr.Key = listView.Bindings.IsDividerKey;
                    expr.Condition = "False";
                    expr.Expr = "false";
                    expr.Paren = ParenLogic.Start;
                    expressions.Add(expr);
                }
            }
            foreach(var ff in this.FilteredFields)
            {
                ListViewFilterExpression expr = new ListViewFilterExpression();
                expr.Key = ff.FieldName;
                expr.Condition = ff.Condition;
                // FixSearchValue runs before SearchValue is read. A DateTime value goes to
                // DateValue with an empty Expr so BuildPredicate uses it directly; any other value
                // goes in as its text, and null becomes an empty Expr.
                ff.FixSearchValue();
                if(ff.SearchValue != null)
                {
                    if(ff.SearchValue is DateTime)
                    {
                        expr.DateValue = (DateTime)ff.SearchValue;
                        expr.Expr = "";
                    } else
                    {
                        expr.Expr = ff.SearchValue.ToString();
                    }
                } else
                {
                    expr.Expr = "";
                }
                // A field without its own logic is ANDed with the expression before it.
                expr.Logic = string.IsNullOrEmpty(ff.Logic) ? "and" : ff.Logic;

                expressions.Add(expr);
            }
            // A numeric FilterState picks a preset by index and appends its fields after
            // FilteredFields. default or non-numeric text adds nothing, and an index at or past
            // Presets.Count is ignored.
            if(this.FilterState != null && this.FilterState.ToLower() != "default")
            {
                int index = -1;
                if(int.TryParse(this.FilterState, out index) && index < this.Presets.Count)
                {
                    fields = this.Presets[index].FilteredFields;
                    foreach(var field in fields)
                    {
                        ListViewFilterExpression expr = new ListViewFilterExpression();
                        expr.Key = field.FieldName;
                        expr.Condition = field.Condition;
                        // Preset fields get the same conversion as FilteredFields: FixSearchValue
                        // first, dates into DateValue, other values as text, and "and" when no
                        // logic is given.
                        field.FixSearchValue();
                        if(field.SearchValue != null)
                        {
                            if(field.SearchValue is DateTime)
                            {
                                expr.DateValue = (DateTime)field.SearchValue;
                                expr.Expr = "";
                            } else
                            {
                                expr.Expr = field.SearchValue.ToString();
                            }
                        } else
                        {
                            expr.Expr = "";
                        }
                        expr.Logic = string.IsNullOrEmpty(field.Logic) ? "and" : field.Logic;
                        expressions.Add(expr);
                    }
                }
            }
            // Without sorting, divider rows are kept. IsDivider == true is inserted at the front
            // with an open group, and the next expression is switched to OR, giving IsDivider ==
            // true OR (filters...).
            if (!string.IsNullOrEmpty(listView.Bindings.IsDividerKey)
                && !hasSorting
                && expressions.Count > 0)
            {
                ListViewFilterExpression expr = new ListViewFilterExpression();
                expr.Logic = "or";
                expr.Key = listView.Bindings.IsDividerKey;
                expr.Condition = "True";
                expr.Expr = "true";
                expr.Paren = ParenLogic.Start;
                expressions.Insert(0, expr);
                expressions[1].Logic = "or";
            }
            // Closes the group opened by either divider clause on the last expression: a lone
            // opener becomes Both, an existing End becomes DoubleEnd, and anything else becomes
            // End. With sorting and no filters this yields just (IsDivider == false).
            if(!string.IsNullOrEmpty(listView.Bindings.IsDividerKey)
                && expressions.Count > 0)
            {
                if(expressions.Last().Paren == ParenLogic.Start)
                {
                    expressions.Last().Paren = ParenLogic.Both;
                } else if(expressions.Last().Paren == ParenLogic.End)
                {
                    expressions.Last().Paren = ParenLogic.DoubleEnd;
                } else
                {
                    expressions.Last().Paren = ParenLogic.End;
                }
                
            }
        }
        #endregion
    }
}
