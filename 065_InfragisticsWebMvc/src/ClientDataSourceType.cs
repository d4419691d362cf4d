using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the kind of a client data source.
    /// </summary>
    public enum ClientDataSourceType
    {
        /// <summary>
        /// The data source is a function.
        /// </summary>
        Function = 0,

        /// <summary>
        /// The data source is an array.
        /// </summary>
        Array = 1,

        /// <summary>
        /// The data source is an HTML table as a string.
        /// </summary>
        HtmlTableString = 2,

        /// <summary>
        /// The data source is the id of an HTML table.
        /// </summary>
        HtmlTableId = 3,

        /// <summary>
        /// The data source is an HTML table DOM element.
        /// </summary>
        HtmlTableDOM = 4,

        /// <summary>
        /// The data source is JSON.
        /// </summary>
        JSON = 5,

        /// <summary>
        /// The data source is XML.
        /// </summary>
        XML = 6,

        /// <summary>
        /// The data source type is not set.
        /// </summary>
        NotSet = 7,

        /// <summary>
        /// The data source is an HTML list DOM element.
        /// </summary>
        HtmlListDom = 8
    }
}
