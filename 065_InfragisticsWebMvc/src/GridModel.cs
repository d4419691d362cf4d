using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Newtonsoft.Json;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid;
namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents the model used to bind a view to when a <see cref="Grid" /> is instantiated in a view.
	/// </summary>
#pragma warning disable 1591
	[Serializable]
	public class GridModel : LocalizationBaseModel, IGridModel
	{
#pragma warning restore 1591

		/// <summary>
		/// The default threshold to virtualize the Grid rows. This value will be used when we check for row virtualization in the client if the virtualization mode is set to <b>auto</b>.
		/// </summary>
		public const int VIRTUALIZATION_THRESHOLD = 500;

		/// <summary>
		/// The default default average row height, in order to calculate virtual height of the Grid when row virtualization is enabled.
		/// </summary>
		public const string AVG_ROW_HEIGHT = "25";

		/// <summary>
		/// The default response key where json data will be stored.
		/// </summary>
		public const string DEFAULT_RESPONSE_KEY = "Records";

		IQueryable _originalDataSource = null;
		private bool _isMultiColumnHeader = false;
		private bool _isMultiColumnHeaderCheck = false;
		private List<GridColumn> _dataColumns = new List<GridColumn>();
		private Dictionary<string, List<object>> _unboundValues = null;
		private Dictionary<string, Dictionary<object, object>> _unboundValuesKeys = null;
		private Dictionary<string, Func<object, object>> getPropertyValueDictionary = new Dictionary<string, Func<object, object>>();
		private Func<object, object> getPropertyValue = null;
		private string currentKey = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public GridModel()
		{
			this.AutoGenerateColumns = true;
			this.MergeUnboundColumns = false;
			this.AutoGenerateLayouts = false;
			this.ResponseDataKey = GridModel.DEFAULT_RESPONSE_KEY;
			this.GenerateCompactJSONResponse = false;
			this.Columns = new List<GridColumn>();
			this.ColumnLayouts = new List<IGridModel>();
			this.ColumnKeys = new List<string>();
			this.Features = new List<GridFeature>();
		}

		/// <summary>
		/// Gets or sets a <see cref="GridLocale" /> that defines the default strings used in the client control shown if the user performs actions that use such text.
		/// </summary>
		/// <remarks>By default, the strings in the client are all defined as US English. This option lets the developer override the strings. Some of the benefits include being able to: provide strings that apply to different language locales, define your own custom output for products output, change the casing of some strings as well as provide more context for some of the strings in use in the Grid.</remarks>
		public GridLocale Locale
		{
			get
			{
				return GetValue<GridLocale>("locale");
			}
			set
			{
				SetValue<GridLocale>("locale", value);
			}
		}

		/// <summary>Gets or sets the ID that will be applied to the Grid.</summary>
		public string ID
		{
			get;
			set;
		}

		/// <summary>Gets or sets width of the Grid. Can be % (percent) or px (pixels). Note: If not set, the width will be calculated based on the width of the column elements.</summary>
		public string Width
		{
			get { return this.GetString("width"); }
			set { this.SetString("width", value); }
		}

		/// <summary>Gets or sets height of the Grid. Can be % (percent) or px (pixels). Note: If not set the grid will be auto sized to fill out the document client area upon render or postback.</summary>
		public string Height
		{
			get { return this.GetString("height"); }
			set { this.SetString("height", value); }
		}

		/// <summary>Gets or sets the average height that a row is rendered based on the content. This value will be used in order to provide the proper scroll attributes to grid viewport in order to generate virtual scrollbars.<span class='requiresVirtualization'> Requires Virtualization</span></summary>
		public string AvgRowHeight
		{
			get { return this.GetString("avgRowHeight"); }
			set { this.SetString("avgRowHeight", value); }
		}

		/// <summary>This setting is used to determine if the grid should dynamically recalculate its height based on the amount of data it has to display. If set to true the grid will calculate its height based on the various settings such as: header height, number of rows and page size, footer height, row height, etc.</summary>
		public bool? AutoAdjustHeight
		{
			get { return this.GetBool("autoAdjustHeight"); }
			set { this.SetBool("autoAdjustHeight", value); }
		}

		/// <summary>Gets or sets the default width that new columns will inherit if no width property is specified.</summary>
		public string DefaultColumnWidth
		{
			get { return this.GetString("defaultColumnWidth"); }
			set { this.SetString("defaultColumnWidth", value); }
		}

		/// <summary>Gets or sets a value indicating whether the columns are generated automatically from the data source.</summary>
		public bool? AutoGenerateColumns
		{
			get { return this.GetBool("autoGenerateColumns"); }
			set { this.SetBool("autoGenerateColumns", value); }
		}

		/// <summary>Gets or sets a value indicating whether the data source was a DataTable or DataSet.</summary>
		public bool? IsDataSetTableSource
		{
			get { return this.GetBool("isDataSetTableSource"); }
			set { this.SetBool("isDataSetTableSource", value); }
		}

		/// <summary>Enables Grid virtualization.
		/// <span class="virtualizationOptionsJson">This option can also be set via the <b>virtualizationMode</b> option.</span>
		/// <span class="virtualizationOptionsR">Note: This option can also be set via the <b>VirtualizationMode</b> option.</span>
		/// </summary>
		public bool? Virtualization
		{
            get { return this.GetBool("virtualization"); }
			set { this.SetBool("virtualization", value); }
		}

		/// <summary>
		/// When set to auto, lets the Grid intelligently decide if rows should be virtualized based on the amount of data determined by <b>Infragistics.Web.Mvc.GridModel.VIRTUALIZATION_THRESHOLD</b> constant.
			/// <span class="virtualizationOptionsJson">When set to continuous, the Grid displays both horizontal and vertical scrollbars at all times and always downloads records in blocks as needed when the vertical scrollbar is used.</span>
		/// </summary>
		public VirtualizationMode? VirtualizationMode
		{
			// Values are stored lower-case and parsed without regard to case, so both directions
			// stay consistent.
			get { return GetString("virtualizationMode") != null ? (VirtualizationMode)Enum.Parse(typeof(VirtualizationMode), GetString("virtualizationMode"), true) : (VirtualizationMode?)null; }
			set { this.SetString("virtualizationMode", value == null ? null : value.ToString().ToLower()); }
		}

		/// <summary>Enables the row virtualization in the Grid.
		/// <span class="virtualizationOptionsJson">This option can also be set via the <b>virtualizationMode</b> option.</span>
		/// <span class="virtualizationOptionsR">Note: This option can also be set via the <b>VirtualizationMode</b> option.</span>
		/// </summary>
		public bool? RowVirtualization
		{
			get { return this.GetBool("rowVirtualization"); }
			set { this.SetBool("rowVirtualization", value); }
		}

		/// <summary>
		/// Enables the column virtualization in the Grid.
		/// <span class="virtualizationOptionsJson">This option can also be set via the <b>virtualizationMode</b> option.</span>
		/// <span class="virtualizationOptionsR">Note: This option can also be set via the <b>VirtualizationMode</b> option.</span>
		/// </summary>
		public bool? ColumnVirtualization
		{
			get { return this.GetBool("columnVirtualization"); }
			set { this.SetBool("columnVirtualization", value); }
		}

		/// <summary>
		///	Gets or sets a <see cref="ScrollSettings">ScrollSettings</see> object that Gets or sets client settings that affect scroll functionality such as threshold. <span class="requiresVirtualization">Requires Virtualization</span>
		/// </summary>
		public ScrollSettings ScrollSettings
		{
			get
			{
				return GetValue<ScrollSettings>("scrollSettings");
			}
			set
			{
				SetValue<ScrollSettings>("scrollSettings", value);
			}
		}

		/// <summary>
		/// Gets or sets the templating engine for the Grid. Use igTemplating.IgTemplatingEngine to use a custom templatingEngine API over igTemplate;
		/// </summary>
		public GridTemplatingEngine? TemplatingEngine
		{
			get { return GetString("templatingEngine") != null ? (GridTemplatingEngine)Enum.Parse(typeof(GridTemplatingEngine), GetString("templatingEngine"), true) : (GridTemplatingEngine?)null; }
			set { this.SetString("templatingEngine", value == null ? null : value.ToString().ToLower()); }
		}

		/// <summary>
		/// Gets or sets the custom DataSource for the Grid when performing a Data Bind operation. Set this in the Index/Action method to the values that should be returned.
		/// </summary>
		public object DataSource
		{
			get { return this.GetValue<object>("dataSource"); }
			set { this.SetValue<object>("dataSource", value); }
		}

		internal IQueryable OriginalDataSource
		{
			get { return _originalDataSource; }
			set { _originalDataSource = value; }
		}

		internal Type ModelType 
		{
			get;
			set;
		}

		internal bool DidGenerateColumns
		{
			get;set;
		}

		/// <summary>
		/// Gets or sets the URL for retrieving the Grid data.
		/// </summary>
		public string DataSourceUrl
		{
			get { return this.GetString("dataSourceUrl"); }
			set { this.SetString("dataSourceUrl", value); } 
		}

		/// <summary>
		/// Gets or sets the type of the data source that is passed to client.
		/// </summary>
		public ClientDataSourceType ClientDataSourceType
		{
			get
			{
				return GetString("clientDataSourceType") != null ? (ClientDataSourceType)Enum.Parse(typeof(ClientDataSourceType), GetString("clientDataSourceType"), true) : ClientDataSourceType.NotSet;
			}
			set
			{
				SetString("clientDataSourceType", value.ToString().ToLower());
			}
		}

		/// <summary>
		/// The name of the key for the data in the data response.
		/// </summary>
		public string ResponseDataKey
		{
			get { return this.GetString("responseDataKey"); }
			set { this.SetString("responseDataKey", value); }
		}

		/// <summary>
		/// The primary key for the data source.
		/// </summary>
		public string PrimaryKey
		{
			get { return this.GetString("primaryKey"); }
			set { this.SetString("primaryKey", value); }
		}

		/// <summary>
		/// The foreign key for the data source.
		/// </summary>
		public string ForeignKey
		{
			get { return this.GetString("foreignKey"); }
			set { this.SetString("foreignKey", value); }
		}

		/// <summary>
		/// Determines whether the Grid should show/hide its header.
		/// </summary>
		public bool? ShowHeader
		{
			get { return this.GetBool("showHeader"); }
			set { this.SetBool("showHeader", value); }
		}		

		/// <summary>
		/// This Option lets you control whether the Grid should freeze the header section while scrolling the content on vertical direction. <span class="requiresVirtualization">Requires Virtualization</span>
		/// </summary>
		public bool? FixedHeaders
		{
			get { return this.GetBool("fixedHeaders"); }
			set { this.SetBool("fixedHeaders", value); }
		}

		/// <summary>
		/// This Option lets you control whether the Grid should freeze the footer section while scrolling the content on vertical direction. <span class="requiresVirtualization">Requires Virtualization</span>
		/// </summary>
		public bool FixedFooters
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Grid caption.
		/// </summary>
		public string Caption
		{
			get { return this.GetString("caption"); }
			set { this.SetString("caption", value); }
		}

		/// <summary>
		/// Gets or sets the tab index of the Grid. This value is render as WAI-ARIA attribute tabIndex if the option <b>accessiblityRendering</b> is enabled. 
		/// Therefore the <b>accessiblityRendering</b> settings needs to be enabled, so the tabIndex property will take effect. This way Grid controls can be tabbed.
		/// </summary>
		public int? TabIndex
		{
			get { return this.GetInt("tabIndex"); }
			set { this.SetInt("tabIndex", value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the accessibility is enabled. When enabled the grid adds WAI-ARIA attributes for stateful widgets. 
		/// <p class="body">Note: Grid contains initially a span for the caption element. With accessibilityRendering, the grid sets this span in role to document.
		/// A user has to press Enter so that the caption will be announced. Tabbing to Grid for focusing elements inside the grid will take two user actions.
		/// First a non-virtualized grid would halper rows beginning from row 1 and afterwards footer elements of the grid. A virtualized grid would focus the first element in viewport and does not take care of the grids viewport size.</p>
		/// </summary>
		public bool? AccessibilityRendering
		{
			get { return this.GetBool("accessibilityRendering"); }
			set { this.SetBool("accessibilityRendering", value); }
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the Grid is using UTC dates, and need to handle any delivery of data e.g angular-morph that requires serialization to local dates.
		/// </summary>
		public bool? LocalSchemaTransform
		{
			get { return this.GetBool("localSchemaTransform"); }
			set { this.SetBool("localSchemaTransform", value); }
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the generate response is compact ( ie. each record is an array of values rather than a collection of key value pairs)
		/// </summary>
		public bool? GenerateCompactJSONResponse
		{
			get { return this.GetBool("generateCompactJSONResponse"); }
			set { this.SetBool("generateCompactJSONResponse", value); }
		}

		/// <summary>
		/// Gets or sets an url that references controller action that handles postback requests
		/// </summary>
		public string UpdateUrl
		{
			get { return this.GetString("updateUrl"); }
			set { this.SetString("updateUrl", value); }
		}

		/// <summary>
		/// When using a virtualized grid and certain features some settings in the grid root elements have to be adjusted. 
		/// For example heights and it's left margins. Disabling this flag might benefit performance of the grid.
		/// Note: Disabling this feature might makes unwanted interactions with the grid. You have to adjust visible elements of the grid.
		/// For example you could make sure that the column headers table following the body table will have equal left margin with the tables inside body.
		/// Column resizing for example is not affected by this setting, because the UX of the operation demands adjusting, but Row resizing is affected.
		/// </summary>
		public bool? AdjustVirtualHeights
		{
			get { return this.GetBool("adjustVirtualHeights"); }
			set { this.SetBool("adjustVirtualHeights", value); }
		}
		
		/// <summary>
		/// Determines if styles will be applied <see href="http://www.w3schools.com/cssref/sel_nth_child.asp">HTML structural pseudo-class style :nth-child(..)</see> when adding single row to Grids viewport. 
		/// Normally this pseudo-class is applied on startup. The Grid will create a style element in the page head and create alternate colors. Setting this property to <b>false</b> will result in not applying the styles when rows are added. 
		/// This option lets you choose wether you want the alternate styling of rows to be applied or not when new rows are added to the Grid such as when grouping / scrolling / filtering / paging, etc.
		/// It can be useful for your scenario to disable this option in order to improve performance of your Grid when these operations are performed.
		/// </summary>
		public bool? AlternateRowStyles
		{
			get { return this.GetBool("alternateRowStyles"); }
			set { this.SetBool("alternateRowStyles", value); }
		}
		
		/// <summary>
		/// Gets or sets the average column width as a css string. This option can be used for scrollbar calculations. When columns are added to the grid and columns are sized, the Grid will perform calculations and apply column sizes based on the columns' GetValue functions using this option. This option also lets you set or get the average column width.
		/// </summary>
		public string AvgColumnWidth
		{
			get { return this.GetString("avgColumnWidth"); }
			set { this.SetString("avgColumnWidth", value); }
		}

		/// <summary>
		/// Gets or sets the datasource type.
		/// </summary>
		public string DataSourceType
		{
			get { return this.GetString("dataSourceType"); }
			set { this.SetString("dataSourceType", value); }
		}

		/// <summary>
		/// Determines if the Grid should automatically resize the last column to fit the full width if the total column widths are less than the available space in the grid. Will not apply if any of the columns has a percentage width specified.
		/// </summary>
		public bool? AutofitLastColumn
		{
			get { return this.GetBool("autofitLastColumn"); }
			set { this.SetBool("autofitLastColumn", value); }
		}

		/// <summary>
		/// Gets or sets the REST settings for the Grid
		/// </summary>
		/// <example>
		/// // Sample show on how to configure the advanced REST settings using options available
		/// @(Html.Infragistics().Grid().Id("myGrid1")
		///      .AutoGenerateColumns(false)
		///      .AutoGenerateLayouts(false)
		///      .Columns(column =>
		///          {
		///              column.For(df => df.ID).HeaderText("ID").Key("ID").DataType("number");
		///              column.For(df => df.CompanyName).HeaderText("Company Name").Key("CompanyName").DataType("string").Width("15%");
		///              column.For(df => df.City).HeaderText("City").Key("City").DataType("string").Width("10%");
		///          })
		///      .Features(features =>
		///          {
		///              features.Filtering().AllowFiltering(true).ColumnSettings(columnSettings =>
		///              {
		///                  columnSettings.ColumnSetting().ColumnKey("ID").AllowFiltering(true);
		///                  columnSettings.ColumnSetting().ColumnKey("CompanyName").AllowFiltering(true);
		///                  columnSettings.ColumnSetting().ColumnKey("City").AllowFiltering(true);
		///              });
		///              features.Sorting().AllowSorting(true).ColumnSettings(columnSettings =>
		///              {
		///                  columnSettings.ColumnSetting().ColumnKey("ID").AllowSorting(true);
		///                  columnSettings.ColumnSetting().ColumnKey("CompanyName").AllowSorting(true);
		///                  columnSettings.ColumnSetting().ColumnKey("City").AllowSorting(true);
		///              });
		///              features.Paging().PageSize(15).AllowPaging(true);
		///          })
		///      .DataSource(Model.CustomerList)
		///      .RestSettings(settings => 
		///          {
		///              settings.Create().Url("/Home/BasicCreate").MethodType(UpdateHttpMethodType.POST);
		///              settings.Read().Url("/Home/BasicDataBind").MethodType(UpdateHttpMethodType.POST);
		///              settings.Delete().Url("/Home/BasicDelete").MethodType(UpdateHttpMethodType.POST);
		///              settings.Update().Url("/Home/BasicUpdate").MethodType(UpdateHttpMethodType.POST);
		///           })
		///      .Virtualization(false)
		///      .Width("100%")
		///      .TabIndex(1)
		///      .Render()
		///)
		/// </example>
		/// <remarks>
		/// Rest settings are server url endpoints to facilitate CRUD operations such as creating, updating, and deleting
		/// the underlying data.
		/// </remarks>
		public RestSetting RestSettings
		{
			get
			{
				return GetModel<RestSetting>("restSettings");
			}
			set
			{
				SetModel<RestSetting>("restSettings", value);
			}
		}

		/// <summary>
		/// Determines whether to automatically commit the transaction after each individual operation is complete.
		/// </summary>
		public bool? AutoCommit
		{
			get { return this.GetBool("autoCommit"); }
			set { this.SetBool("autoCommit", value); }
		}

		/// <summary>
		/// Determines whether transactions are sent to the server separately or aggregated. This setting doesn't work with <b>autoCommit</b>
		/// </summary>
		public bool? AggregateTransactions
		{
			get { return this.GetBool("aggregateTransactions"); }
			set { this.SetBool("aggregateTransactions", value); }
		}

		/// <summary>
		/// Applies predefined styling to the Grid control. When this option is set the Grid will be styled using jQuery Themeroller themes if <b>enableJQueryThemes</b> is not enabled.
		///	<p class="body">Note: When applying an auto format to the grid, tables will not support rounded corners for Header and Footer element styles. If certain theme styles don't get applied to the grid via the default CSS, refer to <a href="..\..\..\Help\Content\Grid\themeroller_support.html">Themeroller Support</a> help topic for a possible solution.</p>
		/// </summary>
		/// <remarks>
		/// For design professionals that want the Grid to provide a great out of the box experience and already have a theme applied to the Grid they can choose the automatic format in order to add some niceties. 
		/// This allows you to style the Grid without writing a single line of CSS. 
		/// When this option is set, the Grid adds a predefined format when rendering. The Grid can be styled to look almost as if the theme was custom developed for the application. Set this option to one of the following:
		///
		///	<block><dl><dt><b>IGTheme</b></dt><dd> Applies predefined Ignite UI for HTML theme to the grid.</dd><dt><b>ExchangeTheme</b></dt><dd> Applies predefined Exchange theme to the grid.</dd></dl></block>
		/// </remarks>
		public GridAutoFormat? AutoFormat
		{
			get { return GetString("autoFormat") != null ? (GridAutoFormat)Enum.Parse(typeof(GridAutoFormat), GetString("autoFormat"), true) : (GridAutoFormat?)null; }
			set { this.SetString("autoFormat", value == null ? null : value.ToString().ToLower()); }
		}

		/// <summary>
		/// This option determine if hover styles will be applied to to rows. If your scrolling experience feels slow giving more scrolling smoothness, you can try to disable this option. 
		/// This option will determine if a CssClass rule will apply hover styles to rows in the Grid when a user hovers over one of the rows with the mouse. Hover styles are enabled by default if a theme is used,
		/// if an auto format other then None is enabled, or if none of this options are enabled and <b>alternateRowStyles</b> is enabled. The reason for this is because you will loose the default hover experience 
		/// when using CSS classes for alternate row styling this option lets the developer opt into this feature again. Disabling this option can be useful if you encounter a Grid's virtualization performance issue 
		/// when horizontal virtualization is enabled.
		/// </summary>
		public bool? EnableHoverStyles
		{
			get { return this.GetBool("enableHoverStyles"); }
			set { this.SetBool("enableHoverStyles", value); }
		}

		/// <summary>
		/// Determines if columns of data type <b>date</b> are parsed using UTC using epoch time or using the client timezone.
		/// </summary>
		public bool? EnableUTCDates
		{
			get { return this.GetBool("enableUTCDates"); }
			set { this.SetBool("enableUTCDates", value); }
		}

		/// <summary>
		/// Adds the checkbox to the first column of the Grid for rows selection.
		/// </summary>
		public bool? RenderCheckboxes
		{
			get { return this.GetBool("renderCheckboxes"); }
			set { this.SetBool("renderCheckboxes", value); }
		}

		/// <summary>
		/// Provides the name of the member in a Dataset to bind to. It can take the following forms:
		/// "TableName" - the name of a table in the dataset's Tables collection. 
		/// "Tablename.ChildTable" - a hierarchical navigation path to a child table. Use this syntax to provide the name of a child table to bind to the DataSet.Relations collection of the Dataset specified.
		/// "TableName.Relationname" - the name of a child relation between a parent and child table. Use this syntax to specify a child ADO.NET relation, as represented in the Relations collection and not just the child table name.
		/// "TableName.Column" - the name of a column in the specified table. Use this syntax to provide a column to bind to.
		/// "TableName.Relationname.Column" - the name of a column in a child table. This combines the concepts above and use this syntax to provide a column in a child table to bind to.
		/// For single-dimensional data such as a ListBox or ComboBox control, only the form "TableName.Column" is valid. This will instruct the Grid on exactly what Table of data should be bound to the datasource and the column's that should be displayed.
		/// </summary>
		public string DataMember
		{
			get { return this.GetString("DataMember"); }
			set { this.SetString("DataMember", value); }
		}

		/// <summary>
		/// Determines if unbound columns should be merged with data source dictionaries. If this const is set to true, then merges unbound columns with data source dictionaries, otherwise keeps them out.
		/// </summary>
		public bool? MergeUnboundColumns
		{
			get { return this.GetBool("mergeUnboundColumns"); }
			set { this.SetBool("mergeUnboundColumns", value); }
		}

		/// <summary>
		/// Enables the Grid to handle jsonp (or any cross-domain) requests for the data source. <span class="requiresCrossDomain"> Requires that the entire Grid data source type is JSONP and that all child Datasources connect using IgGrid cross-domain flag set to true for its dataSource option.</span>
		/// </summary>
		public bool? JsonpRequest
		{
			get { return this.GetBool("jsonpRequest"); }
			set { this.SetBool("jsonpRequest", value); }
		}
		
		/// <summary>
		/// When using percentage values for grid height and with, setting this option to true will cause the grid to undo the percentage and set it to a pixel value based on the containers dimensions.
		/// You can then subscribe to the containers resize event to reset the percentage or re-set the pixel value after it changes pixel size. 
		/// By default the grid returns to percentages each time it get resized, but you can cancel the event if you want to set the values yourself in the resize handler.
		/// </summary>
		public bool? EnableResizeContainerCheck
		{
			get { return this.GetBool("enableResizeContainerCheck"); }
			set { this.SetBool("enableResizeContainerCheck", value); }
		}

		/// <summary>
		/// Gets or sets the HTTP request type
		/// </summary>
		public string RequestType
		{
			get { return this.GetString("requestType"); }
			set { this.SetString("requestType", value); }
		}

		/// <summary>
		/// The returned content type from AJAX request when bounding data
		/// </summary>
		public string ResponseContentType
		{
			get { return this.GetString("responseContentType"); }
			set { this.SetString("responseContentType", value); }
		}

		/// <summary>
		/// Gets or sets the display mode for the feature chooser icon
		/// </summary>
		public FeatureChooserIconDisplayMode? FeatureChooserIconDisplay
		{
			set
			{ 
				string val = null;
				if (null != value)
				{
					val = value.ToString();
					if(!string.IsNullOrEmpty(val))
						val = Char.ToLower(val[0]) + val.Substring(1);
				}
				SetString("featureChooserIconDisplay", val); 
			}
			get
			{

				var val = GetString("featureChooserIconDisplay"); 

				return val != null ? (FeatureChooserIconDisplayMode)Enum.Parse(typeof(FeatureChooserIconDisplayMode), val, true) : (FeatureChooserIconDisplayMode?)null;
			}
		}

		/// <summary>
		/// Gets or sets the HtmlHelper object, used when Features such as binding, filtering etc. need to access the QueryString
		/// </summary>
		public HtmlHelper HtmlHelper { get; set; }

#pragma warning disable 1591
		protected override string JsonFromModelStore(IDictionary<string, object> store)
		{
			// An empty store yields null instead of "{ }", so callers can leave out the options
			// entirely.
			if (store.Count == 0)
			{
				return null;
			}

			StringBuilder options = new StringBuilder();
			EnsureClientEvents(store, true);

			// the client data source type is always JSON
			this.ClientDataSourceType = ClientDataSourceType.JSON;
			// Dates are written in UTC so the client sees the same instant wherever the server
			// runs.
			JsonSerializerSettings jss = new JsonSerializerSettings()
			{
				DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc
			};

			if (!string.IsNullOrEmpty(DataSourceUrl))
			{
				if (DataView != null)
				{
					// DataSourceUrl is inserted between quotes without escaping, so it must not
					// contain a single quote.
					options.Append("dataSourceUrl: '" + DataSourceUrl + "',");
					options.Append("dataSource: " + JsonConvert.SerializeObject(DataView.Data, jss) + ",");
				}
				else
				{
					options.Append("dataSource: '" + DataSourceUrl + "',");
				}

			}
			else
			{
				if (DataView != null)
				{
					options.Append("dataSource: " + JsonConvert.SerializeObject(DataView.Data, jss) + ",");
				}
			}

			if (this.ClientDataSourceType != ClientDataSourceType.NotSet && DataView != null)
			{
				options.Append("dataSourceType: '" + GetDataSourceType(this.ClientDataSourceType) + "',");
			}

			// if we make an ajax call the data will already be included with the generated columns
			options.Append("autoGenerateLayouts: false,");

			foreach (var kvp in store)
			{
				// we already dealt with these above
				if (kvp.Key == "dataSourceUrl" || kvp.Key == "dataSource" ||
					kvp.Key == "clientDataSourceType" || kvp.Key == "autoGenerateLayouts")
				{
					continue;
				}

				string jsonVal;
				if (kvp.Value == null)
				{
					jsonVal = JsonFromString(null);
				}
				else
				{
					jsonVal = JsonFromObject(kvp.Value);
				}

				if (jsonVal != null)
				{
					// A null JsonFromObject result drops the option entirely instead of writing
					// null.
					options.AppendFormat("{0}: {1}, ", kvp.Key, jsonVal);
				}
			}

			// Removes the trailing separator so the object literal ends cleanly; for example, "a:
			// 1, " becomes "a: 1".
			string json = options.ToString().TrimEnd(new char[] { ',', ' ' });
			if (string.IsNullOrEmpty(json))
			{
				return string.Empty;
			}

			return String.Format("{{ {0} }}", json);
		}

		/// <summary>
		/// Currently loaded DataView
		/// </summary>
		public LargeJsonResult DataView { get; set; }
#pragma warning restore 1591

		/// <summary>
		/// Gets or sets the collection of GridFeatures.
		/// </summary>
		public List<GridFeature> Features
		{
			get { return this.GetIEnumerable<List<GridFeature>>("features"); }
			set { this.SetIEnumerable<List<GridFeature>>("features", value); }	
		}

		/// <summary>
		/// Gets or sets the collection of Columns.
		/// </summary>
		public List<GridColumn> Columns
		{
			get { return this.GetIEnumerable<List<GridColumn>>("columns"); }
			set { this.SetIEnumerable<List<GridColumn>>("columns", value); }
		}

		/// <summary>
		/// Returns the data columns.
		/// </summary>
		/// <param name="layout"></param>
		/// <returns></returns>
		public List<GridColumn> GetDataColumns(GridModel layout = null)
		{
			// get flattened list of columns
			if (layout == null)
			{
				layout = this;
			}

			bool isMultiColumnHeader;
			List<GridColumn> columns = layout.Columns;
			// Flattening is computed once per layout and cached. Column group changes made after
			// the first call are not seen until _isMultiColumnHeaderCheck is reset.
			if (!layout._isMultiColumnHeaderCheck)
			{
				if (layout.CheckIsMultiColumnHeader())
				{
					columns = layout.GetLayoutColumns(layout.Columns, out isMultiColumnHeader);

					layout._dataColumns = columns;
					layout._isMultiColumnHeader = true;
				}
				else
				{
					layout._isMultiColumnHeader = false;
				}

				layout._isMultiColumnHeaderCheck = true;
			}
			else if (layout._isMultiColumnHeader)
			{
				columns = layout._dataColumns;
			}

			return columns;
		}

		internal List<string> ColumnKeys
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Html attributes to apply to the rendered Grid Html.
		/// </summary>
		public IDictionary<string, object> HtmlAttributes { get; set; }

		/// <summary>
		/// Gets or sets the child columns layouts.
		/// </summary>
		public List<IGridModel> ColumnLayouts
		{
			get { return this.GetIEnumerable<List<IGridModel>>("columnLayouts"); }
			set { this.SetIEnumerable<List<IGridModel>>("columnLayouts", value); }
		}

		/// <summary>
		/// Enables animations when the user expands and collapses child Grids when layouts are used.
		/// </summary>
		public bool? ExpandCollapseAnimations
		{
			get { return this.GetBool("expandCollapseAnimations"); }
			set { this.SetBool("expandCollapseAnimations", value); }
		}

		/// <summary>
		/// Controls the duration animations are played at.
		/// </summary>
		public int? AnimationDuration
		{
			get { return this.GetInt("animationDuration"); }
			set { this.SetInt("animationDuration", value); }
		}

		/// <summary>
		/// Gets or sets expand tooltip text.
		/// </summary>
		public string ExpandTooltip
		{
			get { return this.GetString("expandTooltip"); }
			set { this.SetString("expandTooltip", value); }
		}

		/// <summary>
		/// Gets or sets collapse tooltip text.
		/// </summary>
		public string CollapseTooltip
		{
			get { return this.GetString("collapseTooltip"); }
			set { this.SetString("collapseTooltip", value); }
		}

		/// <summary>
		/// Gets or sets the width of the column that is auto created automatically for the purpose of expanding and collapsing child data grids.
		/// </summary>
		public string ExpandColWidth
		{
			get { return this.GetString("expandColWidth"); }
			set { this.SetString("expandColWidth", value); }
		}

		/// <summary>
		/// Determines whether child data is loaded on demand.
		/// </summary>
		public bool? LoadOnDemand
		{
			// Backed by initialDataBindDepth: 0 means load on demand and -1 means embed children.
			// An unset depth reads as false.
			get { var depth = this.GetInt("initialDataBindDepth"); return depth > -1; }
			// Setting false or null both store -1, so after any set, the getter can no longer
			// return null.
			set { if (value == true) { this.SetInt("initialDataBindDepth", 0); } else this.SetInt("initialDataBindDepth", -1); }
		}

		/// <summary>
		/// Indicates the number of expand/collapse levels to be shown by default.
		/// </summary>
		public int? InitialExpandDepth
		{
			get
			{
				return GetInt("initialExpandDepth");
			}
			set
			{
				SetInt("initialExpandDepth", value);
			}
		}

		/// <summary>
		/// Instructs the Grid whether the DataSource should be transformed into an odata dataset and unwrapped from the odata control messages
		/// </summary>
		public bool? OData
		{
			get { return this.GetBool("odata"); }
			set { this.SetBool("odata", value); }
		}

		/// <summary>
		/// Instructs the grid whether the DataSource should be transformed into rest dataset and unwrapped from the rest control messages
		/// </summary>
		public bool? Rest
		{
			get { return this.GetBool("rest"); }
			set { this.SetBool("rest", value); }
		}

		/// <summary>
		/// Sets the grid to automatically generate the custom layouts based on the complex datatypes in the data.
		/// </summary>
		public bool? AutoGenerateLayouts
		{
			get { return this.GetBool("autoGenerateLayouts"); }
			set { this.SetBool("autoGenerateLayouts", value); }
		}

		/// <summary>
		/// Determines whether the Grids columns contain unbound columns.
		/// </summary>
		/// <returns></returns>
		public bool HasUnboundColumns()
		{
			foreach (var column in this.GetDataColumns())
			{
				if (column.IsUnbound)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the unbound columns within the Grid
		/// </summary>
		/// <returns></returns>
		public List<UnboundColumn> GetUnboundColumns()
		{
			var unboundColumns = new List<UnboundColumn>();

			foreach (var column in this.GetDataColumns())
			{
				if (column.IsUnbound)
				{
					unboundColumns.Add((UnboundColumn)column);
				}
			}

			return unboundColumns;
		}

		/// <summary>
		/// Set a dictionary with values for unbounded columns
		/// </summary>
		/// <param name="key">Key of the Column.</param>
		/// <param name="values">Dictionary of primary keys and values</param>
		public void SetUnboundValues(string key, Dictionary<object, object> values)
        {
			bool found = false;
			foreach (var column in this.GetDataColumns())
			{
				// The key must belong to an unbound column among the flattened data columns, or
				// this throws. Setting values again replaces the earlier ones for that key.
				if (column.IsUnbound && column.Key == key)
				{
					found = true;
					break;
				}
			}

			if (!found)
			{
				throw new Exception("Unbound column with key " + key + " is not found!");
			}

			if (this._unboundValuesKeys == null)
			{
				this._unboundValuesKeys = new Dictionary<string, Dictionary<object, object>>();
			}

			if (_unboundValuesKeys.ContainsKey(key))
			{
				_unboundValuesKeys[key] = values;
			}
			else
			{
				_unboundValuesKeys.Add(key, values);
			}
		}

		/// <summary>
		/// Set a list of values for unbounded columns
		/// </summary>
		/// <param name="key">Key of the Column.</param>
		/// <param name="values">List of values</param>
		public void SetUnboundValues(string key, List<object> values)
		{
			bool found = false;
			foreach (var column in this.GetDataColumns())
			{
				if (column.IsUnbound && column.Key == key)
				{
					found = true;
					break;
				}
			}

			if (!found)
			{
				throw new Exception("Unbound column with key " + key + " is not found!");
			}

			if (this._unboundValues == null)
			{
				this._unboundValues = new Dictionary<string, List<object>>();
			}

			if (this._unboundValues.ContainsKey(key))
			{
				this._unboundValues[key] = values;
			}
			else
			{
				this._unboundValues.Add(key, values);
			}
		}

		private void GetUnboundColumnKeys(GridModel baseLayout, IQueryable queryable)
		{
			// Collect keys for unbound values
			if (string.IsNullOrEmpty(baseLayout.PrimaryKey) || baseLayout._unboundValues == null || baseLayout._unboundValues.Count == 0)
			{
				return;
			}

			int record = 0;
			int count;

			bool? isList = null;
			Type listType = null;
			string key;
			List<object> unboundValuesList;
			Dictionary<object, object> unboundValuesDictionaryWithKeys;

			foreach (var kvp in baseLayout._unboundValues)
			{
				record = 0;
				key = kvp.Key;

				if (baseLayout._unboundValuesKeys != null && baseLayout._unboundValuesKeys.ContainsKey(key))
				{
					// Values keyed by primary key take precedence over positional values for the
					// same column.
					continue; // If unbound values are already defined with keys, we ignore the one without.
				}

				unboundValuesList = kvp.Value;
				count = unboundValuesList.Count;
				unboundValuesDictionaryWithKeys = new Dictionary<object, object>();
				foreach (var item in queryable)
                {
					// Positional values pair with records in enumeration order; records beyond the
					// list length get no entry. A duplicate primary key makes Dictionary.Add
					// throw.
					if (count <= record)
					{
						break;
					}

					if (isList == null)
					{
						if (item is Dictionary<string, object>)
						{
							isList = false;
						}
						else
						{
							isList = true;
						}
					}

					if (listType == null && isList.Value)
                    {
						listType = item.GetType();
					}

					// Add value to dictionary.
					if (isList.Value)
					{
						// Throws NullReferenceException if the record type has no property named
						// PrimaryKey.
						PropertyInfo pInfo = listType.GetProperty(baseLayout.PrimaryKey);
						unboundValuesDictionaryWithKeys.Add(
							pInfo.GetValue(item, new object[] { }),
							unboundValuesList[record]);
					}
					else
					{
						unboundValuesDictionaryWithKeys.Add(((Dictionary<string, object>)item)[baseLayout.PrimaryKey], unboundValuesList[record]);
					}

					record++;
                }

				baseLayout.SetUnboundValues(key, unboundValuesDictionaryWithKeys);
			}
		}

		private object GetPKValueByRecord(
			object record,
			string primaryKey,
			bool? isList,
			Type listType)
        {
			if (isList.Value)
            {
				return listType.GetProperty(primaryKey).GetValue(record, new object[] { });
			}
			else
            {
				return ((Dictionary<string, object>)(record))[primaryKey];
			}
		}

		private void InsertUnboundValueDataRecord(
			Dictionary<string, object> d, 
			GridModel baseLayout,
			List<GridColumn> columns,
			object record, 
			Type listType, 
			bool? isList, 
			string unboundColumnKey,
			bool hasUnboundValuesKeys, 
			bool hasUnboundValues,			
			bool hasPrimaryKey,
			int counterRow = 0)
        {
			Dictionary<object, object> dictUnboundValuesWithKeys;
			List<object> listUnboundValues;

			// Try to put value by primary key
			if (hasUnboundValuesKeys &&
				baseLayout._unboundValuesKeys.TryGetValue(unboundColumnKey, out dictUnboundValuesWithKeys))
			{
				object outPKValue;
				// Reads the key from the output dictionary first and falls back to the source
				// record. The fallback works only if the primary key column was added to d before
				// this unbound column.
				if (!d.TryGetValue(baseLayout.PrimaryKey, out outPKValue))
				{
					outPKValue = GetPKValueByRecord(record, baseLayout.PrimaryKey, isList, listType);
				}

				object outValue = null;
				if (outPKValue != null && dictUnboundValuesWithKeys.TryGetValue(outPKValue, out outValue))
				{
					d.Add(unboundColumnKey, outValue);
				}
				else
				{
					d.Add(unboundColumnKey, null);
				}
			}
			else
			{
				// Positional values are used only when there is no primary key. With a key but no
				// key map, the column stays null.
				if (!hasPrimaryKey && (hasUnboundValues) &&
					(baseLayout._unboundValues.TryGetValue(unboundColumnKey, out listUnboundValues)))
				{
					if (counterRow < listUnboundValues.Count)
					{
						d.Add(unboundColumnKey, listUnboundValues[counterRow]);
					}
					else
					{
						d.Add(unboundColumnKey, null);
					}
				}
				else
				{
					d.Add(unboundColumnKey, null);
				}
			}
		}

		private WrappedGridResponse MergeUnboundValues(IQueryable queryable, WrappedGridResponse response, GridModel baseLayout)
        {
			Type type = baseLayout.ModelType;

			if (baseLayout.HasUnboundColumns())
			{
				int counterRow = 0;

				bool hasPrimaryKey = !string.IsNullOrEmpty(baseLayout.PrimaryKey);
				bool hasUnboundValuesKeys = hasPrimaryKey && baseLayout._unboundValuesKeys != null && baseLayout._unboundValuesKeys.Count > 0;
				bool hasUnboundValues = baseLayout._unboundValues != null && baseLayout._unboundValues.Count > 0;
				
				bool? isList = null;
				foreach (var record in queryable)
				{
					if (isList == null)
					{
						if (record is Dictionary<string, object>)
						{
							isList = false;
						}
						else
						{
							isList = true;
						}
					}	
					
					// We will need to initialize the Type used in the Data Source
					if (type == null && isList.Value)
					{
						type = record.GetType();
						this.ModelType = type;
					}

					Dictionary<string, object> d = new Dictionary<string, object>();
					// Flattened columns are taken from the per-layout cache, so building them for
					// each row is cheap after the first time.
					List<GridColumn> columns = GetDataColumns(baseLayout);

					foreach (GridColumn column in columns)
					{
						if (column.Key != null)
						{
							if (!column.IsUnbound)
							{
								if (isList.Value)
								{
									PropertyInfo propInfo = type.GetProperty(column.Key);
									d[column.Key] = propInfo.GetValue(record, new object[] { });
								}
								else
								{
									d[column.Key] = ((Dictionary<string, object>)record)[column.Key];
								}
							}
							else
							{
								this.InsertUnboundValueDataRecord(d, baseLayout, columns, record, type, isList, column.Key, hasUnboundValuesKeys, hasUnboundValues, hasPrimaryKey, counterRow);
							}
						}
					}

					counterRow++;

					((IList)response.Records).Add(d);
				}
			}

			return response;
		}

		/// <summary>
		/// Converts records into dictionaries that already carry the unbound values. With a primary
		/// key only key maps are used; without one only positional lists are used. Columns with
		/// neither get null.
		/// </summary>
		private IQueryable ExpandDSUnboundColumns(GridModel baseLayout, IQueryable queryable)
        {
			int counterValue;
			var listDictionaries = new List<Dictionary<string, object>>();

			if (baseLayout.HasUnboundColumns())
			{
				if (!string.IsNullOrEmpty(baseLayout.PrimaryKey))
				{
					if (baseLayout._unboundValuesKeys != null && baseLayout._unboundValuesKeys.Count > 0)
                    {
						listDictionaries = new List<Dictionary<string, object>>();

						foreach (var item in queryable)
						{
							PropertyInfo[] properties = item.GetType().GetProperties();
							var dataRow = new Dictionary<string, object>();

							object dataRowKey = null;

							foreach (PropertyInfo prop in properties)
                            {
								object propertyValue = prop.GetValue(item, null);
								if (baseLayout.PrimaryKey == prop.Name)
                                {
									dataRowKey = propertyValue;
                                }

								dataRow.Add(prop.Name, propertyValue);
							}

							// A record whose primary key is null gets no unbound entries here at
							// all, not even null ones.
							if (dataRowKey != null)
							{
								foreach (var dictPairValue in baseLayout._unboundValuesKeys)
								{
									object valueByPrimaryKey;									
									if (dictPairValue.Value.TryGetValue(dataRowKey, out valueByPrimaryKey))
									{
										dataRow.Add(dictPairValue.Key, valueByPrimaryKey);
									}
									else
									{
										dataRow.Add(dictPairValue.Key, null);
									}
								}
							}

							listDictionaries.Add(dataRow);
						}

						queryable = listDictionaries.AsQueryable();
					}
				}
				else
                {
					if (baseLayout._unboundValues != null && baseLayout._unboundValues.Count > 0)
					{
						counterValue = 0;
						foreach (var item in queryable)
						{
							PropertyInfo[] properties = item.GetType().GetProperties();
							var dataRow = new Dictionary<string, object>();

							foreach (PropertyInfo prop in properties)
							{
								object propertyValue = prop.GetValue(item, null);
								dataRow.Add(prop.Name, propertyValue);
							}

							foreach (var dictPairValue in baseLayout._unboundValues)
							{
								List<object> dictListValue = dictPairValue.Value;

								if (counterValue < dictListValue.Count)
								{
									dataRow.Add(dictPairValue.Key, dictListValue[counterValue]);
								}
								else
                                {
									dataRow.Add(dictPairValue.Key, null);
								}
							}

							counterValue++;

							listDictionaries.Add(dataRow);
						}

						queryable = listDictionaries.AsQueryable();
					}
                }

				var unboundColumns = baseLayout.GetUnboundColumns();
				var listColumnWithoutPrimaryKey = new List<UnboundColumn>();

				foreach (var unboundCol in unboundColumns)
				{
					if ((baseLayout._unboundValues == null || !baseLayout._unboundValues.ContainsKey(unboundCol.Key)) &&
						(baseLayout._unboundValuesKeys == null || !baseLayout._unboundValuesKeys.ContainsKey(unboundCol.Key)))
					{
						listColumnWithoutPrimaryKey.Add(unboundCol);
					}
				}

				if (listColumnWithoutPrimaryKey.Count > 0)
				{
					listDictionaries = new List<Dictionary<string, object>>();
					Dictionary<string, object> dataRow = new Dictionary<string, object>();

					foreach (var item in queryable)
					{
						if (item is Dictionary<string, object>)
						{
							dataRow = (Dictionary<string, object>)item;
						}
						else
                        {
							PropertyInfo[] properties = item.GetType().GetProperties();
							dataRow = new Dictionary<string, object>();

							foreach (PropertyInfo prop in properties)
							{
								object propertyValue = prop.GetValue(item, null);
								dataRow.Add(prop.Name, propertyValue);
							}
						}

						foreach (var col in listColumnWithoutPrimaryKey)
						{
							// If an earlier pass already added this key to the dictionary,
							// Dictionary.Add throws ArgumentException.
							dataRow.Add(col.Key, null);
						}

						listDictionaries.Add(dataRow);
					}

					queryable = listDictionaries.AsQueryable();
				}
			}

			return queryable;
        }

		private void FillColumnKeys(List<string> keys, List<GridColumn> columns)
        {
			foreach (var column in columns)
			{
				if (!keys.Contains(column.Key))
				{
					keys.Add(column.Key);
				}
			}
		}

		/// <summary>
		/// Converts a DataTable or DataSet into a queryable list of dictionaries. searchKey and
		/// searchVal restrict the rows to one parent's children. Any other source is kept as is and
		/// recorded as the original.
		/// </summary>
		internal virtual void PreprocessDataSource(string searchKey = null, object searchVal = null)
		{
			if (searchVal == null)
			{
				// A null searchVal defaults to boxed int 0. This only matters when searchKey is
				// set, since otherwise all rows are read.
				searchVal = 0;
			}

			if (DataSource != null)
			{
				if ((typeof(DataTable)).IsAssignableFrom(DataSource.GetType()) ||
					(typeof(DataSet)).IsAssignableFrom(DataSource.GetType()))
				{
					this.IsDataSetTableSource = true;

					var newList = new List<object>();

					List<GridColumn> columns;
					bool? cond;

					//If its a Datatable, we need to apply filtering manually before convert this to a queryable. 
					if (DataSource != null && (typeof(DataTable)).IsAssignableFrom(DataSource.GetType()))
					{
						var dataTable = DataSource as DataTable;

						SetPrimaryKeyFromTable(this, dataTable);

						cond = AutoGenerateColumns;
						if (cond == true)
						{
							foreach (DataColumn column in dataTable.Columns)
							{
								FillColumnKeys(ColumnKeys, Columns);

								if (ColumnKeys.Contains(column.ColumnName))
								{
									continue;
								}

								Columns.Add(new GridColumn(column.ColumnName, column.ColumnName, DataUtils.GetColumnType(column.DataType), null));
								ColumnKeys.Add(column.ColumnName);
							}
						}

						List<DataRowView> filteredRows = GetDataRowViewFiltered(dataTable.DefaultView as DataView, searchKey, searchVal);

						// exclude unbound columns for database keys access.
						columns = GetDataColumns();

						foreach (DataRowView row in filteredRows)
						{
							var d = new Dictionary<string, object>();

							for (int colIndexPosition = 0; colIndexPosition < columns.Count; colIndexPosition++)
							{
								// Unbound columns and keys missing from the table give index -1.
								// That is harmless only because unbound columns skip the ItemArray
								// read; a bound key absent from the table throws.
								int index = row.Row.Table.Columns.IndexOf(columns[colIndexPosition].Key);
								if (columns[colIndexPosition].IsUnbound)
								{
									cond = this.MergeUnboundColumns;

									// Unbound columns get a null placeholder only when merging is
									// on, so that later code can fill them into the same
									// dictionary.
									if (cond == true)
									{
										d.Add((columns[colIndexPosition]).Key, null);
									}
								}
								else
								{
									d.Add(columns[colIndexPosition].Key, row.Row.ItemArray[index]);
								}
							}

							newList.Add(d);
						}

					}
					else if (DataSource != null && (typeof(DataSet)).IsAssignableFrom(DataSource.GetType()))
					{
						DataSet dataSet = DataSource as DataSet;

						cond = this.AutoGenerateLayouts;
						// With AutoGenerateLayouts on, the first table is the root and its
						// relations build the hierarchy. Otherwise DataMember must name an
						// existing table, or the result is an empty list.
						if (cond == true && dataSet.Tables.Count > 0)
						{
							SetPrimaryKeyFromTable(this, dataSet.Tables[0]);
							ConvertDataViewRecursive(this, dataSet.Tables[0].DefaultView, newList, searchKey, searchVal);
						}
						else if (cond == false && dataSet.Tables.Contains(this.DataMember))
						{
							ConvertDataViewRecursive(this, dataSet.Tables[this.DataMember].DefaultView, newList, searchKey, searchVal);
						}
					}

					// Both OriginalDataSource and DataSource point to equivalent queryables over
					// the same list of dictionaries, so later features that replace DataSource
					// leave the original intact.
					this.OriginalDataSource = newList.AsQueryable();

					this.DataSource = newList.AsQueryable();
					return;
				}
			}

			this.OriginalDataSource = this.DataSource as IQueryable;
		}

		private void SetPrimaryKeyFromTable(GridModel model, DataTable dataTable)
		{
			if (dataTable.PrimaryKey.Length != 0)
			{
				model.PrimaryKey = dataTable.PrimaryKey[0].ColumnName;
			}
		}

		private GridColumnLayoutModel HasLayoutWithKey(GridModel model, string targetKey)
		{
			foreach (GridColumnLayoutModel child in model.ColumnLayouts)
			{
				if (child.Key == targetKey)
				{
					return child;
				}
			}

			return null;
		}

		private GridColumnLayoutModel FindLayoutByDataMember(GridModel model, string dataMember)
		{
			foreach (GridColumnLayoutModel child in model.ColumnLayouts)
			{
				if (child.DataMember == dataMember)
				{
					return child;
				}
			}

			return null;
		}

		private List<DataRowView> GetDataRowViewFiltered(DataView dataView, string searchKey, object searchVal)
		{
			var dataRowViews = new List<DataRowView>();

			//if searchKey is not null, that means we are in the case of a Master-Detail model, we need to navgigate only the children
			//based on the searchKey that it's the parent primarykey and searchVal that it's the parent primary key value.
			if (!string.IsNullOrEmpty(searchKey))
			{
				// FindRows searches on the sort key, so the view must be sorted by searchKey
				// first. This changes the Sort of the table's DefaultView for later readers too.
				dataView.Sort = searchKey;

				// searchVal must match the column's stored type; for example, the int 0 default
				// finds nothing in a string key column.
				dataRowViews = dataView.FindRows(searchVal)
												.OfType<DataRowView>()
												.ToList();

			}
			else //In the other hand, we need to navigate everything.
			{
				foreach (DataRowView row in dataView)
				{
					dataRowViews.Add(row);
				}
			}

			return dataRowViews;
		}

		private void ConvertDataViewRecursive(GridModel model, DataView dataView, List<object> newDataSource, string searchKey, object searchVal)
		{
			var table = dataView.Table;
			GridColumnLayoutModel childLayout = new GridColumnLayoutModel();

			var dataRowViews = this.GetDataRowViewFiltered(dataView, searchKey, searchVal);

			// generate the root dictionaries and process the child relations
			foreach (DataRowView row in dataRowViews)
			{
				var d = new Dictionary<string, object>();
				// Auto columns are added only when the model is the root or the layout key equals
				// this table's name, so a recursive call with the wrong table does not pollute
				// another layout's columns.
				string layoutKey = "";
				if (model is GridColumnLayoutModel)
				{
					layoutKey = (model as GridColumnLayoutModel).Key;
				}

				for (int i = 0; i < table.Columns.Count; i++)
				{
					var columnName = table.Columns[i].ColumnName;

					//find the index of the column by the column name
					var index = table.Columns.IndexOf(columnName);

					d.Add(columnName, row.Row.ItemArray[index]);

					// add this column to the grids column list
					this.FillColumnKeys(model.ColumnKeys, model.Columns);

					if (model.AutoGenerateColumns == true && !model.ColumnKeys.Contains(columnName))
					{
						if (layoutKey == "" || (layoutKey != "" && layoutKey == table.TableName))
						{
							model.ColumnKeys.Add(columnName);
							model.Columns.Add(new GridColumn(columnName, columnName, DataUtils.GetColumnType(table.Columns[i].DataType), null));
						}
					}
				}

				foreach (DataRelation rel in table.ChildRelations)
				{
					// get the child data rows under this single data row
					var child = row.CreateChildView(rel);

					// make a list to contain the children
					var childList = new List<object>();

					// With AutoGenerateLayouts off, only relations that a declared layout names
					// through DataMember are followed. Other relations of this row are skipped
					// one at a time.
					if (model.AutoGenerateLayouts == false)
					{
						childLayout = this.FindLayoutByDataMember(model, child.Table.TableName);

						if (childLayout == null)
						{
							continue;
						}
					}

					// if that data grid model does not have that child table as a column layout, we need to add it!
					childLayout = this.HasLayoutWithKey(model, child.Table.TableName);
					if (childLayout == null)
					{
						// the table does NOT have this child layout, we need to create it and add the childLayout to the models layouts
						childLayout = new GridColumnLayoutModel();
						childLayout.Key = child.Table.TableName;

						childLayout.AutoGenerateLayouts = true;
						childLayout.AutoGenerateColumns = true;

						SetPrimaryKeyFromTable(childLayout, child.Table);

						model.ColumnLayouts.Add(childLayout);
					}
					// else is not needed because we will use the existing childLayout that we found already in the column layouts

					// generate the extra dictionaries under each root dictionary
					d.Add(child.Table.TableName, childList);
					// searchKey and searchVal are passed down unchanged, so the parent's key
					// filter is also applied to every child view.
					ConvertDataViewRecursive(childLayout, child, childList, searchKey, searchVal);
				}

				// all child relations have been persisted, we need to add this dictionary
				// to the datasource list
				newDataSource.Add(d);
			}
		}

		/// <summary>
		/// Performs the initial processing in order to prepare the grid model to databind.
		/// </summary>
		public void DataBind()
		{
			// Order matters: the source must be converted first, features then transform it in
			// DataBindInternal, and only after that are layouts and columns generated from the
			// result.
			this.PreprocessDataSource(null, null);

			//Initial Call for Grid DataBind since we are in the context of the main parent.
			this.DataBindInternal();

			// If this model has layouts with unbound columns, the unbound column definition has to be changed depending on the
			// client settings mergeUnboundColumns.
			if (this.ColumnLayouts.Count > 0 || this.HasUnboundColumns())
			{
				// Unbound column definitions are rewritten for the merge setting across the whole
				// layout tree before any data is rendered.
				this.AnalyzeUnboundableColumnInColumnDefinition(this);
			}

			if (this.DataSource == null)
			{
				return;
			}

			// Captured after features may have replaced DataSource, so rendering uses the
			// transformed (paged, sorted, filtered) data.
			var dataClone = this.DataSource as IQueryable;

			// Layouts are inferred from object properties only; DataSet hierarchies were already
			// built while converting the source.
			if (this.ColumnLayouts.Count == 0 && this.AutoGenerateLayouts == true && this.IsDataSetTableSource != true)
			{
				// we need to generate the layout columns
				this.GenerateLayouts();
			}
			else
			{
				// even if layouts were specified we still need to check if we need to inherit features
				InheritFeatures();
			}

			// generate the columns for all child layouts
			if (this.ColumnLayouts.Count > 0)
			{
				GenerateLayoutColumnsRecursive(this);

				this.RenderHierarchicalQueryable(dataClone);

			}
			else
			{
				this.RenderFlatQueryable(dataClone);
			}
		}

		/// <summary>
		/// Applies a path and binds the data for a Child Layout.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="layout"></param>
		public void DataBind(string path, string layout)
		{
			GridColumnLayoutModel layoutModel = null;
			var rootLayouts = this.ColumnLayouts;

			bool found = false;
			string pk = null;
			var conv = null as object;
			var searchVal = null as object;
			var column = null as GridColumn;
			int iconv = 0;

			bool isDataSource = this.DataSource != null &&
									((typeof(DataTable)).IsAssignableFrom(this.DataSource.GetType())
									|| (typeof(DataSet)).IsAssignableFrom(this.DataSource.GetType()));

			if (this is GridColumnLayoutModel && ((GridColumnLayoutModel)this).Key == layout)
			{
				layoutModel = this as GridColumnLayoutModel;
				found = true;
			}
			else
			{
				layoutModel = FindLayout(layout, rootLayouts);
			}

			if (path != null)
			{
				var paths = path.Split('/');
				var primaryKeys = new Dictionary<string, object>();

				for (int i = 0; i < paths.Length; i++)
				{
					// Each path segment has the form "key:value", for example "OrderID:10248". A
					// segment without a colon makes keyVal[1] throw IndexOutOfRangeException.
					var keyVal = paths[i].Split(':');
					// If the same key appears twice in the path, the later segment overwrites the
					// earlier one.
					primaryKeys[keyVal[0]] = keyVal[1];
				}

				if (layoutModel == null)
				{
					throw new Exception("ColumnLayout: " + layout + " not found!");
				}

				// ForeignKey wins over PrimaryKey when both are set; the chosen key is both the
				// column searched for and the DataView sort key.
				pk = layoutModel.ForeignKey != null ? layoutModel.ForeignKey : layoutModel.PrimaryKey;

				searchVal = null;
				column = null;

				if (found)
				{
					conv = primaryKeys[layoutModel.ForeignKey];
				}
				else
				{
					conv = MatchRelation(pk, primaryKeys, this, layout);
				}
				foreach (var col in GetDataColumns(layoutModel))
				{
					if (col.Key == pk)
					{
						if (col.DataType == "number")
						{
							// Throws FormatException if the path value for a "number" column is
							// not an integer, or ArgumentNullException if conv is not a string.
							searchVal = int.Parse(conv as string);
						}
						else
						{
							searchVal = conv;
						}
						column = col;
						break;
					}
				}

				//Check if is an integer to apply filtering as number because it's working as Id in the database.
				if (int.TryParse(conv as string, out iconv))
				{
					searchVal = iconv;
				}

				// With the default searchVal of 0 when none was found, a DataView source is
				// filtered to rows whose key equals 0.
				this.PreprocessDataSource(pk, searchVal);

				var queryable = this.DataSource as IQueryable;

				string[] keys;
				object[] values;
				GridColumn[] columns;

				// A composite key is written comma-separated, for example "A,B" with value "1,2",
				// and is split pairwise into keys and values. The counts must match, or values[i]
				// runs out of range.
				if (pk.IndexOf(",") != -1)
				{
					keys = pk.Split(',');
					values = ((string)conv).Split(',');
					columns = new GridColumn[keys.Length];

					for (int i = 0; i < keys.Length; i++)
					{
						foreach (var col in layoutModel.Columns)
						{
							if (col.Key == keys[i])
							{
								columns[i] = col;
								break;
							}
						}
					}
				}
				else
				{
					keys = new string[] { pk };
					columns = new GridColumn[] { column };
					values = new object[] { conv };
				}

				// DataTable and DataSet sources were already narrowed by PreprocessDataSource
				// through DataView.FindRows, so the LINQ equality filter is applied only to other
				// sources.
				if (!isDataSource)
				{
					var expressions = new List<FilterExpression>();

					for (int i = 0; i < keys.Length; i++)
					{
						var expr = new FilterExpression();
						expr.Column = columns[i];
						expr.Key = keys[i];
						expr.Logic = "AND";
						expr.Condition = "equals";
						// Values that are not strings become null here, so for a single key the
						// filter expression is null whenever conv came from MatchRelation as a
						// non-string.
						expr.Expr = values[i] as string;

						expressions.Add(expr);
					}

					queryable = queryable.Where(expressions.BuildPredicate(null));
				}

				this.DataSource = queryable;
			}

			InheritFeatures();


            // Swaps the child layout's columns, features, nested layouts, keys and unbound data
            // onto this model, then binds it as a flat grid. After this call, this instance
            // describes the child layout and no longer the root.
            this.Columns = layoutModel.Columns;
            this.Features = layoutModel.Features;
			this.ColumnLayouts = layoutModel.ColumnLayouts;

            this.PrimaryKey = layoutModel.PrimaryKey;						
			// The multi-column-header check is cached per instance, so it must be reset once the
			// columns have been replaced, or GetDataColumns would return the old layout's
			// flattened columns.
			this._isMultiColumnHeaderCheck = false;
			this._dataColumns = this.GetDataColumns(layoutModel);
			this._unboundValues = layoutModel._unboundValues;
			this._unboundValuesKeys = layoutModel._unboundValuesKeys;
			this.MergeUnboundColumns = layoutModel.MergeUnboundColumns;
			this.DataBind();
		}

		internal object MatchRelation(string primaryKey, Dictionary<string, object> primaryKeys, IGridModel layout, string layoutKey)
		{
			string key = null;
			object val = null;

			//loop over each layout in the layout tree
			foreach (GridColumnLayoutModel child in layout.ColumnLayouts)
			{
				//get the layout from the primaryKeys based off the PK's of the layouts
				//we keep a running list of each PK encountered during a row so that we can just get the previously found PK during recursion
				if ((child.ForeignKey != null && child.ForeignKey == primaryKey) || child.PrimaryKey == primaryKey)
				{
					//we must have found our layout so match it and set the key, note we always need to check the layout first and try to match it sice our expected layout may have no further child layouts
					if (layoutKey == child.Key)
					{
						// The value is looked up by the parent layout's primary key, not by the
						// child's key. That key must appear in the path, or the dictionary indexer
						// throws KeyNotFoundException.
						key = layout.PrimaryKey;
						val = primaryKeys[key];
						break;
					}
				}

				// we didnt find the layout so we must check children
				if (child.ColumnLayouts.Count > 0)
				{
					// Depth-first search: the first non-null value found in any subtree ends the
					// scan of the remaining siblings.
					val = MatchRelation(primaryKey, primaryKeys, child, layoutKey);

					if (val != null)
					{
						break;
					}
				}
			}

			return val;
		}

		internal GridColumnLayoutModel FindLayout(string layout, List<IGridModel> rootLayouts)
		{
			GridColumnLayoutModel foundLayout = null;
			foreach (GridColumnLayoutModel rootLayout in rootLayouts)
			{
				if (rootLayout.Key == layout)
				{
					return rootLayout;
				}

				if (rootLayout.ColumnLayouts.Count > 0)
				{
					foundLayout = FindLayout(layout, rootLayout.ColumnLayouts);
					// When the key is not found in a subtree, foundLayout stays null and the loop
					// moves on to the next root layout, so the result is null only if no layout at
					// any depth matches.
					if (foundLayout != null && foundLayout.Key == layout)
					{
						break;
					}
				}
			}

			return foundLayout;
		}

		/// <summary>
		/// Create LargeJsonResult object from IQueryable
		/// </summary>
		/// <param name="queryable">IQueryable to create LargeJsonResult for</param>
		/// <returns>LargeJsonResult object</returns>
		protected virtual LargeJsonResult ProcessDataToJsonResult(IQueryable queryable)
		{
			// The compact form writes each record as an array in column order instead of key and
			// value pairs.
			if (this.GenerateCompactJSONResponse == true)
			{
				return DataUtils.ArraysToJSON(this.ToArrays(queryable));
			}

			return DataUtils.QueryableToJSON(queryable);
		}

		private void RenderFlatQueryable(IQueryable queryable)
		{
			WrappedGridResponse resp;
			bool hasUnboundColumns = this.HasUnboundColumns();
			// Unbound values reach the client as metadata unless merging is on and unbound columns
			// exist; in that case the records themselves are rebuilt with the values filled in.
			if (this.MergeUnboundColumns == false || !hasUnboundColumns)
			{
				this.DataView = this.ProcessDataToJsonResult(queryable);
				resp = new WrappedGridResponse(this.DataView.Data, this);
				if (hasUnboundColumns)
				{
					this.SetUnboundValuesInGridResponse(resp, this);
				}
			}
			else
			{
				// Set values of unbounded columns in the dictionaries
				var data = new List<object>();
				// MergeUnboundValues appends records to the list that resp wraps.
				this.DataView = new LargeJsonResult { JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet, Data = data };
				resp = new WrappedGridResponse(data, this);

				this.MergeUnboundValues(queryable, resp, this);
			}

            this.DataView.Data = resp;

			// Hook for subclasses, called after the data is wrapped and before features adjust the
			// response.
			this.PreProcessResponse(this.DataView);

			// allow features to reconfigure the response
			foreach (var feature in this.Features)
			{
				feature.HandleResponse(this.DataView);
			}

			((WrappedGridResponse)this.DataView.Data).ProcessMetadata();
		}

		internal virtual void PreProcessResponse(LargeJsonResult result)
		{
		}

		/// <summary>
		/// When layouts are present we need to recursively render the queryable based on
		/// this layout and then all child layouts below this one
		/// </summary>
		/// <param name="queryable"></param>
		private void RenderHierarchicalQueryable(IQueryable queryable)
		{
			var data = new List<object>();

			this.DataView = new LargeJsonResult { JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet, Data = data };
			var response = new WrappedGridResponse(data, this);

			// Features handle the root response before the records are filled in; child responses
			// are handled per child during recursion.
			this.DataView.Data = response;

			// handling the response occurs on initial pass for the top level grid model
			foreach (var feature in this.Features)
			{
				feature.HandleResponse(response);
			}

			RenderHierarchicalQueryableRecursive(queryable, response, this);
		}
		private List<GridColumn> GetLayoutColumns(List<GridColumn> columns, out bool isMultiColumnHeader)
		{
			isMultiColumnHeader = false;

			List<GridColumn> layoutColumns = new List<GridColumn>();
			foreach (GridColumn column in columns)
			{
				// Group columns are replaced by their leaf columns, depth-first; for example, A,
				// G(B, C), D becomes A, B, C, D.
				if (column.Group.Count == 0)
				{
					layoutColumns.Add(column);
					continue;
				}

				foreach (GridColumn groupColumn in this.GetLayoutColumns(column.Group, out isMultiColumnHeader))
				{
					layoutColumns.Add(groupColumn);
				}

				isMultiColumnHeader = true;
			}

			return layoutColumns;
		}

		private bool CheckIsMultiColumnHeader()
		{
			foreach (GridColumn column in this.Columns)
			{
				if (column.Group.Count > 0)
				{
					// at least one of the columns is defined with more than 0 group items 
					return true;
				}
			}

			return false;
		}

		private void SetUnboundValuesInGridResponse(WrappedGridResponse response, GridModel baseLayout)
		{
			bool hasPrimaryKey = !string.IsNullOrEmpty(baseLayout.PrimaryKey);
			if (baseLayout._unboundValuesKeys != null && baseLayout._unboundValuesKeys.Count > 0 && hasPrimaryKey)
			{
				// Primary keys are turned into strings because JSON object keys must be strings;
				// for example, key 10248 becomes "10248".
				var unboundValuesDict = baseLayout._unboundValuesKeys.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToDictionary(kvp1 => kvp1.Key.ToString(), kvp1 => kvp1.Value));
				response.AddMetadata("unboundValues", unboundValuesDict);
			}

			// Positional lists are sent only when there is no primary key; if there is one, key
			// maps are the only form sent.
			if (baseLayout._unboundValues != null && baseLayout._unboundValues.Count > 0 && !hasPrimaryKey)
			{
				response.AddMetadata("unboundValues", baseLayout._unboundValues);
			}
		}

		private void AnalyzeUnboundableColumnInColumnDefinition(GridModel layout)
        {
			// Each layout uses its own merge setting, not the root's.
			bool isNotMerged = layout.MergeUnboundColumns == false;

			foreach (var column in layout.GetDataColumns())
			{
				if (column.IsUnbound)
				{
					((UnboundColumn)column).SetUnboundColumn(isNotMerged);
				}
			}

			if (layout.ColumnLayouts != null && layout.ColumnLayouts.Count > 0)
			{
				foreach (GridModel childLayout in layout.ColumnLayouts)
				{
					AnalyzeUnboundableColumnInColumnDefinition(childLayout);
				}
			}
		}

		private void RenderHierarchicalQueryableRecursive(IQueryable queryable, WrappedGridResponse response, GridModel baseLayout)
		{
			// we need to determine if we are using a proper Type or using a Dictionary<string, object>
			bool? isList = null;
			Type type = baseLayout.ModelType;
			int counterRow = 0;

			bool containsPKForUnbound = false;
			bool containsbUnboundValuesKeys = false;
			bool containsUnboundValuesList = false;

            if (baseLayout.HasUnboundColumns())
            {
				this.GetUnboundColumnKeys(baseLayout, queryable);

				// Without merging, unbound values travel as response metadata instead of being
				// written into each record.
				if (baseLayout.MergeUnboundColumns == false)
				{
					this.SetUnboundValuesInGridResponse(response, baseLayout);
				}
				else
				{
					containsPKForUnbound = !string.IsNullOrEmpty(baseLayout.PrimaryKey);
					containsbUnboundValuesKeys = (containsPKForUnbound && baseLayout._unboundValuesKeys != null && baseLayout._unboundValuesKeys.Count > 0);
					containsUnboundValuesList = baseLayout._unboundValues != null && baseLayout._unboundValues.Count > 0;
				}
			}

			foreach (var record in queryable)
			{
				if (isList == null)
				{
					if (record is Dictionary<string, object>)
					{
						isList = false;
					}
					else
					{
						isList = true;
					}
				}

				// We will need to initialize the Type used in the Data Source
				if (type == null && isList.Value)
				{
					type = record.GetType();
					this.ModelType = type;
				}

				var d = new Dictionary<string, object>();

				List<GridColumn> columns = GetDataColumns(baseLayout);

				
				foreach (GridColumn column in columns)
				{
					if (column.IsUnbound)
					{
						if (baseLayout.MergeUnboundColumns == true)
						{
							// A merged unbound value is looked up by primary key when key maps
							// exist; otherwise it is taken by row position counterRow, or left
							// null when the list is shorter.
							this.InsertUnboundValueDataRecord(d, baseLayout, columns, record, type, isList, column.Key, containsbUnboundValuesKeys, containsUnboundValuesList, containsPKForUnbound, counterRow);
						}
					}
					else if (column.Key != null)
					{
						if (isList.Value)
						{
							PropertyInfo propInfo = type.GetProperty(column.Key);
							d[column.Key] = propInfo.GetValue(record, new object[] { });
						}
						else
						{
							d[column.Key] = ((Dictionary<string, object>)record)[column.Key];
						}
					}

				}


				// Child data is embedded only when LoadOnDemand is explicitly false; null or true
				// gives each child an empty response to be fetched later.
				if (baseLayout.LoadOnDemand != null && baseLayout.LoadOnDemand == false)
				{
					foreach (GridColumnLayoutModel childLayout in baseLayout.ColumnLayouts)
					{
						var subResponseData = new List<object>();

						// we really dont even need the value of this other than to determine that the data exists
						// hence the initial reason for the sub-response
						var val = null as object;

						if (isList.Value)
						{
							// Each child layout's Key must name a property or dictionary entry of
							// the record, or this throws.
							val = type.GetProperty(childLayout.Key).GetValue(record, new object[] { });
						}
						else
						{
							val = ((Dictionary<string, object>)record)[childLayout.Key];
						}

						// if the val is null then we need to create a response with null records
						if (val == null)
						{
							d[childLayout.Key] = new WrappedGridResponse(subResponseData, childLayout);
							continue;
						}

						IQueryable childQueryable;

						// Every IQueryable is also an IEnumerable, so the branch below is never
						// reached; anything else that is not null throws.
						if (val is IEnumerable)
						{
							childQueryable = ((IEnumerable)val).AsQueryable();
						}
						else if (val is IQueryable)
						{
							childQueryable = (IQueryable)val;
						}
						else
						{
							throw new Exception("The supplied DataSource for layout: " + childLayout.Key +
								" must be of type IEnumerable or IQueryable");
						}

						var queryString = (this.HtmlHelper != null) ?
							this.HtmlHelper.ViewContext.HttpContext.Request.QueryString :
							System.Web.HttpContext.Current.Request.QueryString;


						var subResponse = new WrappedGridResponse(subResponseData, childLayout);

						foreach (var feature in childLayout.Features)
						{
							// DataSource is re-set before each feature because a feature may read
							// it; the transformed queryable from the previous feature is chained
							// through childQueryable.
							childLayout.DataSource = childQueryable;
							feature.TransformDataSource(
								queryString == null ? new NameValueCollection() : queryString,
								childLayout,
								out childQueryable);

							feature.HandleResponse(subResponse);
						}

						d[childLayout.Key] = subResponse;

						// Recursion uses the feature-transformed child data, so paging and sorting
						// apply per child collection.
						this.RenderHierarchicalQueryableRecursive(childQueryable, subResponse, childLayout);
					}
				}
				else
				{
					foreach (GridColumnLayoutModel childLayout in baseLayout.ColumnLayouts)
					{
						var subResponse = new WrappedGridResponse(new List<object>(), childLayout);
						d[childLayout.Key] = subResponse;
					}
				}

				((IList)response.Records).Add(d);
				counterRow++;
			}

			response.ProcessMetadata();
		}

		private void InheritFeatures()
		{
			// if some features are marked inheritable
			// they should be passed down to child data sources as well
			foreach (var feature in this.Features)
			{
				if (feature is GridInheritableFeature)
				{
					var fil = feature as GridInheritableFeature;
					if (fil.Inherit == true)
					{
						foreach (var childLayout in this.ColumnLayouts)
						{
							this.InheritFeaturesRecursive((feature as GridInheritableFeature), childLayout);
						}
					}
				}
			}
		}

		private void InheritFeaturesRecursive(GridInheritableFeature f, IGridModel model)
		{
			// add it to the top layout
			bool alreadyPresent = false;
			foreach (var feature in model.Features)
			{
				if (feature.Name == f.Name)
				{
					alreadyPresent = true;
					break;
				}
			}

			if (alreadyPresent)
			{
				return;
			}

			model.Features.Add(f);

			// go down the grid tree
			foreach (var childModel in model.ColumnLayouts)
			{
				this.InheritFeaturesRecursive(f, childModel);
			}
		}

		/// <summary>
		/// Expression.TypeAs cannot target a non-nullable value type, so such types need
		/// Expression.Convert. Nullable&lt;T&gt; is allowed with TypeAs and yields null on a
		/// mismatch instead of throwing.
		/// </summary>
		private UnaryExpression GetConversion(Type type, Expression expression)
		{
			if (type.IsValueType && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>)))
			{
				return Expression.Convert(expression, type);
			}
			else
			{
				return Expression.TypeAs(expression, type);
			}
		}

		/// <summary>
		/// Reads a property value through a compiled and cached accessor.
		/// </summary>
		/// <param name="record">The object to read from</param>
		/// <param name="type">The type of the object</param>
		/// <param name="piout">The property to read, or null to look it up by name</param>
		/// <param name="propertyName">The name of the property, used when given</param>
		/// <returns>The property value</returns>
		protected object GetValueFast(object record, Type type, PropertyInfo piout, string propertyName)
		{
			// The cache key joins the type's full name and the property name with no separator, so
			// two different type and property pairs can produce the same key and share one
			// accessor.
			string key = type.FullName + (propertyName == null ? piout.Name : propertyName);
			// Only the most recently used accessor stays in the getPropertyValue field, so
			// repeated reads of the same property skip the dictionary lookup; a change of key
			// triggers a lookup, or a compile on a miss.
			if (currentKey != key)
			{
				currentKey = key;
				if (!getPropertyValueDictionary.TryGetValue(currentKey, out getPropertyValue))
				{
					PropertyInfo propInfo = null;
					if (piout == null)
					{
						propInfo = type.GetProperty(propertyName);
					}
					else
					{
						propInfo = piout;
					}

					ParameterExpression param = Expression.Parameter(typeof(object), "obj");
					// Value-type records are unboxed with Convert; reference and Nullable types
					// use TypeAs. The property value is then boxed to object so every accessor has
					// the same Func<object, object> shape.
					UnaryExpression body = Expression.TypeAs(Expression.Property(GetConversion(type, param), propInfo), typeof(object));
					getPropertyValue = (Func<object, object>)Expression.Lambda(body, param).Compile();
					getPropertyValueDictionary.Add(currentKey, getPropertyValue);
				}
			}

			return getPropertyValue(record);
		}

		internal void DataBindInternal()
		{
			if (DataSource == null)
			{
				// check the template columns for date and time, and if they do exist
				// we need to update the grid model in order to force transformations
				// on the datasource
				foreach (var column in this.Columns)
				{
					if (column.DataType == "date" || column.DataType == "time")
					{
						if (!this.LocalSchemaTransform.HasValue)
						{
							this.LocalSchemaTransform = true;
						}

						break;
					}
				}

				return;
			}

			var queryable = this.DataSource as IQueryable;

			var queryString = (this.HtmlHelper != null) ?
				this.HtmlHelper.ViewContext.HttpContext.Request.QueryString
				: HttpContext.Current == null ? new NameValueCollection() :
				HttpContext.Current.Request.QueryString;

			// For POST requests, a JSON body is merged into the query-string parameters, so
			// features read paging, sorting and filtering from either place.
			if (HttpContext.Current != null &&
				HttpContext.Current.Request.HttpMethod == "POST")
			{
				Stream inputStream = this.HtmlHelper != null
					? this.HtmlHelper.ViewContext.HttpContext.Request.InputStream
					: HttpContext.Current.Request.InputStream;

				// The input stream may already have been read during model binding, so it is
				// rewound to the start before reading.
				inputStream.Seek(0, SeekOrigin.Begin);
				string inputString = new StreamReader(inputStream).ReadToEnd();
				if ((inputString.StartsWith("{") && inputString.EndsWith("}"))
					|| (inputString.StartsWith("[") && inputString.EndsWith("]")))
				{
					try
					{
						// Only a flat object of string values deserializes here; arrays or nested
						// values throw and are ignored by the empty catch, leaving only the query
						// string in use.
						Dictionary<string, string> post = JsonConvert.DeserializeObject<Dictionary<string, string>>(inputString);
						if (post != null)
						{
							// Copying into a new NameValueCollection leaves the request's
							// read-only QueryString untouched; a key present in both places keeps
							// both values.
							queryString = post.Aggregate(new NameValueCollection(queryString), (seed, current) =>
							{
								seed.Add(current.Key, current.Value);
								return seed;
							});
						}
					}
					catch (Exception)
					{

					}


				}
			}

			// generate the columns based on the grid model data source before we 
			// need to check if we need to inherit features as well
			var columns = this.GetDataColumns();

			// A DataTable or DataSet source already generated its columns during preprocessing, so
			// reflection-based generation is skipped for it.
			var cond = AutoGenerateColumns;
			if (cond == true && IsDataSetTableSource != true)
			{
				// we need to generate the columns from the reflective type
				this.GenerateColumns();
			}
			else
			{
				// check the template columns for date and time, and if they do exist
				// we need to update the grid model in order to force transformations
				// on the datasource
				foreach (var column in this.Columns)
				{
					if (column.DataType == "date" || column.DataType == "time")
					{
						if (!this.LocalSchemaTransform.HasValue)
						{
							this.LocalSchemaTransform = true;
						}

						break;
					}
				}
			}

			foreach (var column in this.Columns)
			{
				if (column.HeaderText == null)
				{
					column.HeaderText = column.Key;
				}
			}

			CheckNullables();

			// Positional unbound values must be converted to primary-key maps before features page
			// or sort the data, because row positions change afterwards.
			this.GetUnboundColumnKeys(this, queryable);
			// update any columns from the query string
			this.UpdateColumnTypes(queryString);

			// Transformations will focus on the base layout always.
			this.TransformDatasource(queryString, queryable);
		}

		/// <summary>
		/// Each feature receives the queryable left by the previous one, so the order of features
		/// is the order in which transformations compose.
		/// </summary>
		internal virtual void TransformDatasource(NameValueCollection queryString, IQueryable queryable)
		{
			foreach (var feature in this.Features)
			{
				//Do the necessary parsing operation request you prioritize for you datasource.
				feature.TransformDataSource(
					queryString == null ? new NameValueCollection() : queryString,
					this,
					out queryable);

				// DataSource is updated after every feature so the next feature, and later column
				// generation, see the transformed data.
				this.DataSource = queryable;
			}
		}

		private void GenerateColumns()
		{
			if (DataSource == null)
			{
				return;
			}

			if (!(DataSource is IQueryable))
			{
				throw new Exception(SR.GetString("Grid_MustImplementIQueryable"));
			}

			var properties = ((IQueryable)DataSource).ElementType.GetProperties();

			foreach (var propInfo in properties)
			{
				if (ShouldAutoGenerate(propInfo))
				{
					// Only strings are kept among IEnumerable properties; other collections are
					// left out of the columns because they become child layouts.
					bool isEnumerable = null != propInfo.PropertyType.GetInterface(typeof(IEnumerable).Name)
						|| null != propInfo.PropertyType.GetInterface(typeof(IEnumerable<>).Name);
					if (isEnumerable && propInfo.PropertyType == typeof(string))
					{
						// special string case which implements IEnumerables
					}
					else if (isEnumerable)
					{
						continue;
					}
					GridColumn column = new GridColumn();
					column.Key = propInfo.Name;
					column.HeaderText = propInfo.Name;
					column.Width = null;
					column.DataType = DataUtils.GetColumnType(propInfo.PropertyType);

					if (column.DataType == "date" || column.DataType == "time")
					{
						if (!this.LocalSchemaTransform.HasValue)
						{
							this.LocalSchemaTransform = true;
						}
					}

					// List.Contains uses GridColumn equality, which is not shown here; a duplicate
					// is skipped only if that equality treats matching columns as equal.
					if (!this.GetDataColumns().Contains(column))
					{
						this.Columns.Add(column);
						// Writes into the multi-header cache as well, so a cached flattened list
						// stays in step with Columns.
						this._dataColumns.Add(column);
						this.ColumnKeys.Add(propInfo.Name);
					}
				}
			}

			this.DidGenerateColumns = true;

		}

		private void UpdateColumnTypes(NameValueCollection queryString)
		{
			// Get the datacolumns excluding the column that match the unboundvalues.
			List<GridColumn> columns = this.GetDataColumns();

			if (columns == null || columns.Count == 0)
			{
				return;
			}

			foreach (string q in queryString.Keys)
			{
				if (string.IsNullOrEmpty(q))
				{
					continue;
				}

				// Only keys starting with "sort", "filter" or "Summaries" are considered. The text
				// in parentheses names a column and its type, for example "filter(Price:number)"
				// sets Price to "number".
				if (!q.StartsWith("sort") &&
					!q.StartsWith("filter") &&
					!q.StartsWith("Summaries"))
				{
					continue;
				}

				if (q.IndexOf("(") <= -1)
				{
					continue;
				}

				// Everything after the first "(" is taken, with all parentheses removed, so any
				// trailing text after ")" becomes part of the type string.
				var innerPart = q.Substring(q.IndexOf("(")).Replace("(", "").Replace(")", "");
				var colonIndex = innerPart.IndexOf(":", StringComparison.Ordinal);
				if (colonIndex <= -1)
				{
					continue;
				}

				var columnKey = innerPart.Substring(0, colonIndex);
				var columnType = innerPart.Substring(colonIndex + 1);

				var column = columns.FirstOrDefault(c => c.Key == columnKey);
				if (column == null)
				{
					continue;
				}

				if (column.DataType != columnType)
				{
					column.DataType = columnType;
				}
			}
		}

		private bool ShouldAutoGenerate(PropertyInfo prop)
		{
			// Only properties with a public getter qualify; a property with
			// [Display(AutoGenerateField = false)] is also excluded.
			if (!(prop.CanRead && prop.GetGetMethod() != null && prop.GetGetMethod().IsPublic))
			{
				return false;
			}

			foreach (object attr in prop.GetCustomAttributes(true))
			{
				var display = attr as System.ComponentModel.DataAnnotations.DisplayAttribute;
				if (display != null)
				{
					var cond = display.GetAutoGenerateField();
					if (cond == false)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Verify if the Grid column's datatype is Nullable.
		/// </summary>
		private void CheckNullables()
		{
			if (DataSource == null)
			{
				return;
			}

			if (!(DataSource is IQueryable))
			{
				throw new Exception(SR.GetString("Grid_MustImplementIQueryable"));
			}

			var properties = ((IQueryable)DataSource).ElementType.GetProperties();

			//Iterate over each property in the element
			foreach (var prop in properties)
			{
				var propName = prop.Name;
				var propType = prop.PropertyType;

				// Identifiy the column for the data source in which we should set the nullable
				foreach (var col in this.Columns)
				{
					if (propName == col.Key)
					{
						// Only Nullable<T> value types are flagged; reference-type properties
						// never set Nullable here.
						if (propType.IsGenericType && propType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                        {
							col.Nullable = true;
						}
						break;
					}
				}
			}
		}

		private void GenerateLayouts()
		{
			if (DataSource == null)
			{
				return;
			}

			if (!(DataSource is IQueryable))
			{
				throw new Exception(SR.GetString("Grid_MustImplementIQueryable"));
			}

			GenerateLayoutsRecursive(DataSource, this);

		}

		private void GenerateLayoutsRecursive(object ds, GridModel parent)
		{
			Type type = parent.ModelType;

			bool hasLayouts = false;

			// if the ds is null, we need to return
			if (ds == null)
			{
				return;
			}

			// if we are here - the ds is an IQueryable
			foreach (var item in ds as IQueryable)
			{
				// Null records are skipped. The element type is taken from the first non-null
				// record unless ModelType was already set.
				if (item == null)
				{
					continue;
				}

				if (type == null)
				{
					parent.ModelType = item.GetType();
					type = parent.ModelType;
				}
				var properties = type.GetProperties();

				foreach (var propInfo in properties)
				{
					if (!ShouldAutoGenerate(propInfo))
					{
						continue;
					}

					var propType = propInfo.PropertyType;

					var isEnumerable =
						propType.GetInterface(typeof(IEnumerable).Name) != null
							|| propType.GetInterface(typeof(IEnumerable<>).Name) != null;

					if (!isEnumerable || propType.FullName == typeof(string).FullName) // no point on adding a layout if its not a child collection or string
					{
						continue;
					}

					hasLayouts = true;

					var layout = new GridColumnLayoutModel();
					layout.Key = propInfo.Name;

					// If the child Layout already exists, we need to replace the existing one with the new Key.
					bool newLayout = true;
					foreach (GridColumnLayoutModel currColumnLayout in parent.ColumnLayouts)
					{
						if (currColumnLayout.Key == layout.Key)
						{
							newLayout = false;
							layout = currColumnLayout;
							// If child layout is eclared, no need to add it, and we need to have the same child layout. 
							break;
						}
					}

					if (newLayout)
					{
						// This is the first time we call GenerateLayouts, so it's a new child layout.
						parent.ColumnLayouts.Add(layout);

						// Check QueryString params
						var queryString = System.Web.HttpContext.Current.Request.QueryString;

						// When the request targets this layout by key, the features requested for
						// it replace any the layout had.
						if (queryString["layout"] != null && queryString["layout"] == layout.Key)
						{
							layout.Features = GridDataSourceActionAttribute.InferFeatures(queryString, null);
						}

						foreach (var gridFeaturePro in parent.Features)
						{
							if (gridFeaturePro is GridInheritableFeature)
							{
								var fil = (gridFeaturePro as GridInheritableFeature);
								if (fil.Inherit == true)
								{
									var featureAlreadyPresent = false;
									foreach (var gridFeatureChild in layout.Features)
									{
										if (gridFeatureChild.Name == fil.Name)
										{
											featureAlreadyPresent = true;
											break;
										}
									}

									if (!featureAlreadyPresent)
									{
										// the grid model has an inheritable feature that does not exist in the child layout
										// so we need to add that inherited feature to the new layout
										layout.Features.Add(fil);
									}

								}

							}

						}
					}

					var child = propInfo.GetValue(item, new object[] { });


					// if child is not null
					//    we need to generate the children layouts
					if (child is IQueryable)
					{
						GenerateLayoutsRecursive(child, layout);
					}
					else if (child is IEnumerable)
					{
						child = ((IEnumerable)child).AsQueryable();
						GenerateLayoutsRecursive(child, layout);
					}
				}

				// If the first non-null record has no collection properties, the rest are skipped.
				// Otherwise every record is scanned and can recurse into its children.
				if (!hasLayouts)
				{
					return;
				}
			}
		}

		private void GenerateLayoutColumnsRecursive(GridModel parent)
		{
			// for each of the layouts, we need to re-execute the queryable to retrieve the data source in order
			// for the child data to be available
			foreach (GridColumnLayoutModel currColumnLayout in parent.ColumnLayouts)
			{
				var queryable = parent.DataSource as IQueryable;

				if (queryable == null)
				{
					return;
				}

				bool existInQueryable;
				var cond = currColumnLayout.AutoGenerateColumns;
				// A layout with AutoGenerateColumns left unset (null) still gets its columns
				// generated; only an explicit false skips it.
				if (cond != false)
				{
					existInQueryable = false;
					foreach (var item in queryable)
					{

						// the currColumnLayout contained column definitions, we need to use the record to
						// retrieve the data and instantiate the new queryable for the child Grid
						// we use this sortExpression in order to be able to run the callBack and get all the data
						// for all Columns, so that Child Grids can be binded.
						var sortExpression = new SortExpression();
						sortExpression.Mode = SortMode.Ascending;

						// Both branches take the first column's key, so a parent with a primary
						// key but no columns throws ArgumentOutOfRangeException here.
						if (parent.PrimaryKey != null)
						{
							sortExpression.Key = parent.Columns[0].Key;
						}
						else if (parent.Columns.Count > 0)
						{
							sortExpression.Key = parent.Columns[0].Key;
						}
						else if (parent.Columns.Count == 0)
						{
							throw new Exception(SR.GetString("Grid_NoColumnsInParent"));
						}

						var sortExpressions = new List<SortExpression>();
						sortExpressions.Add(sortExpression);

						// A null record ends column generation for this parent and for all of its
						// remaining layouts.
						if (item == null)
							return;

						Type type = parent.ModelType;
						if (type == null)
						{
							type = item.GetType();
							parent.ModelType = type;
						}

						var properties = type.GetProperties();

						foreach (var prop in properties)
						{
							if (prop.Name != currColumnLayout.Key)
							{
								continue;
							}

							// if this currColumnLayout has all children generated, dont bother generating columns for it because it would 
							// get us into an infinite loop.
							bool allChildrenGenerated = true;
							// Stops recursion once every auto-generating layout below has columns,
							// which would otherwise loop on self-referencing object graphs.
							AllChildrenGenerated(currColumnLayout, ref allChildrenGenerated);

							if (allChildrenGenerated)
							{
								existInQueryable = true;
								break;
							}
							var childVal = prop.GetValue(item, new object[] { });

							if (childVal is IQueryable)
							{
								// The child layout takes its data from the first record found, so
								// its columns reflect that record's children only.
								currColumnLayout.DataSource = childVal;
							}
							else if (childVal is IEnumerable)
							{
								currColumnLayout.DataSource = ((IEnumerable)childVal).AsQueryable();
							}
							else
							{
								currColumnLayout.DataSource = childVal;
							}

							if (!currColumnLayout.DidGenerateColumns)
							{
								currColumnLayout.GenerateColumns();
							}

							this.GenerateLayoutColumnsRecursive(currColumnLayout);

							break;
						}

						if (existInQueryable)
						{
							break;
						}
					}// End foreach queryable.
				}// end IF
			} // End foreach columnLayout
		}

		/// <summary>
		/// The flag is cleared by any layout in the subtree that auto-generates columns and has not
		/// generated them yet; layouts with AutoGenerateColumns off count as done.
		/// </summary>
		private void AllChildrenGenerated(GridModel model, ref bool allChildrenGenerated)
		{
			if (!model.DidGenerateColumns)
			{
				var cond = model.AutoGenerateColumns;
				if (cond == true)
				{
					allChildrenGenerated = false;
					return;
				}
			}

			foreach (GridColumnLayoutModel childLayout in model.ColumnLayouts)
			{
				AllChildrenGenerated(childLayout, ref allChildrenGenerated);
			}
		}

		private string GetDataSourceType(ClientDataSourceType type)
		{
			switch (type)
			{
				case ClientDataSourceType.Array:
					return "array";
				case ClientDataSourceType.Function:
					return "function";
				case ClientDataSourceType.HtmlTableDOM:
					return "htmlTableDom";
				case ClientDataSourceType.HtmlTableId:
					return "htmlTableId";
				case ClientDataSourceType.HtmlTableString:
					return "htmlTableString";
				case ClientDataSourceType.JSON:
					return "json";
				case ClientDataSourceType.NotSet:
					return "unknown";
				case ClientDataSourceType.XML:
					return "xml";
				default:
					return "unknown";
			}
		}

		#region APIs
		/// <summary>
		/// Provides programmatic access to retrieve the full data available to the Grid.
		/// </summary>
		/// <returns>The JSON result</returns>
		public JsonResult GetData()
		{
			// perform the initial bindings in order to populate the dataview
			DataBind();

			// just return the data view volume
			return this.DataView;
		}

		/// <summary>
		/// Provides programmatic access to retrieve specific data available to the Grid.
		/// </summary>
		/// <param name="path">path</param>
		/// <param name="layout">layout</param>
		/// <returns>The JSON result</returns>
		public JsonResult GetData(string path, string layout)
		{
			// perform the initial bindings in order to populate the dataview
			DataBind(path, layout);

			// just return the data view volume
			return this.DataView;
		}
		#endregion

		/// <summary>
		/// Creates strongly typed transaction list from transaction post data 
		/// </summary>
		/// <typeparam name="T">transaction type</typeparam>
		/// <param name="postdata">POST data</param>
		/// <returns>List of transaction items</returns>
		public List<Transaction<T>> LoadTransactions<T>(string postdata) where T : class
		{
			// Throws JsonReaderException on malformed post data; empty input returns null.
			return JsonConvert.DeserializeObject<List<Transaction<T>>>(postdata);
		}

		/// <summary>
		/// Takes json string representing DateTime object and returns DateTime object from it
		/// </summary>
		/// <param name="value">JSON string</param>
		/// <returns>DateTime instance</returns>
		public static DateTime JsonStringToDateTime(string value)
		{
			var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(ConvertDateTime));
			var encoding = new UTF8Encoding();
			// The value is placed inside a JSON string with no escaping; a quote in value yields
			// invalid JSON and ReadObject throws.
			var dateTimeObj = (ConvertDateTime)dataContractJsonSerializer.ReadObject(new MemoryStream(encoding.GetBytes("{ \"value\": \"" + value + "\"}")));
			return dateTimeObj.value;
		}

		[System.Runtime.Serialization.DataContract]
		class ConvertDateTime
		{
			[System.Runtime.Serialization.DataMember]
			public DateTime value;
		}

		

		internal virtual List<object[]> ToArrays(IQueryable queryable)
		{
			List<object[]> results = new List<object[]>();
			ColumnKeys = new List<string>();
			foreach (var column in this.Columns)
			{
				ColumnKeys.Add(column.Key);
			}

			Type t = null;
			foreach (var queryResult in queryable)
			{
				// Values are placed in column order; slots of columns with no matching property
				// stay null.
				object[] result = new object[this.Columns.Count];
				if (t == null)
				{
					t = queryResult.GetType();
				}
                // Properties are fetched from the first record's type; a later record of another
                // type fails in GetValue.
                PropertyInfo[] queryResultProperties = t.GetProperties();
                int indexPropertyCurrent = 0;
				foreach (PropertyInfo prop in queryResultProperties)
				{
					if (ColumnKeys.Contains(prop.Name))
					{
						result[ColumnKeys.IndexOf(prop.Name)] = prop.GetValue(queryResult, null);
					}
				}
				results.Add(result);
			}

			return results;
		}

		private DataTable ToDataTable(IQueryable queryable)
		{
			ColumnKeys = new List<string>();
			foreach (var column in this.Columns)
			{
				ColumnKeys.Add(column.Key);
			}

			DataTable result = new DataTable();
			bool tableColumnsDefined = false;
			foreach (var column in this.Columns)
			{
				var resultColumn = new DataColumn(column.Key);
				result.Columns.Add(resultColumn);
			}

			Type t = null;
			foreach (var queryResult in queryable)
			{
				if (t == null)
				{
					t = queryResult.GetType();
				}

				PropertyInfo[] queryResultProperties = t.GetProperties();
				if (!tableColumnsDefined)
				{
					foreach (PropertyInfo prop in queryResultProperties)
					{
						if (ColumnKeys.Contains(prop.Name))
						{
							// Column types come from the first record's property types. Columns
							// with no matching property keep DataColumn's default string type.
							result.Columns[prop.Name].DataType = prop.PropertyType;
						}
					}

					tableColumnsDefined = true;
				}

				DataRow row = result.NewRow();

				// add the values to the new datatable
				foreach (PropertyInfo prop in queryResultProperties)
				{
					if (ColumnKeys.Contains(prop.Name))
					{
						row[prop.Name] = prop.GetValue(queryResult, null);
					}
				}

				result.Rows.Add(row);
			}



			return result;
		}
	}
#pragma warning disable 1591
}
#pragma warning restore 1591
