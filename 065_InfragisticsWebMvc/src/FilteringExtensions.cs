using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DynamicQueryable = System.Linq.Dynamic.Core.DynamicQueryableExtensions;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The string-predicate queries the grid, tree and combo data actions run on an untyped
    /// IQueryable (Where("Key == @0", value), Select, Count, Skip, Take), carried out by the
    /// dynamic LINQ parser, and the predicate text built from the filter expressions of a request.
    /// </summary>
    public static class FilteringExtensions
    {
        public static IQueryable Where(this IQueryable source, string predicate, params object[] values)
        {
            return DynamicQueryable.Where(source, predicate, values);
        }

        public static IQueryable Select(this IQueryable source, string selector, params object[] values)
        {
            return DynamicQueryable.Select(source, selector, values);
        }

        public static int Count(this IQueryable source)
        {
            return DynamicQueryable.Count(source);
        }

        public static IQueryable Skip(this IQueryable source, int count)
        {
            return DynamicQueryable.Skip(source, count);
        }

        public static IQueryable Take(this IQueryable source, int count)
        {
            return DynamicQueryable.Take(source, count);
        }

        /// <summary>
        /// One predicate for all expressions, each term in brackets and joined by its Logic (AND
        /// when none is given). For example key Name with startsWith "ab" gives
        /// (Name != null AND Name.ToLower().StartsWith("ab")) when the match ignores case (caseSensitive
        /// is not true). A column of data type "date" takes its value as milliseconds since 1970 (UTC),
        /// as the client sends it.
        /// </summary>
        public static string BuildPredicate(this List<FilterExpression> expressions, bool? caseSensitive)
        {
            StringBuilder where = new StringBuilder();
            // A null caseSensitive counts as false, so matching ignores case.
            bool matchCase = caseSensitive == true;
            foreach (FilterExpression expression in expressions)
            {
                string term = BuildTerm(expression, matchCase);
                if (string.IsNullOrEmpty(term))
                {
                    continue;
                }
                // An expression's Logic joins it to the term before it, so the first expression's
                // Logic is never read. Dynamic LINQ gives AND precedence over OR: (A) OR (B) AND
                // (C) means A OR (B AND C).
                if (where.Length > 0)
                {
                    where.Append(string.Equals(expression.Logic, "or", StringComparison.OrdinalIgnoreCase) ? " OR " : " AND ");
                }
                where.Append("(").Append(term).Append(")");
            }
            return where.ToString();
        }

        private static string BuildTerm(FilterExpression expression, bool matchCase)
        {
            string key = expression.Key;
            // A null condition becomes "" and ends in an ArgumentException below.
            string condition = (expression.Condition ?? string.Empty).ToLowerInvariant();
            string dataType = expression.Column != null ? expression.Column.DataType : null;
            // The value arrives URL-encoded and is unescaped once. A null value becomes "": a
            // number column then throws FormatException.
            string raw = expression.Expr == null ? string.Empty : Uri.UnescapeDataString(expression.Expr);

            // These conditions ignore the value and the data type, so they are checked before the
            // date handling.
            switch (condition)
            {
                case "null": return key + " == null";
                case "notnull": return key + " != null";
                case "empty": return key + " == null OR " + key + " == \"\"";
                case "notempty": return key + " != null AND " + key + " != \"\"";
                case "true": return key + " == true";
                case "false": return key + " == false";
            }

            if (dataType == "date")
            {
                return DateTerm(key, condition, raw);
            }

            bool number = dataType == "number" || dataType == "numeric";
            // When case is ignored, the value is lowercased here and the member by ToLower(), so
            // both sides match.
            string literal = number ? NumberLiteral(raw) : StringLiteral(matchCase ? raw : raw.ToLowerInvariant());
            string text = matchCase ? key : key + ".ToLower()";
            switch (condition)
            {
                // The null test comes first so the string method is not called on a null member
                // when the query runs in memory.
                case "startswith": return key + " != null AND " + text + ".StartsWith(" + literal + ")";
                case "endswith": return key + " != null AND " + text + ".EndsWith(" + literal + ")";
                case "contains": return key + " != null AND " + text + ".Contains(" + literal + ")";
                // The negated conditions count a null member as a match.
                case "doesnotcontain": return key + " == null OR !" + text + ".Contains(" + literal + ")";
                // Numbers compare directly, with no null guard and no ToLower.
                case "equals": return number ? key + " == " + literal : key + " != null AND " + text + " == " + literal;
                case "doesnotequal": return number ? key + " != " + literal : key + " == null OR " + text + " != " + literal;
                case "greaterthan": return key + " > " + literal;
                case "lessthan": return key + " < " + literal;
                case "greaterthanorequalto": return key + " >= " + literal;
                case "lessthanorequalto": return key + " <= " + literal;
            }
            // An unknown condition throws ArgumentException.
            throw new ArgumentException("Unknown filtering condition: " + expression.Condition);
        }

        private static string DateTerm(string key, string condition, string raw)
        {
            DateTime today = DateTime.Today;
            DateTime day = today;
            double ms;
            // A value that does not parse as a number leaves the day at today.
            if (double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out ms))
            {
                // The milliseconds are UTC, converted to server local time. For example, 86400000
                // is one day after the 1970 epoch.
                day = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms).ToLocalTime();
            }
            switch (condition)
            {
                // "Equal" means the whole local day, from its midnight up to the next midnight.
                case "on": case "equals": return Between(key, day.Date, day.Date.AddDays(1));
                case "noton": case "doesnotequal": return "!(" + Between(key, day.Date, day.Date.AddDays(1)) + ")";
                case "before": case "lessthan": return key + " < " + DateLiteral(day.Date);
                // "After" starts at the next midnight, so the chosen day itself is excluded.
                // "Before" likewise excludes it.
                case "after": case "greaterthan": return key + " >= " + DateLiteral(day.Date.AddDays(1));
                // The relative conditions ignore the value and use today's date.
                case "today": return Between(key, today, today.AddDays(1));
                case "yesterday": return Between(key, today.AddDays(-1), today);
                case "thismonth": return Month(key, today, 0);
                case "lastmonth": return Month(key, today, -1);
                case "nextmonth": return Month(key, today, 1);
                case "thisyear": return Year(key, today.Year);
                case "lastyear": return Year(key, today.Year - 1);
                case "nextyear": return Year(key, today.Year + 1);
            }
            throw new ArgumentException("Unknown date filtering condition: " + condition);
        }

        private static string Month(string key, DateTime today, int offset)
        {
            // Offset -1 in January gives December 1 of the year before, up to January 1.
            DateTime first = new DateTime(today.Year, today.Month, 1).AddMonths(offset);
            return Between(key, first, first.AddMonths(1));
        }

        private static string Year(string key, int year)
        {
            return Between(key, new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1));
        }

        private static string Between(string key, DateTime from, DateTime to)
        {
            // The range is half-open: from is included and to is excluded.
            return key + " >= " + DateLiteral(from) + " AND " + key + " < " + DateLiteral(to);
        }

        private static string DateLiteral(DateTime d)
        {
            // Invariant culture, with seconds precision. Milliseconds are dropped.
            return string.Format(CultureInfo.InvariantCulture, "DateTime({0}, {1}, {2}, {3}, {4}, {5})", d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
        }

        private static string NumberLiteral(string raw)
        {
            double value;
            if (!double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("Not a number: " + raw);
            }
            // "R" round-trips the double, and invariant culture writes '.' as the separator. For
            // example, "1e3" becomes 1000.
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string StringLiteral(string raw)
        {
            // Backslashes are escaped before quotes. Done the other way round, the backslash added
            // for a quote would be doubled. For example, a"b becomes "a\"b".
            return "\"" + raw.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
