namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Determines how to render a given datasource into client side options
    /// </summary>
    public enum ClientDataSourceType
    {
        /// <summary>
        /// Datasource is a JS function
        /// </summary>
        Function,

        /// <summary>
        /// Datasource is a js array
        /// </summary>
        Array,

        /// <summary>
        /// Datasource is an html table string, render all rows.
        /// </summary>
        HtmlTableString,

        /// <summary>
        /// Datasource is a valid html table id
        /// </summary>
        HtmlTableId,

        /// <summary>
        /// Datasource is a table dom
        /// </summary>
        HtmlTableDOM,
        
        /// <summary>
        /// Datasource is a valid JSON string
        /// </summary>
        JSON,

        /// <summary>
        /// Datasource is an XMLDOM string
        /// </summary>
        XML,

        /// <summary>
        /// Datasource is not set
        /// </summary>
        NotSet,

        /// <summary>
        /// Datasource is an XMLDOM listing all of the items of the (un)ordered list
        /// </summary>
        HtmlListDom
    }
    /// <summary>
    /// Determines the alignment of a jQuery Mobile component.
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// Align top.
        /// </summary>
        Top,

        /// <summary>
        /// Align right.
        /// </summary>
        Right,

        /// <summary>
        /// Align bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Align left.
        /// </summary>
        Left
    }

    /// <summary>
    /// Determines the display of a jQuery Mobile component.
    /// </summary>
    public enum DisplayMode
    {
        /// <summary>
        /// Display inline.
        /// </summary>
        Inline,

        /// <summary>
        /// Display as block.
        /// </summary>
        Block,

        /// <summary>
        /// Display is none.
        /// </summary>
        None
    }

    /// <summary>
    /// Determines whether a jQuery Mobile component is expanded or collapsed.
    /// </summary>
    public enum ExpandedState
    {
        /// <summary>
        /// State of component is collapsed.
        /// </summary>
        Collapsed,

        /// <summary>
        /// State of component is expanded.
        /// </summary>
        Expanded
    }
}
