using System.Linq;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Client-side events available for the ListView
	/// </summary>
	public static class ListViewEvents
    {
		/// <summary>
		/// The event is launched before the data is bound to the items.
		/// </summary>
		public static string DataBinding = "dataBinding";
		/// <summary>
		/// The event is launched after the data is bound to the items.
		/// </summary>
		public static string DataBound = "dataBound";
		/// <summary>
		/// The event is launched before the data is rendered.
		/// </summary>
		public static string DataRendering = "dataRendering";
		/// <summary>
		/// The event is launched when the data has been rendered.
		/// </summary>
		public static string DataRendered = "dataRendered";
		/// <summary>
		/// The event is launched before the tray is rendered.
		/// </summary>
		public static string RenderingTray = "renderingTray";
		/// <summary>
		/// The event is launched when the tray has been rendered.
		/// </summary>
		public static string RenderedTray = "renderedTray";
        /// <summary>
        /// The event is launched before the tray footer bar is rendered.
        /// </summary>
		public static string RenderingTrayFooterBar = "renderingTrayFooterBar";
        /// <summary>
        /// The event is launched when the tray footer bar has been rendered.
        /// </summary>
		public static string RenderedTrayFooterBar = "renderedTrayFooterBar";
        /// <summary>
        /// The event is launched before the footer is rendered.
        /// </summary>
		public static string FooterRendering = "footerRendering";
        /// <summary>
        /// The event is launched when the footer has been rendered.
        /// </summary>
		public static string FooterRendered = "footerRendered";
        /// <summary>
        /// The event is launched before the items are rendered.
        /// </summary>
		public static string ItemsRendering = "itemsRendering";
        /// <summary>
        /// The event is launched when the items have been rendered.
        /// </summary>
		public static string ItemsRendered = "itemsRendered";
        /// <summary>
        /// The event is launched before a sub-page is created.
        /// </summary>
		public static string SubPageCreating = "subPageCreating";
        /// <summary>
        /// The event is launched when a sub-page has been created.
        /// </summary>
		public static string SubPageCreated = "subPageCreated";
        /// <summary>
        /// The event is launched when the schema from a web service is generated.
        /// </summary>
		public static string SchemaGenerated = "schemaGenerated";
        /// <summary>
        /// The event is launched when a request from a web service endpoint fails.
        /// </summary>
        public static string RequestError = "requestError";
        /// <summary>
        /// The event is launched before child items are populated.
        /// </summary>
 		public static string ChildrenPopulating = "childrenPopulating";
        /// <summary>
        /// The event is launched when child items have been populated.
        /// </summary>
		public static string ChildrenPopulated = "childrenPopulated";
    }

	/// <summary>
	/// Client-side events available for the ListView filtering feature
	/// </summary>
	public static class ListViewFilteringEvents
	{
		/// <summary>
        /// The event is launched before a user selects a new "filtering preset" option.
		/// </summary>
		public static string PresetChanging = "presetChanging";
        /// <summary>
        /// The event is launched after a user selects a new "filtering preset" option.
        /// </summary>
        public static string PresetChanged = "presetChanged";
        /// <summary>
        /// The event is launched before a user selects a new "search scope" option.
        /// </summary>
		public static string ScopeChanging = "scopeChanging";
        /// <summary>
        /// The event is launched after a user selects a new "search scope" option.
        /// </summary>
		public static string ScopeChanged = "scopeChanged";
        /// <summary>
        /// The event is launched before a user enters a new "keyword" into the text box.
        /// </summary>
        public static string KeywordChanging = "keywordChanging";
        /// <summary>
        /// The event is launched after a user enters a new "keyword" into the text box.
        /// </summary>
        public static string KeywordChanged = "keywordChanged";
	}

	/// <summary>
	/// Client-side events available for the ListView sorting feature
	/// </summary>
	public static class ListViewSortingEvents
	{
        /// <summary>
        /// The event is launched before a user selects a new "sorting preset" option.
        /// </summary>
		public static string PresetChanging = "presetChanging";
        /// <summary>
        /// The event is launched after a user selects a new "sorting preset" option.
        /// </summary>
		public static string PresetChanged = "presetChanged";
	}

	/// <summary>
	/// Client-side events available for the ListView "load on demand" feature
	/// </summary>
	public static class ListViewLoadOnDemandEvents
	{
        /// <summary>
        /// The event is launched when a new items are being requested.
        /// </summary>
        public static string ItemsRequesting = "itemsRequesting";
        /// <summary>
        /// The event is launched when new items have been returned from the server.
        /// </summary>
        public static string ItemsRequested = "itemsRequested";
    }
}
