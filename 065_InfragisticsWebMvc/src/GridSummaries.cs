using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Column summaries of the grid. With remote summaries the request names each column's
    /// functions as "Summaries(Key)=sum,avg" (under SummaryExprUrlKey); the data action computes
    /// them over the data as the request's filters leave it and sends them as metadata under
    /// SummariesResponseKey: { "Key": { "sum": ..., "avg": ... } }.
    /// </summary>
    public class GridSummaries : GridInheritableFeature
    {
        public const string DEFAULT_SUMMARIES_KEY = "Summaries";
        public const string DEFAULT_RESPONSE_KEY = "summaries";

        /// <summary>
        /// Results of the last TransformDataSource call, keyed by column key and then by
        /// lower-cased function name. It is null when the request asked for no summaries, and
        /// HandleResponse then adds nothing.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> _results;

        public GridSummaries()
        {
            SetString("name", "Summaries");
            SummaryExprUrlKey = DEFAULT_SUMMARIES_KEY;
            SummariesResponseKey = DEFAULT_RESPONSE_KEY;
        }

        public OpType? Type
        {
            get { return GetStringEnum<OpType>("type"); }
            set { SetStringEnum<OpType>("type", value); }
        }

        public string SummaryExprUrlKey
        {
            get { return GetString("summaryExprUrlKey"); }
            set { SetString("summaryExprUrlKey", value); }
        }

        public string SummariesResponseKey
        {
            get { return GetString("summariesResponseKey"); }
            set { SetString("summariesResponseKey", value); }
        }

        public bool? ShowSummariesButton
        {
            get { return GetBool("showSummariesButton"); }
            set { SetBool("showSummariesButton", value); }
        }

        /// <summary>
        /// Computes the requested summaries; the data itself passes unchanged. An unknown
        /// function name ends the request (Summary_Function_Not_Recongized), as in group by.
        /// </summary>
        public override void TransformDataSource(NameValueCollection queryString, IGridModel grid, out IQueryable queryable)
        {
            queryable = (IQueryable)grid.DataSource;
            // Cleared on every call so that a request without summaries does not send the results
            // of an earlier request.
            _results = null;
            // Example: with the default key, "Summaries(Price)=sum,avg" gives the column key
            // "Price" and the functions sum and avg.
            string prefix = SummaryExprUrlKey + "(";
            foreach (string key in queryString.Keys)
            {
                // A NameValueCollection keeps values that have no key under a null key, so null
                // must be skipped before StartsWith.
                if (key == null || !key.StartsWith(prefix))
                {
                    continue;
                }
                // TrimEnd removes every trailing ')', not just one.
                string columnKey = key.Substring(prefix.Length).TrimEnd(')');
                // The column must be one of this grid's data columns, or the whole request fails.
                GridColumn column = grid.GetDataColumns().FirstOrDefault(c => c.Key == columnKey);
                if (column == null)
                {
                    throw new Exception(SR.GetString("Grid_NoColumnNamed") + " " + columnKey);
                }
                Dictionary<string, object> values = new Dictionary<string, object>();
                // Empty entries, as in "sum,,avg", are dropped. Names match the enum names
                // ignoring case, and a numeric name also parses, as Enum.TryParse allows.
                foreach (string name in queryString[key].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SummaryFunction function;
                    if (!Enum.TryParse(name.Trim(), true, out function))
                    {
                        throw new Exception(SR.GetString("Summary_Function_Not_Recongized", name));
                    }
                    // Stored under the trimmed, lower-cased name, so "SUM" and "sum" in one
                    // request share an entry and the later one wins. The value is computed over
                    // grid.DataSource as it stands when this runs.
                    values[name.Trim().ToLowerInvariant()] = SummaryUtils.Calculate((IQueryable)grid.DataSource, function, columnKey, column.DataType);
                }
                if (_results == null)
                {
                    _results = new Dictionary<string, Dictionary<string, object>>();
                }
                _results[columnKey] = values;
            }
        }

        public override void HandleResponse(LargeJsonResult result)
        {
            // Data that is not a WrappedGridResponse becomes null here and gets no summaries.
            HandleResponse(result.Data as WrappedGridResponse);
        }

        public override void HandleResponse(WrappedGridResponse response)
        {
            if (response != null && _results != null)
            {
                // A null SummariesResponseKey falls back to "summaries".
                response.AddMetadata(SummariesResponseKey ?? DEFAULT_RESPONSE_KEY, _results);
            }
        }
    }
}
