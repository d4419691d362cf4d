namespace Infragistics.Web.Mvc
{
    /// <summary id="TreeGridPagingWrapper">
    /// Class TreeGridPagingWrapper.
    /// </summary>
    public class TreeGridPagingWrapper : BaseGridPagingWrapper<TreeGridPaging, TreeGridPagingWrapper>
    {
        #region Methods

        /// <summary id="TGPW_Mode_TGPM">
        /// Specifies the paging mode of the TreeGrid.
        /// </summary>
        /// <param name="mode">The paging mode to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper Mode(TreeGridPagingMode mode)
        {
            // Every method here writes straight to f and returns this wrapper, so calls chain in
            // any order. No value is checked here.
            this.f.Mode = mode;
            return this;
        }

        /// <summary id="TGPW_Mode_TGPCRM">
        /// Specifies the paging mode of the context row..
        /// </summary>
        /// <param name="contextRowMode">The paging mode to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper ContextRowMode(TreeGridPagingContextRowMode contextRowMode)
        {
            // ContextRowMode is independent of Mode; setting one does not change the other in this
            // wrapper.
            this.f.ContextRowMode = contextRowMode;
            return this;
        }

        /// <summary id="TGPW_ContextRowLoadingText_S">
        /// Specifies the loading text of the context row.
        /// </summary>
        /// <param name="contextRowLoadingText">The context row text to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper ContextRowLoadingText(string contextRowLoadingText)
        {
            // No null or empty check is made on the context row texts before they are stored.
            this.f.ContextRowLoadingText = contextRowLoadingText;
            return this;
        }

        /// <summary id="TGPW_ContextRowRootText_S">
        /// Specifies the text of the root in the context row.
        /// </summary>
        /// <param name="contextRowRootText">The root text to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper ContextRowRootText(string contextRowRootText)
        {
            this.f.ContextRowRootText = contextRowRootText;
            return this;
        }

        /// <summary id="TGPW_BreadcrumbKey_S">
        /// Specifies the context row breadcrumb key.
        /// </summary>
        /// <param name="breadcrumbKey">The breadcrumb key to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper BreadcrumbKey(string breadcrumbKey)
        {
            this.f.BreadcrumbKey = breadcrumbKey;
            return this;
        }

        /// <summary id="TGPW_BreadcrumbDelimiter_S">
        /// Specifies the context row breadcrumb delimiter.
        /// </summary>
        /// <param name="breadcrumbDelimiter">The breadcrumb delimiter to be set.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper BreadcrumbDelimiter(string breadcrumbDelimiter)
        {
            // The delimiter is taken as given, so a multi-character value such as " / " is
            // accepted here.
            this.f.BreadcrumbDelimiter = breadcrumbDelimiter;
            return this;
        }

        /// <summary id="TGPW_AllowedPageSizes">
        /// Specifies the function used to render the context row.
        /// </summary>
        /// <param name="renderContextRowFunc">The function to render a row in the context row.</param>
        /// <returns></returns>
        public TreeGridPagingWrapper RenderContextRowFunc(string renderContextRowFunc)
        {
            // The context-row renderer is passed as a string, not a delegate, so the server cannot
            // check that it names or contains valid script.
            this.f.RenderContextRowFunc = renderContextRowFunc;
            return this;
        }
        #endregion
    }
}
