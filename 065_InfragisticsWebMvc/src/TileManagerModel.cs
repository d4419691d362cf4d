using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a model for igTileManager
    /// </summary>
    public class TileManagerModel : Infragistics.Web.Mvc.Framework.LocalizationBaseModel
    {
        /// <summary>
        ///  Creates a new instance of the <see cref="TileManagerModel">model</see>
        /// </summary>
        public TileManagerModel()
        {
        }

        /// <summary>
        /// Gets or sets a string value representing the desired element's 'id' attribute. If not set, an ID will be generated automatically.
        /// </summary>
        public string ID
        {
            // ID is a plain auto-property, not stored through SetString like the options below.
            // The renderer fills it in when it is null or empty.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an optional user-defined set of html attributes applied to the Tile Manager element.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes
        {
            // These attributes are merged only onto the div the renderer creates. They are not
            // applied when rendering into an existing element.
            get;
            set;
        }


        /// <summary>
        /// Gets or sets an int value for the width of the TileManager. Ussed to override the value set by LayoutMode.
        /// </summary>
        public int? Width
        {
            get
            {
                return GetInt("width");
            }
            set
            {
                SetInt("width", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value for the height of the TileManager. Ussed to override the value set by LayoutMode.
        /// </summary>
        public int? Height
        {
            get
            {
                return GetInt("height");
            }
            set
            {
                SetInt("height", value);
            }
        }


        /// <summary>
        /// Gets or sets an int value for the columnWidth of the TileManager.
        /// </summary>
        public int? ColumnWidth
        {
            get
            {
                // TileManagerWrapper has List<string> overloads that write under the same
                // "columnWidth" and "columnHeight" keys through AddOption. This int property and
                // those lists therefore set one and the same option.
                return GetInt("columnWidth");
            }
            set
            {
                SetInt("columnWidth", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value for the columnHeight of the TileManager.
        /// </summary>
        public int? ColumnHeight
        {
            get
            {
                return GetInt("columnHeight");
            }
            set
            {
                SetInt("columnHeight", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value for the number of columns of the TileManager.
        /// </summary>
        public int? Cols
        {
            get
            {
                return GetInt("cols");
            }
            set
            {
                SetInt("cols", value);
            }
        }


        /// <summary>
        /// Gets or sets an int value for the number of rows of the TileManager.
        /// </summary>
        public int? Rows
        {
            get
            {
                return GetInt("rows");
            }
            set
            {
                SetInt("rows", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value for the marginLeft of the TileManager.
        /// </summary>
        public int? MarginLeft
        {
            get
            {
                return GetInt("marginLeft");
            }
            set
            {
                SetInt("marginLeft", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value for the marginTop of the TileManager.
        /// </summary>
        public int? MarginTop
        {
            get
            {
                return GetInt("marginTop");
            }
            set
            {
                SetInt("marginTop", value);
            }
        }

        /// <summary>
        /// Gets or sets an bool value that defines rearrange effet in case total height or width of grid is exceeded.
        /// </summary>
        public bool? RearrangeItems
        {
            get
            {
                return GetBool("rearrangeItems");
            }
            set
            {
                SetBool("rearrangeItems", value);
            }
        }

        /// <summary>
        /// Gets or sets a list of <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem">LayoutConfigurationItems</see> used to define a grid in strict mode.
        /// </summary>
        public List<Infragistics.Web.Mvc.LayoutConfigurationItem> Items
        {
            get
            {
                // TileManagerWrapper.Items clears and refills the list returned here. Changes
                // stick only if the getter keeps returning the same stored list.
                return GetIEnumerable<List<LayoutConfigurationItem>>("items");
            }
            set
            {
                SetIEnumerable<List<LayoutConfigurationItem>>("items", value);
            }
        }

        /// <summary>
        /// Gets or sets an <see cref="System.Collections.IEnumerable"/> to be used as the datasource for the tile manager.
        /// </summary>
        /// <value>
        /// An <see cref="System.Collections.IEnumerable"/> to be used as the datasource for the tile manager.
        /// </value>
        public object DataSource
        {
            get
            {
                // DataSource is typed as object so any value can be assigned. DataBind enforces
                // the type and throws for anything else, including null.
                return GetValue<object>("dataSource");
            }
            set
            {
                SetValue<object>("dataSource", value);
            }
        }

        /// <summary>
        /// Gets or sets a string value to indicate the tile's state when the tile is minimized. Value MUST be 'normal'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Normal"/>), 'docked'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Docked"/>), 'filtered' (<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Filtered"/>), or 'maximized'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Maximized"/>)
        /// </summary>
        public string MinimizedState
        {
            get
            {
                // MinimizedState and MaximizedState are plain strings; a value outside
                // TileManager.TileStates is stored as given.
                return GetString("minimizedState");
            }
            set
            {
                SetString("minimizedState", value);
            }
        }

        /// <summary>
        /// Gets or sets a string value to indicate the tile's state when the tile is maximized. Value MUST be 'normal'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Normal"/>), 'docked'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Docked"/>), 'filtered' (<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Filtered"/>), or 'maximized'(<see cref="Infragistics.Web.Mvc.TileManager.TileStates.Maximized"/>)
        /// </summary>
        public string MaximizedState
        {
            get
            {
                return GetString("maximizedState");
            }
            set
            {
                SetString("maximizedState", value);
            }
        }

        /// <summary>
        /// Gets or sets an string value to inditate the tile that the TileManager should scroll to when maximze is applied.
        /// </summary>
        public string MaximizedTileIndex
        {
            get
            {
                return GetString("maximizedTileIndex");
            }
            set
            {
                SetString("maximizedTileIndex", value);
            }
        }

        /// <summary>
        /// Gets or sets a string value to indicate a jQuery selector used to specify the tiles that should not maximize. If not set, all tiles can be maximized.
        /// </summary>
        public string TileSelector
        {
            get
            {
                return GetString("tileSelector");
            }
            set
            {
                SetString("tileSelector", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value to indicate how many columns the right panel should use. This is used in LayoutModes 'gridColumn' and 'rightPanel' layout modes.
        /// </summary>
        public int? RightPanelCols
        {
            get
            {
                return GetInt("rightPanelCols");
            }
            set
            {
                SetInt("rightPanelCols", value);
            }
        }

        /// <summary>
        /// Gets or sets a is a string value to indicate the right panel tile's width. This is used in LayoutModes 'gridColumn' and 'rightPanel' layout modes.
        /// </summary>
        public string RightPanelTilesWidth
        {
            get
            {
                return GetString("rightPanelTilesWidth");
            }
            set
            {
                SetString("rightPanelTilesWidth", value);
            }
        }

        /// <summary>
        /// Gets or sets a is a string value to indicate the right panel tile's height. This is used in LayoutModes 'gridColumn' and 'rightPanel' layout modes.
        /// </summary>
        public string RightPanelTilesHeight
        {
            get
            {
                return GetString("rightPanelTilesHeight");
            }
            set
            {
                SetString("rightPanelTilesHeight", value);
            }
        }

        /// <summary>
        /// Gets or sets an bool value to indicate whether to show the right panel scroll bar or not. This is used in LayoutModes 'gridColumn' and 'rightPanel' layout modes.
        /// </summary>
        public bool? ShowRightPanelScroll
        {
            get
            {
                return GetBool("showRightPanelScroll");
            }
            set
            {
                SetBool("showRightPanelScroll", value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="TileManagerSplitterOptions">TileManagerSplitterOptions</see> model object
        /// </summary>
        public TileManagerSplitterOptions SplitterOptions
        {
            get
            {
                // TileManagerWrapper.SplitterOptions edits the object returned here in place, and
                // assigns null through the setter to drop the splitter settings.
                return this.GetModel<TileManagerSplitterOptions>("splitterOptions");
            }
            set 
            {
                this.SetModel<TileManagerSplitterOptions>("splitterOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets an bool value to indicate whether to show the splitter between the grid and the right panel. This is used in LayoutModes 'gridColumn' and 'rightPanel' layout modes.
        /// </summary>
        public bool? ShowSplitter
        {
            get
            {
                return GetBool("showSplitter");
            }
            set
            {
                SetBool("showSplitter", value);
            }
        }

        /// <summary>
        /// Gets or sets a jQuery selector of the tiles which cannot be maximized.
        /// </summary>
        public string PreventMaximizingSelector
        {
            get
            {
                return GetString("preventMaximizingSelector");
            }
            set
            {
                SetString("preventMaximizingSelector", value);
            }
        }

        /// <summary>
        /// Gets or sets an int value to inditate the animation duration after the animation is applied.
        /// </summary>
        public int? AnimationDuration
        {
            get
            {
                return GetInt("animationDuration");
            }
            set
            {
                SetInt("animationDuration", value);
            }
        }

        /// <summary>
        /// Gets or sets the URL from which the tile manager's data is requested.
        /// </summary>
        public string DataSourceUrl
        {
            get
            {
                return GetString("dataSourceUrl");
            }
            set
            {
                SetString("dataSourceUrl", value);
            }
        }

        /// <summary>
        /// Gets or sets the key in the response which holds the data.
        /// </summary>
        public string ResponseDataKey
        {
            get
            {
                return GetString("responseDataKey");
            }
            set
            {
                SetString("responseDataKey", value);
            }
        }

        /// <summary>
        /// Gets or sets the data type of the response.
        /// </summary>
        public string ResponseDataType
        {
            get
            {
                return GetString("responseDataType");
            }
            set
            {
                SetString("responseDataType", value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the data source.
        /// </summary>
        public string DataSourceType
        {
            get
            { 
                return GetString("dataSourceType");
            }
            set
            {
                SetString("dataSourceType", value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the request.
        /// </summary>
        public string RequestType
        {
            get
            {
                return GetString("requestType");
            }
            set
            {
                SetString("requestType", value);
            }
        }

        /// <summary>
        /// Gets or sets the content type of the response.
        /// </summary>
        public string ResponseContentType
        {
            get
            { 
                return GetString("responseContentType");
            }
            set
            {
                SetString("responseContentType", value);
            }
        }

        /// <summary>
        /// Gets or sets the result holding the bound data.
        /// </summary>
        public LargeJsonResult DataView { get; set; }

        /// <summary>
        /// Stores any value under any key, bypassing the typed properties. TileManagerWrapper uses
        /// it to put a List&lt;string&gt; under a key that a typed property exposes as int?.
        /// </summary>
        internal void AddOption(string key, object value)
        {
            SetValue<object>(key, value);
        }

        /// <summary>
        /// Binds the DataSource and writes it to the client-side options.
        /// </summary>
        public void DataBind()
        {
            IQueryable data;

            // An IQueryable is used as it is. Any other IEnumerable, such as a List<T> or an
            // array, is wrapped with AsQueryable so both go down one path. A null DataSource
            // matches neither test and ends in the exception below.
            if (DataSource is IQueryable)
            {
                data = DataSource as IQueryable;
            }
            else if (DataSource is IEnumerable)
            {
                data = (DataSource as IEnumerable).AsQueryable();
            }
            else
            {
                throw new Exception("The supplied DataSource must be of type IEnumerable or IQueryable");
            }

            // DataView doubles as a bound marker: only a call made while it is still null builds
            // the JSON.
            if (DataView == null)
            {
                DataView = new LargeJsonResult { Data = data };
                // MaxJsonLength is raised from the serializer's default of 2,097,152 characters to
                // Int32.MaxValue, so large data sets do not throw InvalidOperationException.
                // Object graphs nested deeper than RecursionLimit 100 still throw.
                JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue, RecursionLimit = 100 };

                // Serialize enumerates data here, so a deferred query runs once, at bind time, not
                // when the page is rendered.
                this.SetJSLiteral("dataSource", serializer.Serialize(data));
            }
            else
            {
                this.SetJSLiteral("dataSource", "null");
            }
        }
    }
}
