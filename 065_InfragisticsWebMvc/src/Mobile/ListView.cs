using System;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents a list view
	/// </summary>
	/// <typeparam name="T">The list view data type</typeparam>
	public class ListView<T> : IListView<T> 
		where T : class 
	{
		#region Members

		private HtmlHelper _helper;

		#endregion Members

		#region Constructor

		/// <summary>
		/// Initializes an instance of the ListView class.
		/// </summary>
		/// <param name="helper">The html helper instance</param>
		public ListView( HtmlHelper helper )
        {
			// The helper is kept for Render; a ListView built with the parameterless constructor
			// passes a null helper to the renderer.
			this._helper = helper;
			this.Model = new ListViewModel();
			this.Model.HtmlHelper = helper;
        }

		/// <summary>
		/// Initializes an instance of the ListView class.
		/// </summary>
        public ListView()
        {
            // No HtmlHelper is attached here, so this instance is meant to be configured and
            // nested rather than rendered directly.
            this.Model = new ListViewModel();
        }

		#endregion  Constructor

		#region Properties

        /// <summary>
        /// Gets the wrapped model
        /// </summary>
        public IListViewModel Model
        {
            get;
            set;
        }

		#endregion Properties


		#region Methods

		#region Public

		/// <summary>
		/// Sets the id of the ListView
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The ListView</returns>
		public IListView<T> ID( string id )
		{
			this.Model.ID = id;
			return this;
		}
		
		/// <summary>
		/// Sets the inset flag
		/// </summary>
		/// <param name="inset">If true, the list is drawn inset from the sides of its parent container</param>
		/// <returns>The ListView</returns>
		public IListView<T> Inset( bool inset )
		{
			this.Model.Inset = inset;
			return this;
		}
		/// <summary>
		/// Sets the numbered list flag
		/// </summary>
		/// <param name="numberedList">If true, the list will be shown as an HTML ordered list</param>
		/// <returns>The ListView</returns>
		public IListView<T> NumberedList( bool numberedList )
		{
			this.Model.NumberedList = numberedList;
			return this;
		}

		
		/// <summary>
		/// Sets the item template
		/// </summary>
		/// <param name="itemTemplate">The template that renders each item in the dataset</param>
		/// <returns>The ListView</returns>
		public IListView<T> ItemTemplate( string itemTemplate )
		{
			this.Model.ItemTemplate = itemTemplate;
			return this;
		}

		/// <summary>
		/// Sets the item details template
		/// </summary>
		/// <param name="itemDetailsTemplate">The template that renders the details for an item</param>
		/// <returns>The ListView</returns>
		public IListView<T> ItemDetailsTemplate( string itemDetailsTemplate )
		{
			this.Model.ItemDetailsTemplate = itemDetailsTemplate;
			return this;
		}

		/// <summary>
		/// Sets the data source
		/// </summary>
		/// <param name="dataSource">The source of data for the client, typically a server IQueryable</param>
		/// <returns>The ListView</returns>
		public IListView<T> DataSource( object dataSource )
		{
			this.Model.DataSource = dataSource;
			return this;
		}
		
		/// <summary>
		/// Sets the data source url
		/// </summary>
		/// <param name="dataSourceUrl">The url that a client requests for data</param>
		/// <returns>The ListView</returns>
		public IListView<T> DataSourceUrl( string dataSourceUrl )
		{
			this.Model.DataSourceUrl = dataSourceUrl;
			return this;
		}
		
		/// <summary>
		/// Sets the type of data the client expects, JSON or XML.  If OData is set, JSON is the format.
		/// </summary>
		/// <param name="type">The type of client data</param>
		/// <returns>The ListView</returns>
		public IListView<T> ClientDataSourceType( ClientDataSourceType type )
		{
			this.Model.ClientDataSourceType = type;
			return this;
		}

		/// <summary>
		/// Sets the response data key
		/// </summary>
		/// <param name="responseDataKey">The key in the response to search for data</param>
		/// <returns>The ListView</returns>
		public IListView<T> ResponseDataKey( string responseDataKey )
		{
			this.Model.ResponseDataKey = responseDataKey;
			return this;
		}

		/// <summary>
		/// Sets the image mode
		/// </summary>
		/// <param name="imageMode">The mode determining the image layout</param>
		/// <returns>The ListView</returns>
		public IListView<T> ImageMode( ImageMode imageMode )
		{
			this.Model.ImageMode = imageMode;
			return this;
		}

		/// <summary>
		/// Sets the show count flag.  If true, the list will display the total number of items in the response data at the end of the list.
		/// </summary>
		/// <param name="showCount">Whether to show the total item count</param>
		/// <returns>The ListView</returns>
		public IListView<T> ShowCount( bool showCount )
		{
			this.Model.ShowCount = showCount;
			return this;
		}

		/// <summary>
		/// Sets the item header size(s)
		/// </summary>
		/// <param name="itemHeaderSize">Sets the size of the header(s)</param>
		/// <returns>The ListView</returns>
		public IListView<T> ItemHeaderSize( HeadingMode itemHeaderSize )
		{
			this.Model.ItemHeaderSize = itemHeaderSize;
			return this;
		}

		/// <summary>
		/// Adds bindings specifications to the list view
		/// </summary>
		/// <param name="builder">The bindings builder</param>
		/// <returns>The ListView</returns>
		public IListView<T> Bindings( Action<ListViewBindingsWrapper<T>> builder )
		{
			var bindingsWrapper = new ListViewBindingsWrapper<T>();
			// The caller's action fills the wrapper first, and only then are its bindings copied
			// to the model, so bindings added after this call returns are not picked up.
			builder( bindingsWrapper );
			this.Model.Bindings = bindingsWrapper.Bindings;
			return this;
		}



		/// <summary>
		/// Adds the list view features
		/// </summary>
		/// <param name="builder">The feature builder</param>
		/// <returns>The ListView</returns>
		public IListView<T> Features( Action<ListViewFeatureBuilder<T>> builder )
		{
			var featureBuilder = new ListViewFeatureBuilder<T>();
			builder( featureBuilder );
			// Each call replaces the whole feature collection rather than adding to it, so all
			// features must be declared in one builder action.
			this.Model.Features = featureBuilder.Features;
			return this;
		}

		/// <summary>
		/// Sets for the list view to handle the view data transform locally or to use the associated controller.
		/// </summary>
		/// <param name="localSchemaTransform">The flag indicating how the list view should handle the view data transform</param>
		/// <returns>The list view</returns>
		public IListView<T> LocalSchemaTransform( bool localSchemaTransform )
		{
			this.Model.LocalSchemaTransform = localSchemaTransform;
			return this;
		}

		/// <summary>
		/// Sets for the list view to request compact json responses.
		/// </summary>
		/// <param name="compact">The flag indicating whether to request compact json instead of verbose json</param>
		/// <returns>The list view</returns>
		public IListView<T> GenerateCompactJSONResponse( bool compact )
		{
			this.Model.GenerateCompactJSONResponse = compact;
			return this;
		}

		/// <summary>
		/// Binds any data.
		/// </summary>
		/// <returns>The list view</returns>
		public IListView<T> DataBind()
		{
			// DataBind is left to the model; call it after the data source and features are set so
			// they are in effect when binding runs.
			this.Model.DataBind();
			return this;
		}

		/// <summary>
		/// Returns the concrete ListView rather than the interface, so this call cannot follow one
		/// that returned IListView.
		/// </summary>
		public ListView<T> ChildLayout( Action<ListViewChildLayoutBuilder<T>> layout )
		{
			var builder = new ListViewChildLayoutBuilder<T>();
			layout( builder );
			// Only the last layout set in the builder action is stored; one ChildLayout call holds
			// one child layout.
			this.Model.ChildLayout = builder.ChildLayout;
			return this;
		}

		/// <summary>
		/// Like ChildLayout, this returns the concrete type and so must come before calls that
		/// return the interface.
		/// </summary>
		public ListView<T> AutoGenerateLayouts( bool autoGenerateLayouts )
		{
			this.Model.AutoGenerateLayouts = autoGenerateLayouts;
			return this;
		}

		/// <summary>
		/// Specifies if the child layouts should be returned in the intial data bind, or deferred until needed.
		/// </summary>
		/// <param name="lod">True to return the child layouts in the initial data bind, false to do load on demand.</param>
		/// <returns></returns>
		public IListView<T> LoadChildrenOnDemand( bool lod )
		{
			this.Model.LoadChildrenOnDemand = lod;
			return this;
		}

		/// <summary>
		/// Theme for the list view items.
		/// </summary>
		/// <param name="itemTheme"></param>
		/// <returns></returns>
		public IListView<T> ItemTheme( string itemTheme )
		{
			this.Model.ItemTheme = itemTheme;
			return this;
		}

		/// <summary>
		/// Theme for the contents of the search tray.
		/// </summary>
		/// <param name="searchTheme"></param>
		/// <returns></returns>
		public IListView<T> SearchTheme( string searchTheme )
		{
			this.Model.SearchTheme = searchTheme;
			return this;
		}

		/// <summary>
		/// Theme for the footer display when the search tray is collapsed.
		/// </summary>
		/// <param name="searchFooterTheme"></param>
		/// <returns></returns>
		public IListView<T> SearchFooterTheme( string searchFooterTheme )
		{
			this.Model.SearchFooterTheme = searchFooterTheme;
			return this;
		}

		/// <summary>
		/// Theme for the total row count display.
		/// </summary>
		/// <param name="countTheme"></param>
		/// <returns></returns>
		public IListView<T> CountTheme( string countTheme )
		{
			this.Model.CountTheme = countTheme;
			return this;
		}

		/// <summary>
		/// Theme for the sub page header items.
		/// </summary>
		/// <param name="subPageHeaderTheme"></param>
		/// <returns></returns>
		public IListView<T> SubPageHeaderTheme( string subPageHeaderTheme )
		{
			this.Model.SubPageHeaderTheme = subPageHeaderTheme;
			return this;
		}

		/// <summary>
		/// Theme for list view dividers.
		/// </summary>
		/// <param name="listDividerTheme"></param>
		/// <returns></returns>
		public IListView<T> ListDividerTheme( string listDividerTheme )
		{
			this.Model.ListDividerTheme = listDividerTheme;
			return this;
		}

		/// <summary>
		/// The text displayed for the search tray expand label.
		/// </summary>
		/// <param name="searchTrayExpandLabel"></param>
		/// <returns></returns>
		public IListView<T> SearchTrayExpandLabel( string searchTrayExpandLabel )
		{
			this.Model.SearchTrayExpandLabel = searchTrayExpandLabel;
			return this;
		}

		/// <summary>
		/// Specify to have the list view generate an odata request, using the odata-compliant filters and pagers.
		/// </summary>
		/// <param name="oData"></param>
		/// <returns></returns>
		public IListView<T> OData( bool oData )
		{
			this.Model.OData = oData;
			return this;
		}

		#endregion Public

		/// <summary>
		/// Builds the collection of HTML tags used to render the ListView
		/// </summary>
		/// <returns>An MVCHtmlString that contains the rendered output</returns>
		public MvcHtmlString Render()
		{
			ListViewRenderer renderer = new ListViewRenderer( this._helper, this.Model );
			// The renderer reads the model as it stands now, so all builder calls must happen
			// before Render.
			return MvcHtmlString.Create( renderer.Render() );
		}

		#endregion Methods
	}
}
