using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Computes a column summary (count, min, max, sum, avg) over the records of a queryable.
    /// </summary>
    public static class SummaryUtils
    {
        /// <summary>
        /// Count counts the records; the others use the column's non-null values (min and max in
        /// the values' own order, sum and avg as numbers). Custom summaries are computed on the
        /// client, so they give null here, as do an empty set and a column no record has.
        /// </summary>
        public static object Calculate(IQueryable queryable, SummaryFunction function, string columnKey, string dataType)
        {
            if (function == SummaryFunction.Count)
            {
                return queryable.Count();
            }
            if (function == SummaryFunction.Custom || string.IsNullOrEmpty(columnKey))
            {
                return null;
            }
            List<object> values = new List<object>();
            foreach (object record in queryable)
            {
                object value = ValueOf(record, columnKey);
                if (value != null)
                {
                    values.Add(value);
                }
            }
            if (values.Count == 0)
            {
                return null;
            }
            switch (function)
            {
                case SummaryFunction.Min:
                    return values.OrderBy(v => v, Comparer<object>.Default).First();
                case SummaryFunction.Max:
                    return values.OrderByDescending(v => v, Comparer<object>.Default).First();
                case SummaryFunction.Sum:
                    return values.Sum(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
                default:
                    return values.Average(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
            }
        }

        private static object ValueOf(object record, string key)
        {
            IDictionary dictionary = record as IDictionary;
            if (dictionary != null)
            {
                return dictionary.Contains(key) ? dictionary[key] : null;
            }
            var property = record.GetType().GetProperty(key);
            return property == null ? null : property.GetValue(record, null);
        }
    }
}
