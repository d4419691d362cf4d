using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a packed data object sent to the client when the grid makes a request.
	/// </summary>
	[Serializable]
	public class WrappedGridResponse
	{
		private IGridModel _model;
		private bool _processed;

		/// <summary>
		/// Initializes a new instance of the <see cref="WrappedGridResponse"/> class. 
		/// </summary>
		/// <param name="data">Represents the data that is sent to client. It is the result of the controller action.</param>
		/// <param name="model">Represents the grid model that is sent to client.</param>
		public WrappedGridResponse(object data, IGridModel model)
		{			
			this.Records = data;
			this.Metadata = new Dictionary<string, object>();
			// This is the server's offset for the current moment, not per record. Per-record
			// offsets for date and time columns are added later by ProcessMetadata under
			// "timezoneOffsets".
			double converted = DateExtensions.CalculateOffsetWithDaylightSavings(DateTime.Now);
			this.Metadata.Add("timezoneOffset", converted);
			_model = model;
		}

		/// <summary>
		/// Gets or sets the whole data (as <see cref="IList"/>) that the grid receives as a response.
		/// </summary>
		public object Records { get; set; }

		/// <summary>
		/// Gets or sets the total number of the records in the given data source. This number could be bigger than the records in the <see cref="Records"/>
		/// property since the WrappedGridResponse could be paginate while the grid is loading the data.
		/// </summary>
		public int TotalRecordsCount { get; set; }

		/// <summary>
		/// Gets or sets a <see cref="Dictionary"/> that holds different key/value pairs that could potentially affect the grid rendering.
		/// </summary>
		public Dictionary<string, object> Metadata { get; set; }

		/// <summary>
		/// Represents a public method that could be used to add new metadata key/value pairs to <see cref="Metadata"/>.
		/// </summary>
		/// <param name="key">The new key in the <see cref="Metadata"/> Dictionary you want to add.</param>
		/// <param name="value">The value for the newly added key.</param>
		public void AddMetadata(string key, object value)
		{
			// An existing key is overwritten, so passing "timezoneOffset" replaces the value the
			// constructor set.
			if (this.Metadata.ContainsKey(key))
			{
				this.Metadata[key] = value;
			}
			else
			{
				this.Metadata.Add(key, value);
			}
		}

		/// <summary>
		/// Stores each date or time column's offset per row, keyed first by primary key text (or by
		/// row index when the model has no primary key) and then by column key.
		/// </summary>
		internal void ProcessOffsets(List<object> records, string metadataOffsetKey = "timezoneOffsets")
		{
			Dictionary<string, Dictionary<string, int>> timezoneOffsets = null;
			Type recordType = null;
			bool? isDictionaryResult = null;
			bool unboundValuesExist = Metadata.ContainsKey("unboundValues");

			if (Metadata.ContainsKey(metadataOffsetKey))
			{
				timezoneOffsets = (Dictionary<string, Dictionary<string, int>>)Metadata[metadataOffsetKey];
			}
			int index = 0;
			
			PropertyInfo childDataKeyInfo = this._model.GetType().GetProperty("ChildDataKey");
			foreach (var item in records) 
			{
				if (!isDictionaryResult.HasValue)
				{
					// Only the first record is inspected. A Dictionary<string, object> sets
					// isDictionaryResult to false and is read by key; anything else sets it to
					// true and is read by reflection on its runtime type. Every later record is
					// read the same way.
					if (item is Dictionary<string, object>)
					{
						isDictionaryResult = false;
					}
					else
					{
						isDictionaryResult = true;
					}
				}

				//create
				if (timezoneOffsets == null)
				{
					// Created while handling the first record, so an empty list adds no entry to
					// Metadata.
					timezoneOffsets = new Dictionary<string, Dictionary<string, int>>();
					this.Metadata.Add(metadataOffsetKey, timezoneOffsets);
				}

				if (recordType == null)
				{
					if (isDictionaryResult.Value) {
						recordType = item.GetType();
					}
				}

				foreach (GridColumn column in this._model.Columns)
				{
					if (column.DataType == "date" || column.DataType == "time")
					{
						// Columns that have a DateDisplayType get no offset entry.
						if (column.DateDisplayType == null)
						{
							object primaryKey = null;
							if (this._model.PrimaryKey != null)
							{
								//set the primary key
								if (isDictionaryResult.Value)
								{
									PropertyInfo pri = recordType.GetProperty(this._model.PrimaryKey);
									if (pri == null && column.IsUnbound)
									{
										continue;
									}
									primaryKey = pri.GetValue(item, null);
								}
								else
								{
									primaryKey = ((Dictionary<string, object>)item)[this._model.PrimaryKey];
								}
							}
							else
							{
								// Without a primary key, the row's position in this list is the
								// key. Each child list starts again at zero.
								primaryKey = index;
							}

							int colOffset;
							object value = null;
							if (isDictionaryResult.Value)
							{
								PropertyInfo pi = recordType.GetProperty(column.Key);
								if (pi == null && column.IsUnbound)
								{
									if (unboundValuesExist)
									{
										object unboundValues = Metadata["unboundValues"];

										Dictionary<string, object> unboundLevel;
										if (unboundValues is Dictionary<string, Dictionary<string, object>>)
										{
											if (((Dictionary<string, Dictionary<string, object>>)unboundValues).TryGetValue(column.Key, out unboundLevel))
											{
												if (!unboundLevel.TryGetValue(primaryKey.ToString(), out value))
												{
													value = null;
												}
											}
										}
										else
										{
											List<object> unboundColumn;
											if (unboundValues is Dictionary<string, List<object>>)
											{
												if (((Dictionary<string, List<object>>)unboundValues).TryGetValue(column.Key, out unboundColumn))
												{
													// List-form unbound values are matched by row
													// position. A shorter list leaves the value null,
													// which gives an offset of 0.
													if (unboundColumn.Count > index)
													{
														value = unboundColumn[index];
													}
												}
											}
										}
									}
									else
									{
										value = null;
									}
								}
								else
								{
									value = pi.GetValue(item, null);
								}
							}
							else
							{
								((Dictionary<string, object>)item).TryGetValue(column.Key, out value);
							}
							// Null, DBNull and values of any other type all give an offset of 0,
							// and the entry is still written.
							if (value == null || value == System.DBNull.Value)
							{
								colOffset = 0;
							}
							else if (value is DateTime)
							{
								// The cast drops the fractional part of the offset.
								colOffset = (int)DateExtensions.CalculateOffsetWithDaylightSavings((DateTime)value);
							}
							else if (value is DateTimeOffset)
							{
								colOffset = (int)DateExtensions.CalculateOffsetWithDaylightSavings((DateTimeOffset)value);
							}
							else
							{
								//No value, ignore this do nothing
								colOffset = 0;
							}

							if (primaryKey != null)
							{
								if (!timezoneOffsets.ContainsKey(primaryKey.ToString()))
								{
									timezoneOffsets.Add(primaryKey.ToString(), new Dictionary<string, int>());
								}
								// The first offset stored for a key and column is kept. Child rows
								// write into the same dictionary, so a repeated key does not
								// overwrite it.
								if (!timezoneOffsets[primaryKey.ToString()].ContainsKey(column.Key))
								{
									timezoneOffsets[primaryKey.ToString()].Add(column.Key, colOffset);
								}
							}
						}

					}
				}
				//grab child rows and deal with those
				if (childDataKeyInfo != null)
				{
					// Read by reflection, so models without a ChildDataKey property never descend
					// into child rows.
					string childDataKey = (string)childDataKeyInfo.GetValue(this._model, null);
					if(childDataKey != null)
					{
						List<object> childRows = null;
						object childDataObject;
						if (isDictionaryResult.Value)
						{
							childDataObject = recordType.GetProperty(childDataKey).GetValue(item, null);
						}
						else
						{
							((Dictionary<string, object>)item).TryGetValue(childDataKey, out childDataObject);
						}
						// Child rows are followed only when the value is an IEnumerable<object>.
						// By covariance, a list of a reference type qualifies; a list of a value
						// type does not.
						if (childDataObject is IEnumerable<object>)
						{
							childRows = ((IEnumerable<object>)childDataObject).ToList<object>();
							if (childRows != null && childRows.Count > 0)
							{
								// Children are always recorded under "timezoneOffsets", whatever
								// key this call was given.
								this.ProcessOffsets(childRows, "timezoneOffsets");
							}
						}
					}
				}
				index++;
			}
		}

		internal void ProcessMetadata()
		{
			if (this._processed)
			{
				return;
			}
			// Only a non-empty List<object> is processed; a List<T> of a more specific type is not
			// a List<object> and is skipped. The flag is set before processing, so later calls
			// return at once. Empty or other Records leave it unset, so a later call can still
			// run.
			if (this.Records is List<Object> && ((List<object>)this.Records).Count > 0)
			{
				this._processed = true;
			}
			else
			{
				return;
			}
			bool foundTimeColumn = false;
			foreach (GridColumn column in this._model.Columns)
			{
				if (column.DataType == "date" || column.DataType == "time")
				{
					foundTimeColumn = true;
					break;
				}
			}

			// With no date or time column, no "timezoneOffsets" entry is added.
			if (foundTimeColumn)
			{
				this.ProcessOffsets((List<Object>)Records);
			}
		}
	}
}
