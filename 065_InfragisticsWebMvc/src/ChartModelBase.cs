using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The base of the chart models that render one widget of their own (the category chart
    /// through DomainChartModel, the sparkline): the element id and attributes, the size, and the
    /// data source with its remote options. DataBind picks the data that is sent (the source as
    /// given, or with LocalSchemaTransform its rows cut down to the member paths the chart binds),
    /// and ToJson writes it into the dataSource option.
    /// </summary>
    public abstract class ChartModelBase : ModelWidgetBase
    {
        /// <summary>
        /// The data actually serialized; null until DataBind runs.
        /// </summary>
        private object _dataSource;

        /// <summary>
        /// The id of the element the chart is created on.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// HTML attributes of the chart's element.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// With true, DataBind sends only the data members the chart binds. Not an option of the
        /// client widget, so it is not stored.
        /// </summary>
        public bool? LocalSchemaTransform { get; set; }

        /// <summary>
        /// The transformed data of the local schema transform, cached by DataBind.
        /// </summary>
        public LargeJsonResult DataView { get; set; }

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
        /// The data of the chart. It reaches the dataSource option through DataBind.
        /// </summary>
        public object DataSource { get; set; }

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

        public int? MaxRecCount
        {
            get { return GetInt("maxRecCount"); }
            set { SetInt("maxRecCount", value); }
        }

        public string ResponseTotalRecCountKey
        {
            get { return GetString("responseTotalRecCountKey"); }
            set { SetString("responseTotalRecCountKey", value); }
        }

        public string TooltipTemplate
        {
            get { return GetString("tooltipTemplate"); }
            set { SetString("tooltipTemplate", value); }
        }

        /// <summary>
        /// The member paths the chart binds; the derived models add theirs.
        /// </summary>
        protected virtual List<string> GetDataMemberPaths()
        {
            return new List<string>();
        }

        /// <summary>
        /// Chooses the data that is sent: the source as given, or with LocalSchemaTransform the
        /// transformed view (which needs an IQueryable source).
        /// </summary>
        public void DataBind()
        {
            if (DataSource == null)
            {
                return;
            }
            if (LocalSchemaTransform == true)
            {
                if (DataView == null)
                {
                    DataView = TransformData(GetDataMemberPaths(), (IQueryable)DataSource);
                }
                _dataSource = DataView.Data;
            }
            else
            {
                _dataSource = DataSource;
            }
        }

        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            if (_dataSource != null)
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = Int32.MaxValue;
                serializer.RecursionLimit = 100;
                SetJSLiteral("dataSource", serializer.Serialize(_dataSource));
            }
            return base.JsonFromModelStore(store);
        }
    }
}
