/*
 * Wraps list view data for a response, together with a metadata dictionary that starts with the
 * server's current time-zone offset. When the response is built with a list view model,
 * ProcessMetadata can walk the records and, for every custom binding whose data type is "date",
 * store each record's date offset under "timezoneOffsets". That dictionary is keyed first by
 * primary key, or by record index when no key is bound, and then by field name. Records may be
 * plain objects read through reflection or string-keyed dictionaries, and the first record decides
 * which. Processing succeeds at most once per instance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Infragistics.Web.Mvc.Mobile;

namespace Infragistics.Web.Mvc
{
    [Serializable]
    public class WrappedListViewResponse
    {
        /// <summary>
        /// List view model whose bindings drive ProcessMetadata; it stays null when the data-only
        /// constructor was used, and then ProcessMetadata does nothing.
        /// </summary>
        private IListViewModel _model = null;
        /// <summary>
        /// Set once ProcessMetadata finds a non-empty List&lt;object&gt;; later calls return at
        /// once, so "timezoneOffsets" is not added to Metadata a second time, which Dictionary.Add
        /// would reject with an exception.
        /// </summary>
        private bool _processed = false;

        public WrappedListViewResponse(object data)
        {
            Records = data;
            Metadata = new Dictionary<string, object>();

            // Every response carries the server's own offset, taken from the current local time,
            // under "timezoneOffset" (singular), apart from the per-record "timezoneOffsets".
            DateTime serverTime = DateTime.Now;
            double timeZoneOffset = DateExtensions.CalculateOffsetWithDaylightSavings(serverTime);
            Metadata.Add("timezoneOffset", timeZoneOffset);
        }

        public WrappedListViewResponse(object data, ListViewModel list)
            : this(data)
        {
            this._model = list;
        }

        #region Public Properties
        public Object Records { get; set; }
        public int TotalRecordsCount { get; set; }
        public Dictionary<string, object> Metadata { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Overwrites an existing key instead of throwing as Dictionary.Add would, so it can also
        /// replace the "timezoneOffset" value set in the constructor.
        /// </summary>
        public void AddMetadata(string key, object value)
        {
            if (this.Metadata.ContainsKey(key))
            {
                this.Metadata[key] = value;
                return;
            }

            this.Metadata.Add(key, value);
        }
        #endregion

        #region Internal Methods
        internal void ProcessMetadata()
        {
            Dictionary<string, Dictionary<string, int>> timezoneOffsets = null;

            // Returns when already processed or when there is no model; the check below also
            // returns for anything but a non-empty List<object>, and it leaves _processed false so
            // that a later call can still try.
            if (this._processed || this._model == null)
                return;

            // Any other data types except List<object>, leave that out.
            if (this.Records is List<object> && ((List<object>)this.Records).Count > 0)
                this._processed = true;
            else
                return;

            // Scans the bindings first: without at least one "date" custom binding, nothing is
            // added to Metadata, not even an empty "timezoneOffsets".
            bool hasValidFields = false;
            foreach(var item in this._model.Bindings.CustomBindings)
            {
                if (item.DataType == "date")
                {
                    hasValidFields = true;
                    break;
                }
            }

            if (hasValidFields)
            {

                object fieldValue;
                DateTime fieldDateTimeValue;
                System.Reflection.PropertyInfo property;


                int timezoneOffsetValue;
                // Gets the Primary Key value
                // if null gets the index from index
                // if dictionary gets the primary key from the dictionary.
                List<object> records = (List<object>)this.Records;
                Type underlyingType = null;
                bool? isPOCORecords = null;
                int i = 0;

                foreach (var record in records)
                {
                    // The first record alone decides the shape. A Dictionary<string, object> means
                    // keyed lookups for all records; anything else means reflection on the first
                    // record's type for all records.
                    if(!isPOCORecords.HasValue)
                    {
                        if(record is Dictionary<string, object>)
                        {
                            isPOCORecords = false;
                        }
                        else
                        {
                            isPOCORecords = true;
                        }
                    }
                        

                    // Registered in Metadata before it is filled; the entries added below go into
                    // this same dictionary object.
                    if (timezoneOffsets == null)
                    {
                        timezoneOffsets = new Dictionary<string, Dictionary<string, int>>();

                        this.Metadata.Add("timezoneOffsets", timezoneOffsets);
                    }

                    // get the underlyngType once
                    if(underlyingType == null && isPOCORecords == true)
                    {
                        underlyingType = record.GetType();
                    }

                    foreach (ListViewCustomBinding customBind in this._model.Bindings.CustomBindings)
                    {
                        if (customBind.DataType == "date")
                        {
                            object primaryKeyValue = null;

                            // Precondition: when a PrimaryKey is bound, every record must expose
                            // it, as a property or as a dictionary key. Without one, the running
                            // index i is used, so the third record is keyed "2".
                            if (this._model.Bindings.PrimaryKey != null)
                            {
                                if (isPOCORecords == true)
                                {
                                    property = underlyingType.GetProperty(this._model.Bindings.PrimaryKey);
                                    primaryKeyValue = property.GetValue(record, null);
                                } 
                                else
                                {
                                    primaryKeyValue = ((Dictionary<string, object>)record)[this._model.Bindings.PrimaryKey];
                                }
                            }
                            else
                            {
                                primaryKeyValue = i;
                            }

                            // Gets the actual field DateTime value
                            // Always the actual date field should be passed - whether it is null or not.
                            object dateFieldValue = null;
                            // A dictionary record that lacks the field gets null from TryGetValue
                            // and so an offset of 0, the same as a null date value.
                            if (isPOCORecords == true)
                            {
                                property = underlyingType.GetProperty(customBind.FieldName);
                                dateFieldValue = property.GetValue(record, null);
                            }
                            else
                            {
                                ((Dictionary<string, object>)record).TryGetValue(customBind.FieldName, out dateFieldValue);
                            }

                            if(dateFieldValue == null)
                            {
                                timezoneOffsetValue = 0;
                            }
                            else
                            {
                                // Non-null date values must be boxed DateTime; a nullable DateTime
                                // boxes the same way. The int cast truncates the helper's double
                                // result toward zero, so 5.5 becomes 5.
                                fieldDateTimeValue = (DateTime)dateFieldValue;
                                // Calculates the offset with dayligh savings.
                                timezoneOffsetValue = (int)fieldDateTimeValue.CalculateOffsetWithDaylightSavings();
                            }


                            // Fills in the timezoneOffsets key-value pairs defined metadata- 'timezoneOffsets'.
                            if (!timezoneOffsets.ContainsKey(primaryKeyValue.ToString()))
                            {
                                timezoneOffsets.Add(primaryKeyValue.ToString(), new Dictionary<string, int>());
                            }

                            // Keys are the ToString() of the primary key, so the keys 1 and "1"
                            // collide, and on a repeated key and field the first offset stays. For
                            // ID 7 with date fields Born and Hired the result is
                            // timezoneOffsets["7"] = { Born: x, Hired: y }.
                            if (!timezoneOffsets[primaryKeyValue.ToString()].ContainsKey(customBind.FieldName))
                            {
                                timezoneOffsets[primaryKeyValue.ToString()].Add(customBind.FieldName, timezoneOffsetValue);
                            }
                        }
                    }
                    // Advanced for every record, so index keys match list positions.
                    i++;
                }
                }
            }
        #endregion
        }
}
