using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    #region using


    #endregion // using

    /// <summary>
    /// Defines the structure of a wrapped response to be sent to the iglistview's
    /// AJAX datasource because the iglistview always expects an object with a top level
    /// records property and optionally a totalrecordscount property that defines the
    /// number of records contained in the dataset ignoring paging.
    /// </summary>
    [Serializable]
    public class WrappedListViewResponse
    {
        #region Constructor
        /// <summary>
        /// Wraps data in the top-level shape the client list expects. TotalRecordsCount stays 0
        /// unless it is set.
        /// </summary>
        public WrappedListViewResponse(object data)
        {
            this.Records = data;
            this.Metadata = new Dictionary<string, object>();

            // Sends the server's current UTC offset in milliseconds. For example, a base offset of
            // +1h is 3600000, and with a one-hour daylight delta in effect it becomes 7200000.
            TimeZoneInfo timeZoneInfo = TimeZoneInfo.Local;
            var currentOffset = timeZoneInfo.BaseUtcOffset;
            var offset = currentOffset.TotalMilliseconds;

            if (timeZoneInfo.SupportsDaylightSavingTime)
            {
                var date = DateTime.Now;
                if ( timeZoneInfo.IsDaylightSavingTime(date) )
                {
                    var rules = timeZoneInfo.GetAdjustmentRules();
                    // Every adjustment rule whose date range covers now adds its delta, so
                    // overlapping rules would each be added.
                    foreach (var rule in rules)
                    {
                        if (date >= rule.DateStart && date <= rule.DateEnd)
                        {
                            offset += rule.DaylightDelta.TotalMilliseconds;
                        }
                    }
                }
            }

            // Add, not AddMetadata. The dictionary is new here, so the key cannot already exist.
            this.Metadata.Add("timezoneOffset", offset);
        }
        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets / sets the Records held by the Object
        /// </summary>
        public object Records	{ get; set; }

        /// <summary>
        /// Gets / sets the Total Records Count that is available 
        /// for the appropriate view to be paged and filtered
        /// </summary>
        public int TotalRecordsCount { get; set; }

        /// <summary>
        /// Gets/sets the Metadata that will be sent down to enriches the client
        /// side interaction
        /// </summary>
        public Dictionary<string, object> Metadata { get; set; }
        #endregion //Properties

        #region Methods
        /// <summary>
        /// Insert-or-replace, so calling it twice with the same key keeps the last value instead of
        /// throwing.
        /// </summary>
        public void AddMetadata(string key, object value)
        {
            if ( this.Metadata.ContainsKey(key) )
            {
                this.Metadata[key] = value;
            }
            else
            {
                this.Metadata.Add(key, value);
            }
        }
        #endregion //Methods
    }
}
