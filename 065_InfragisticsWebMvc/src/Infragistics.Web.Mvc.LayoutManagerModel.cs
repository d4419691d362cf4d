using System.Collections.Generic;
using System.Collections;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is an encapsulation of the Layout Manager's configuration and its layout configuration items.
    /// </summary>
    public class LayoutManagerModel : ModelWidgetBase
    {        

        /// <summary>
        /// ID of the Widget.
        /// </summary>
        public string ID
        {
            // ID and HtmlAttributes are plain auto-properties, not entries in the keyed store like
            // the other options here. They are never read or written through GetString or
            // SetString.
            get;
            set;
        }

        /// <summary>
        /// Attributes of the Widget.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes
        {
            // Starts as null, so callers must assign a dictionary before adding attributes.
            get;
            set;
        }

        /// <summary>
        /// The layout mode.
        /// </summary>
        public string LayoutMode
        {
            get { return GetString("layoutMode"); }
            set { SetString("layoutMode", value); }
        }

        /// <summary>
        /// The number of item count.
        /// </summary>
        public int? ItemCount
        {
            get { return GetInt("itemCount"); }
            set { SetInt("itemCount", value); }
        }
              
        /// <summary>
        /// Border Layout model object
        /// </summary>
        public BorderLayoutModel BorderLayout
        {
            // BorderLayout and GridLayout are nested models stored under their own keys. Both can
            // be set on one instance, and this class does not choose between them by LayoutMode.
            get { return GetModel<BorderLayoutModel>("borderLayout"); }
            set { SetModel<BorderLayoutModel>("borderLayout", value); }
        }    

        /// <summary>
        /// The layout items.
        /// </summary>
        public List<LayoutConfigurationItem> Items
        {
            get { return GetIEnumerable<List<LayoutConfigurationItem>>("items"); }
            set { SetIEnumerable<List<LayoutConfigurationItem>>("items", value); }
        }

        /// <summary>
        /// Grid Layout model object
        /// </summary>
        public GridLayoutModel GridLayout
        {
            get { return GetModel<GridLayoutModel>("gridLayout"); }
            set { SetModel<GridLayoutModel>("gridLayout", value); }
        }
        
        /// <summary>
        /// The width of the widget.
        /// </summary>
        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }       

        /// <summary>
        /// The height of the widget.
        /// </summary>
        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }       
     
    }
}
