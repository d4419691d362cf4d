/*
 * Reads a BigQuery query-results JSON response as a stream of push-parser events and feeds its
 * rows to an IDataLoader without building a document tree. It tracks the nesting depth and a state
 * that moves from reading the schema, to reading rows, to finished. Column names and types from
 * schema.fields are collected first, and the loader is prepared when that array closes. Each row's
 * f array is then written cell by cell into the prepared row, which is appended when the array
 * closes. Job id, location, total rows and page token are captured for the caller, and once
 * stopProcessing is set, later value and container events do nothing.
 */
using System;
using System.Collections.Generic;
using Infragistics;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Engine;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    class BigQueryResponseJsonEventHandler : JsonPushEventHandler
    {
        /// <summary>
        /// States only advance in this order, and row values are accepted only in the middle one,
        /// after the loader has been prepared.
        /// </summary>
        private static readonly int STATE_EXPECTING_SCHEMA = 0;
        private static readonly int STATE_EXPECTING_ROWS = 1;
        private static readonly int STATE_ROWS_FINISHED = 2;

        private static readonly ILogger logger = LoggerFactory.Instance.GetLogger("BigQueryResponseJsonEventHandler");

        private readonly IDataLoader loader;
        private readonly IDataLayerContext context;
        private readonly DataLayerErrorBlock errorHandler;
        /// <summary>
        /// tableColumnsSchema and bigQueryColumnTypes grow together, one entry per schema field, so
        /// a column's raw BigQuery type sits at the same index. A missing type is stored as a
        /// wrapped null to keep the indexes aligned.
        /// </summary>
        private List<TableSchemaColumn> tableColumnsSchema = new List<TableSchemaColumn>();
        private CPList bigQueryColumnTypes = new CPList();
        private TableSchemaColumn currentColumn;
        private string currentBigQueryColumnType;
        private int state = STATE_EXPECTING_SCHEMA;
        /// <summary>
        /// depth is -1 outside any container and 0 inside the top-level object. validatedDepth is
        /// the deepest level whose path has been recognized. For example, with jobReference at
        /// depth 1 left unrecognized, an object nested in it at depth 2 sees validatedDepth 0 &lt;
        /// 1 and is skipped.
        /// </summary>
        private int depth = -1;
        private int validatedDepth = -1;
        private string lastKey;
        /// <summary>
        /// Makes sure the too-many-values error is logged once per response rather than once per
        /// extra cell.
        /// </summary>
        private bool logLengthCheck = true;
        private IDataRow loaderRow;
        /// <summary>
        /// Index of the next column to fill in loaderRow. It is reset to 0 after each row is
        /// appended.
        /// </summary>
        private int nextFieldIndex;
        private Boolean stopProcessing = false;
        /// <summary>
        /// True once the schema has been read and the loader has returned a row to fill.
        /// </summary>
        public bool LoaderPrepared
        {
            get
            {
                return loaderRow != null;
            }
        }
        public BigQueryResponseJsonEventHandler(IDataLoader loader, IDataLayerContext context, DataLayerErrorBlock errorHandler)
        {
            this.loader = loader;
            this.context = context;
            this.errorHandler = errorHandler;
        }

        public string JobId
        {
            get;
            private set;
        }

        public string JobLocation
        {
            get;
            private set;
        }

        public string TotalRows
        {
            get;
            private set;
        }

        public string PageToken
        {
            get;
            private set;
        }

        public void DidStartDocument()
        {
        }
        public void DidEndDocument()
        {
            // Pushes out rows the loader has buffered. This runs even after stopProcessing has
            // been set.
            loader.Flush();
        }
        public void DidStartDictionary()
        {
            if (stopProcessing)
            {
                return;
            }
            ++depth;
            // The parent container was not recognized, so validatedDepth is left alone and this
            // whole subtree is ignored.
            if (validatedDepth < depth - 1)
            {
                return;
            }
            // An object given as a cell's v (depth 5) is not decoded. A null is stored so later
            // cells keep their column index, and CanIgnore then accepts the object's contents.
            if (Validate(5, STATE_EXPECTING_ROWS, "v"))
            {
                loaderRow.SetNullValue(nextFieldIndex++);
            }
            // top-level object
            if (depth == 0 ||
                Validate(1, STATE_EXPECTING_SCHEMA, "schema") ||
                // top level dictionary inside rows array
                Validate(2, STATE_EXPECTING_ROWS) ||
                // The v inside row "f"
                Validate(4, STATE_EXPECTING_ROWS) ||
                CanIgnore())
            {
                // Recognized positions are the top-level object, schema, each row object, each
                // cell object under f, and anything deeper than the levels that are interpreted.
                ++validatedDepth;
            }
            else if (Validate(3, STATE_EXPECTING_SCHEMA))
            {
                // An object directly inside schema.fields (depth 3) describes one column. Its name
                // and type arrive later through DidAddString.
                ++validatedDepth;
                currentColumn = new TableSchemaColumn();
                currentBigQueryColumnType = null;
                tableColumnsSchema.Add(currentColumn);
            }
        }
        public void DidEndDictionary()
        {
            if (stopProcessing)
            {
                return;
            }
            --depth;
            if (validatedDepth < depth)
            {
                return;
            }
            // Closing a recognized container drops validatedDepth back to the parent's level, so
            // its siblings are checked afresh.
            validatedDepth = depth;
            // Depth 2 in the schema state is reached when a column object inside schema.fields
            // closes.
            if (Validate(2, STATE_EXPECTING_SCHEMA))
            {
                // schema field dictionary
                if (currentColumn.Name == null)
                {
                    // A column without a name stops the whole parse, and the error is reported
                    // once.
                    stopProcessing = true;
                    errorHandler(new ReportPlusError("Bad schema for column"));
                    return;
                }
                else if (currentBigQueryColumnType == null)
                {
                    bigQueryColumnTypes.Add(NativeDataLayerUtility.WrapNull(null));
                }
                else
                {
                    bigQueryColumnTypes.Add(currentBigQueryColumnType);
                }
            }
        }
        public void DidStartArray()
        {
            if (stopProcessing)
            {
                return;
            }
            ++depth;
            if (validatedDepth < depth - 1)
            {
                return;
            }
            // Same null placeholder as in DidStartDictionary, here for an array given as a cell's
            // v.
            if (Validate(5, STATE_EXPECTING_ROWS, "v"))
            {
                loaderRow.SetNullValue(nextFieldIndex++);
            }
            // Recognized arrays are schema.fields, the top-level rows and each row's f. Deeper
            // arrays are accepted only through CanIgnore.
            if (Validate(2, STATE_EXPECTING_SCHEMA, "fields") ||
                Validate(1, STATE_EXPECTING_ROWS, "rows") ||
                Validate(3, STATE_EXPECTING_ROWS, "f") ||
                CanIgnore())
            {
                ++validatedDepth;
            }
        }
        public void DidEndArray()
        {
            if (stopProcessing)
            {
                return;
            }
            --depth;
            if (validatedDepth < depth)
            {
                return;
            }
            validatedDepth = depth;
            // Closing schema.fields (back at depth 1) ends schema reading. The loader is prepared
            // with the collected columns, and row values are accepted from then on.
            if (Validate(1, STATE_EXPECTING_SCHEMA))
            {
                PrepareLoader();
                state = STATE_EXPECTING_ROWS;
            }
            else if (Validate(2, STATE_EXPECTING_ROWS))
            {
                // Closing a row's f array (back at depth 2) completes one row, so it is appended
                // and the column index is reset. If appending fails, the row is cleared, parsing
                // stops and the error is forwarded.
                nextFieldIndex = 0;
                loader.AppendRow((e) =>
                {
                    loaderRow.Clear();
                    stopProcessing = true;
                    errorHandler(e);
                });
            }
            else if (Validate(0, STATE_EXPECTING_ROWS))
            {
                // Closing rows itself (back at depth 0) ends row reading, and later events match
                // none of the rows-state checks.
                state = STATE_ROWS_FINISHED;
            }
        }
        public void DidMapKey(string key)
        {
            if (stopProcessing)
            {
                return;
            }
            // The key is kept until the next one arrives, so each value is matched against the key
            // that names it.
            lastKey = key;
        }
        public void DidAddBoolean(Boolean value)
        {
            if (stopProcessing)
            {
                return;
            }
            // Booleans are stored as 1 or 0.
            if (ValidateRowValue())
                loaderRow.SetNumericValue(nextFieldIndex++, value ? 1 : 0);
        }
        public void DidAddFloat(Double value)
        {
            if (stopProcessing)
            {
                return;
            }
            if (ValidateRowValue())
                loaderRow.SetNumericValue(nextFieldIndex++, value);
        }
        public void DidAddInteger(Int64 value)
        {
            if (stopProcessing)
            {
                return;
            }
            if (ValidateRowValue())
                loaderRow.SetNumericValue(nextFieldIndex++, value);
        }
        public void DidAddNull()
        {
            if (stopProcessing)
            {
                return;
            }
            if (ValidateRowValue())
                loaderRow.SetNullValue(nextFieldIndex++);
        }
        public void DidAddString(string value)
        {
            if (stopProcessing)
            {
                return;
            }
            if (ValidateRowValue())
            {
                // Values past the schema's column count are dropped without advancing the index,
                // and only the first one is logged.
                if (nextFieldIndex >= tableColumnsSchema.Count)
                {
                    if (logLengthCheck)
                    {
                        logger.Error("Received more field values than expected given the schema");
                        logLengthCheck = false;
                    }
                }
                else
                {
                    TableSchemaColumn col = tableColumnsSchema[nextFieldIndex];
                    // Cell values arrive as strings, and the column's dashboard type together with
                    // its raw BigQuery type decides how each one is converted.
                    String bigQueryType = (String)NativeDataLayerUtility.UnwrapNull(bigQueryColumnTypes[nextFieldIndex]);
                    var type = col.Type;

                    if (type == DashboardDataType.Number)
                    {
                        Double convert;
                        if ("BOOL" == bigQueryType || "BOOLEAN" == bigQueryType)
                        {
                            // ColumnType types BOOL columns as Number, so "true" in any casing
                            // becomes 1 and anything else becomes 0.
                            convert = value.ToLowerInvariant().Equals("true") ? 1 : 0;
                        }
                        else
                        {
                            convert = NativeStringUtility.ParseCultureInvariantNumber(value);
                        }
                        loaderRow.SetNumericValue(nextFieldIndex++, convert);
                        return;
                    }
                    else if (type == DashboardDataType.Date || type == DashboardDataType.Time || type == DashboardDataType.DateTime)
                    {
                        DateTime? convert;
                        if ("TIMESTAMP" == bigQueryType)
                        {
                            // TIMESTAMP values are read as seconds, scaled to milliseconds and
                            // truncated, so "1700000000.5" gives 1700000000500. Other date and
                            // time types are parsed as ISO 8601, and an unparseable result is
                            // stored as null.
                            convert = NativeDateTimeParser.ParseUnixTimestamp((long)(NativeStringUtility.ParseCultureInvariantNumber(value) * 1000));
                        }
                        else
                        {
                            convert = ISO8601DateParser.TryParse(value);
                        }
                        if (NativeNullableUtility.IsNullDateTime(convert))
                        {
                            loaderRow.SetNullValue(nextFieldIndex++);
                            return;
                        }
                        else
                        {
                            loaderRow.SetDateValue(nextFieldIndex++, NativeNullableUtility.UnwrapDateTime(convert));
                            return;
                        }
                    }
                    loaderRow.SetStringValue(nextFieldIndex++, value);
                }
            }
            else if (validatedDepth >= depth && Validate(3, STATE_EXPECTING_SCHEMA))
            {
                // Strings at depth 3 in the schema state are properties of the current column.
                // name sets both Name and Label, type sets the dashboard type and keeps the raw
                // type, and other keys are ignored.
                if ("name" == lastKey)
                {
                    // we won't be showing caption
                    currentColumn.Label = currentColumn.Name = value;
                }
                else if ("type" == lastKey)
                {
                    currentColumn.Type = ColumnType(value);
                    currentBigQueryColumnType = value;
                }
            }
            else if (null != lastKey && Validate(1, STATE_EXPECTING_ROWS))
            {
                // At depth 1 in the rows state, only jobId and location are kept. This check does
                // not require a recognized parent, so it sees values inside objects whose
                // containers were skipped.
                if (lastKey == "jobId")
                {
                    JobId = value;
                }
                else if (lastKey == "location")
                {
                    JobLocation = value;
                }
            }
            else if (null != lastKey && Validate(0, STATE_EXPECTING_ROWS))
            {
                // Top-level strings seen after the schema and before rows closes. totalRows and
                // pageToken are kept as raw strings for the caller.
                if (lastKey == "totalRows")
                {
                    TotalRows = value;
                }
                else if (lastKey == "pageToken")
                {
                    PageToken = value;
                }
            }
        }
        private Boolean ValidateRowValue()
        {
            // A row value counts only at depth 4, directly inside a recognized cell object, under
            // the key v.
            return validatedDepth >= depth && Validate(4, STATE_EXPECTING_ROWS, "v");
        }
        private bool Validate(int depth, int state, string key)
        {
            return this.depth == depth && this.state == state && this.lastKey == key;
        }

        private bool Validate(int depth, int state)
        {
            return this.depth == depth && this.state == state;
        }

        private void PrepareLoader()
        {
            // A null row means the loader could not be prepared, so processing stops and no later
            // event writes to it.
            loaderRow = loader.Prepare(tableColumnsSchema, context, errorHandler);
            if (loaderRow == null)
            {
                // we got an error
                stopProcessing = true;
                return;
            }
        }

        private bool CanIgnore()
        {
            // Containers deeper than a column object in the schema, or deeper than a cell object
            // in rows, are accepted without being interpreted. This keeps the depth bookkeeping
            // going through them, and nothing inside them is handled apart from the depth-5 v
            // placeholder.
            return depth > 3 && state == STATE_EXPECTING_SCHEMA || depth > 4 && state == STATE_EXPECTING_ROWS;
        }

        /// <summary>
        /// Maps BigQuery type names to dashboard types. Booleans become Number to match the 1 or 0
        /// stored for them, and any unlisted name falls back to Text after an info log.
        /// </summary>
        private static DashboardDataType ColumnType(string bigQueryType)
        {
            if ("STRING" == bigQueryType)
            {
                return DashboardDataType.Text;
            }
            else if ("INTEGER" == bigQueryType || "INT64" == bigQueryType)
            {
                return DashboardDataType.Number;
            }
            else if ("FLOAT" == bigQueryType || "FLOAT64" == bigQueryType)
            {
                return DashboardDataType.Number;
            }
            else if ("NUMERIC" == bigQueryType)
            {
                return DashboardDataType.Number;
            }
            else if ("BIGNUMERIC" == bigQueryType)
            {
                return DashboardDataType.Number;
            }
            else if ("DATETIME" == bigQueryType)
            {
                return DashboardDataType.DateTime;
            }
            else if ("DATE" == bigQueryType)
            {
                return DashboardDataType.Date;
            }
            else if ("TIME" == bigQueryType)
            {
                return DashboardDataType.Time;
            }
            else if ("TIMESTAMP" == bigQueryType)
            {
                return DashboardDataType.DateTime;
            }
            else if ("BOOL" == bigQueryType || "BOOLEAN" == bigQueryType)
            {
                return DashboardDataType.Number;
            }
            logger.Info("Found unsupported data type: {}. Falling back to string", bigQueryType);
            // Fallback
            return DashboardDataType.Text;
        }

        public void StopProcessing()
        {
            // Lets the caller end parsing. Later value and container events return at once, while
            // DidEndDocument still flushes.
            stopProcessing = true;
        }
    }
}
