namespace Infragistics.Win.UltraWinPivotGrid.DataSelector
{
    using System.Windows.Forms;

    /// <summary>
    /// Data selector for MDX data sources that supports catalog and cube selection.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(UltraPivotGrid), "ToolboxBitmaps.CLR2.MdxDataSelector.png")]
    [System.ComponentModel.ToolboxItem(true)]
    public class MdxDataSelector : OlapDataSelector, Infragistics.Win.Touch.ISupportTouchMetrics
    {
        #region Private Properties

        private Infragistics.Olap.Mdx.MdxDataSource MdxDataSource
        {
            get
            {
                // Yields null when no data source is set or when it is not an MDX data source, so
                // every caller below must check for null.
                return this.DataSource as Infragistics.Olap.Mdx.MdxDataSource;
            }
        }

        #endregion // Private Properties

        #region Protected Methods
        /// <summary>Performs unhooking or hooking of the relevant event handlers.</summary>
        /// <param name="dataSource">Data source whose events are to be hooked-up or unhooked.</param>
        /// <param name="hook">Determines whether event handlers are to be hooked or unhooked.</param>
        /// <param name="getCatalogsHandler">Event handler for the <see cref="Infragistics.Olap.Mdx.MdxDataSource.GetCatalogsAsyncCompleted"/> event.</param>
        /// <param name="setCatalogHandler">Event handler for the <see cref="Infragistics.Olap.Mdx.MdxDataSource.SetCatalogAsyncCompleted"/> event.</param>
        protected override void HookCatalogEvents(
			Infragistics.Olap.Mdx.MdxDataSource dataSource, 
			bool hook,
			Infragistics.Olap.Mdx.GetCatalogsAsyncCompletedHandler getCatalogsHandler, 
			Infragistics.Olap.Mdx.SetCatalogAsyncCompletedHandler setCatalogHandler)
        {
            // Removing first makes the call idempotent: hooking twice never attaches a handler
            // twice, and unhooking a handler that was never attached does nothing.
            dataSource.GetCatalogsAsyncCompleted -= getCatalogsHandler;
            dataSource.SetCatalogAsyncCompleted -= setCatalogHandler;

            // With hook false the method only detaches, so the same call serves both when a data
            // source is attached and when it is released.
            if (hook)
            {
                dataSource.GetCatalogsAsyncCompleted += getCatalogsHandler;
                dataSource.SetCatalogAsyncCompleted += setCatalogHandler;
            }
        }


        /// <summary>Gathers the list of available catalogs from data source.</summary>
        /// <param name="control">Control that triggers the call. </param>
        protected override void GetCatalogsAsync(Control control = null)
        {
            // Reads the property once so the null check and the call use the same instance.
            Infragistics.Olap.Mdx.MdxDataSource mdxDataSource = this.MdxDataSource;
            // Without an MDX data source the request is dropped silently and no completion event
            // will be raised.
            if (mdxDataSource != null)
                mdxDataSource.GetCatalogsAsync(control);
        }

        /// <summary>Performs catalog switch.</summary>
        /// <param name="catalogName">Name of the new catalog.</param>
        /// <param name="control">Control that triggers the call. </param>
        /// <param name="update">Determines whether reconnect should happen immediately.</param>
		protected override void SetCatalogAsync(string catalogName, bool update = true, Control control = null)
        {
            Infragistics.Olap.Mdx.MdxDataSource mdxDataSource = this.MdxDataSource;
            // Without an MDX data source the catalog is not switched and no completion event
            // follows.
            if (mdxDataSource != null)
                mdxDataSource.SetCatalogAsync(catalogName, update, control);
        }

        #endregion // Protected Methods

        #region Overridden

        /// <summary>Gets current catalog.</summary>
        protected override Infragistics.Olap.Core.Data.Catalog Catalog
        {
            get
            {
                Infragistics.Olap.Mdx.MdxDataSource mdxDataSource = this.MdxDataSource;
                // Null here means there is no MDX data source, not that the source has no catalog.
                return mdxDataSource == null ? null : mdxDataSource.Catalog;
            }
        }

        /// <summary>Determines whether to show catalog selector.</summary>
        protected override bool ShowCatalogSelector
        {
            // MDX sources always expose catalogs and cubes, so both selectors stay visible
            // regardless of the connected source.
            get { return true; }
        }

        /// <summary>Determines whether to show cube selector.</summary>
        protected override bool ShowCubeSelector
        {
            get { return true; }
        }

        /// <summary>Determines whether selector support catalogs.</summary>
        protected override bool SupportsCatalogs
        {
            get { return true; }
        }

        #endregion // Overridden
    }
}
