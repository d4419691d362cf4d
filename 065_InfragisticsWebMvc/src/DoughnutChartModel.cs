using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model for DoughnutChart.
    /// </summary>
    public class DoughnutChartModel : ModelWidgetBase
    {
        /// <summary>
        /// Specifies whether user will be able to select a slice.
        /// </summary>
        public bool? AllowSliceSelection {
            // Nullable so that an unset value can be told apart from false; the key string is the
            // option name the widget receives.
            get { return GetBool("allowSliceSelection"); }
            set { SetBool("allowSliceSelection", value); }
        }
        /// <summary>
        /// Specifies whether user will be able to explode a slice by dragging it.
        /// </summary>
        public bool? AllowSliceExplosion {
            get { return GetBool("allowSliceExplosion"); }
            set { SetBool("allowSliceExplosion", value); }
        }
        /// <summary>
        /// Gets/sets the inner extent of the doughnut.
        /// </summary>
        public Double? InnerExtent {
            // Kept as a double with no range check here, so any value passed through the builder
            // is stored unchanged.
            get { return GetDouble("innerExtent"); }
            set { SetDouble("innerExtent", value); }
        }
        /// <summary>
        /// Gets/sets the id of the widget
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// Value indicating Width of Doughnut Chart
        /// </summary>
        public String Width
        {
            get
            {
                // Width and Height are strings, so units such as "300px" or "50%" pass through as
                // written.
                return GetString("width");
            }
            set
            {
                SetString("width", value);
            }
        }
        /// <summary>
        /// Value indicating Height of Doughnut Chart
        /// </summary>
        public String Height
        {
            get
            {
                return GetString("height");
            }
            set
            {
                SetString("height", value);
            }
        }
        /// <summary>
        /// Provides access to the RingSeries model object.
        /// </summary>
        public List<RingSeriesBaseModel> Series
        {
            // The ring list is kept under the "series" key, so the order of this list is the order
            // in which the rings are written out.
            get { return GetIEnumerable<List<RingSeriesBaseModel>>("series"); } 
            set{ SetIEnumerable<List<RingSeriesBaseModel>>("series", value);}
        }

        /// <summary>
        /// HTML attributes to be applied to the doughnut
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get;set; }

        
        
        /// <summary>
        /// Initializes all of the Series' underlying data.
        /// </summary>
        public void DataBind() {
            // Binds each ring's own data in list order; if Series was never set this loop runs on
            // whatever the getter returns for a missing key.
            foreach (RingSeriesBaseModel item in this.Series)
            {
                item.DataBind();
            }
        }
    }

  
}
