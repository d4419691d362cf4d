namespace Infragistics.Web.Mvc
{

    #region GridClientEvents
    /// <summary>
    /// Represents Grid client event constants.
    /// </summary>
    public static class GridClientEvents
    {
        #region public fields
        /// <summary>
        /// Fires when a cell is clicked.
        /// </summary>
        public const string CellClick = "cellClick";

        /// <summary>
        /// Fires when a cell is right clicked.
        /// </summary>
        public const string CellRightClick = "cellRightClick";

        /// <summary>
        /// Fires before the grid binds to its data source.
        /// </summary>
        public const string DataBinding = "dataBinding";

        /// <summary>
        /// Fires after the grid has been bound to its data source.
        /// </summary>
        public const string DataBound = "dataBound";

        /// <summary>
        /// Fires before the grid starts rendering.
        /// </summary>
        public const string Rendering = "rendering";

        /// <summary>
        /// Fires after the grid has been rendered.
        /// </summary>
        public const string Rendered = "rendered";

        /// <summary>
        /// Fires before the data rows are rendered.
        /// </summary>
        public const string DataRendering = "dataRendering";

        /// <summary>
        /// Fires after the data rows have been rendered.
        /// </summary>
        public const string DataRendered = "dataRendered";

        /// <summary>
        /// Fires before the header is rendered.
        /// </summary>
        public const string HeaderRendering = "headerRendering";

        /// <summary>
        /// Fires after the header has been rendered.
        /// </summary>
        public const string HeaderRendered = "headerRendered";

        /// <summary>
        /// Fires before the footer is rendered.
        /// </summary>
        public const string FooterRendering = "footerRendering";

        /// <summary>
        /// Fires after the footer has been rendered.
        /// </summary>
        public const string FooterRendered = "footerRendered";

        /// <summary>
        /// Fires after a header cell has been rendered.
        /// </summary>
        public const string HeaderCellRendered = "headerCellRendered";

        /// <summary>
        /// Fires before the rows are rendered.
        /// </summary>
        public const string RowsRendering = "rowsRendering";

        /// <summary>
        /// Fires after the rows have been rendered.
        /// </summary>
        public const string RowsRendered = "rowsRendered";

        /// <summary>
        /// Fires after the data schema has been generated.
        /// </summary>
        public const string SchemaGenerated = "schemaGenerated";

        /// <summary>
        /// Fires when the columns collection has been modified.
        /// </summary>
        public const string ColumnsCollectionModified = "columnsCollectionModified";

        /// <summary>
        /// Fires when a request error occurs.
        /// </summary>
        public const string RequestError = "requestError";

        /// <summary>
        /// Fires after the grid has been created.
        /// </summary>
        public const string Created = "created";

        /// <summary>
        /// Fires after the grid has been destroyed.
        /// </summary>
        public const string Destroyed = "destroyed";
        #endregion // public fields
    }
    #endregion // GridClientEvents

}
