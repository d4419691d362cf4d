/*
 * Map model whose settings live in a keyed store, plus a data source that DataBind prepares and
 * the JSON output embeds. DataBind chooses what goes into the private _dataSource: either a view
 * transformed with the member paths the series name, or the raw DataSource. It then binds each
 * series. When the model is turned into JSON, the override first serializes _dataSource into the
 * store, so the data reaches the output only if DataBind ran first with a DataSource set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    public class MapModel : SeriesViewerModel
    {
        public MapModel()
        {
        }

        /// <summary>
        /// DefaultValue only marks the default for tools and sets nothing; the auto-property starts
        /// as false anyway. Unlike most settings here, it is not kept in the store.
        /// </summary>
        [DefaultValue(false)]
        public bool LocalSchemaTransform { get; set; }

        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        /// <summary>
        /// Holds what DataBind chose to send; the public DataSource stays in the store separately
        /// until serialization overwrites that entry.
        /// </summary>
        private Object _dataSource;
        public Object DataSource
        {
            get { return GetValue<Object>("dataSource"); }
            set { SetValue<Object>("dataSource", value); }
        }

        public string DataSourceUrl
        {
            get { return GetString("dataSourceUrl"); }
            set { SetString("dataSourceUrl", value); }
        }

        public string DataSourceType
        {
            get { return GetString("dataSourceType"); }
            set { SetString("dataSourceType", value); }
        }

        public string ResponseDataKey
        {
            get { return GetString("responseDataKey"); }
            set { SetString("responseDataKey", value); }
        }

        public string ResponseDataType
        {
            get { return GetString("responseDataType"); }
            set { SetString("responseDataType", value); }
        }

        public List<SeriesModel> Series
        {
            get { return GetIEnumerable<List<SeriesModel>>("series"); }
            set { SetIEnumerable<List<SeriesModel>>("series", value); }
        }

    	public PointModel CrosshairPoint
        {
			get { return GetValue<PointModel>("crosshairPoint"); }
			set { SetValue<PointModel>("crosshairPoint", value); }
        }


        public BackgroundContentModel BackgroundContent
        {
            get { return GetValue<BackgroundContentModel>("backgroundContent"); }
            set { SetValue<BackgroundContentModel>("backgroundContent", value); }
        }

        public string OverviewPlusDetailPaneBackgroundImageUri
        {
			get { return GetString("overviewPlusDetailPaneBackgroundImageUri"); }
			set { SetString("overviewPlusDetailPaneBackgroundImageUri", value); }
        }

        /// <summary>
        /// A plain property, not a store entry, so it is not part of the store's JSON through this
        /// model.
        /// </summary>
        public IDictionary<String, Object> HtmlAttributes { get; set; }

        public string Theme
        {
            get { return GetString("theme"); }
            set { SetString("theme", value); }
        }

        public void DataBind()
        {
			// With no DataSource, _dataSource keeps its earlier value and only the series are
			// bound.
			if (DataSource != null)
            {
                if (LocalSchemaTransform)
                {
                    // An existing DataView is reused, so GetData after DataBind does not transform
                    // again. DataSource must be enumerable here, or the cast throws.
                    if (DataView == null)
                    {
                        // Any enumerable DataSource, such as a plain list, is transformed.
                        DataView = TransformData(GetDataMemberPaths(), (System.Collections.IEnumerable)DataSource);
                    }

                    // Now we set the datasource property correctly
					_dataSource = DataView.Data;
                }
                else
                {
                	// Without the transform, the raw DataSource object is serialized as it is.
                	_dataSource = DataSource;
				}
            }

			// Series may never have been set, in which case the store returns null.
			if (Series != null && Series.Count > 0)
			{
				foreach (var series in Series)
				{
                    // Each series binds itself, in the order the series were added.
                    series.DataBind();
                }
            }
        }

        private void SerializeDataSources()
        {
			// Nothing is written if DataBind never ran or found no DataSource.
			if (_dataSource != null)
            {
				// The limits are raised so large data serializes: up to Int32.MaxValue characters
				// and 100 levels of nesting. Deeper object graphs make JavaScriptSerializer throw.
				var serializer = new JavaScriptSerializer()
				                     {
										MaxJsonLength = Int32.MaxValue,
										RecursionLimit = 100
									 };
				// Written under the same "dataSource" key that the DataSource property uses.
				SetJSLiteral("dataSource",  serializer.Serialize(_dataSource));
			}
        }

        /// <summary>
        /// Serializes the data just before the base builds JSON from the store, so the output
        /// carries the data from the most recent DataBind.
        /// </summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            SerializeDataSources();
            return base.JsonFromModelStore(store);
        }

		/// <summary>
		/// Filled by DataBind when LocalSchemaTransform is on, or set by the caller beforehand, in
		/// which case DataBind uses it as is.
		/// </summary>
		public LargeJsonResult DataView { get; set; }

        /// <summary>
        /// Binds first, then returns DataView. The result is null unless a transform produced a
        /// view or one was set before.
        /// </summary>
        public JsonResult GetData()
        {
            DataBind();
            return DataView;
        }

        /// <summary>
        /// Collects the value of every public property whose name contains "MemberPath", on every
        /// series. For example, a series with ValueMemberPath "Depth" adds "Depth". Null or empty
        /// values are skipped, and duplicates are kept.
        /// </summary>
        private List<string> GetDataMemberPaths()
        {
			var members = new List<string>();

			// Series is not null-checked here, so using the transform with no series set throws.
			foreach (var series in this.Series)
			{
				// GetProperties works on the runtime type, so subclass properties such as
				// GeographicContourLineSeriesModel.ValueMemberPath are found. Contains is
				// case-sensitive.
				var propList = series.GetType().GetProperties()
									.Where(p => p.Name.Contains("MemberPath")).ToList();
				foreach (var prop in propList)
				{
					string stringValue = null;

					var value = prop.GetValue(series, null);
					if (value != null)
					{
						// ToString lets path values that are not strings count too.
						stringValue = value.ToString();
					}

					if (!String.IsNullOrEmpty(stringValue))
					{
						members.Add(stringValue);
					}
				}
			}
			return members;
		}
	}
}
