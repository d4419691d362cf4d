using System;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc.TreeGrid;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specify settings for Infragistics Treegrid Web Control.
    /// </summary>
    public class TreeGridWrapper<T> : BaseGridWrapper<TreeGridModel, TreeGridWrapper<T>> where T : class
    {
        private HtmlHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridWrapper"/> class.
        /// </summary>
        /// <param name="helper">HTML Helper for current view.</param>
        public TreeGridWrapper(HtmlHelper helper)
        {
            this._helper = helper;
            // Each wrapper owns a new model. The fluent methods below change it and return this
            // for chaining.
            this.Model = new TreeGridModel();
        }

        #region Properties

        /// <summary>
        /// Sets the language settings for the TreeGrid.
        /// </summary>
        /// <param name="builder">Builder of the language settings</param>
        /// <returns>current TreeGridBuilder</returns>
        public TreeGridWrapper<T> Locale(Action<TreeGridLocaleBuilder<TreeGridLocale>> builder)
        {
            var localeBuilder = new TreeGridLocaleBuilder<TreeGridLocale>();
            builder.Invoke(localeBuilder);
            Model.Locale = localeBuilder.Locale;

            return this;
        }

        public TreeGridWrapper<T> Features(Action<TreeGridFeatureBuilder<T>> builder)
        {
            var builder1 = new TreeGridFeatureBuilder<T>();
            builder.Invoke(builder1);
            // Each call replaces the whole feature list rather than adding to it. Columns below
            // behaves the same way.
            base.Model.Features = builder1.Features;
            return this;
        }

        public TreeGridWrapper<T> Columns(Action<GridColumnBuilder<T>> builder)
        {
            var lBuilder = new GridColumnBuilder<T>();
            builder.Invoke(lBuilder);
            base.Model.Columns = lBuilder.Columns;
            return this;
        }

        /// <summary>
        /// Names the property on T that holds a row's child collection. Data processing and
        /// hierarchy building look it up by this name.
        /// </summary>
        public TreeGridWrapper<T> ChildDataKey(String key)
        {
            Model.ChildDataKey = key;
            return this;
        }

        /// <summary>
        /// Gets or sets the indentation for every data level.
        /// </summary>
        /// <value>The indentation.</value>
        public TreeGridWrapper<T> Indentation(String indentation)
        {
            Model.Indentation = indentation;
            return this;
        }

        /// <summary>
        /// Gets or sets the indentation level of the root element in the tree.
        /// </summary>
        /// <value>The indentation level.</value>
        public TreeGridWrapper<T> InitialIndentationLevel(Int32 initialIndentationLevel)
        {
            Model.InitialIndentationLevel = initialIndentationLevel;
            return this;
        }

        /// <summary>
        /// Gets or sets the show expansion indicator.
        /// </summary>
        /// <value>
        /// The show expansion indicator.
        /// </value>
        public TreeGridWrapper<T> ShowExpansionIndicator(Nullable<bool> showExpansionIndicator)
        {
            Model.ShowExpansionIndicator = showExpansionIndicator;
            return this;
        }

        /// <summary>
        /// Gets the render expansion indicator column.
        /// </summary>
        /// <value>
        /// The render expansion indicator column.
        /// </value>
        public TreeGridWrapper<T> RenderExpansionIndicatorColumn(bool renderExpansionIndicatorColumn)
        {
            Model.RenderExpansionIndicatorColumn = renderExpansionIndicatorColumn;
            return this;
        }

        /// <summary>
        /// Gets or sets the render first data cell function.
        /// </summary>
        /// <value>
        /// The render first data cell function.
        /// </value>
        public TreeGridWrapper<T> RenderFirstDataCellFunction(String renderFirstDataCellFunction)
        {
            Model.RenderFirstDataCellFunction = renderFirstDataCellFunction;
            return this;
        }

        /// <summary>
        /// Gets or sets the render expansion cell function.
        /// </summary>
        /// <value>The render expansion cell function.</value>
        public TreeGridWrapper<T> RenderExpansionCellFunction(String renderExpansionCellFunction)
        {
            Model.RenderExpansionCellFunction = renderExpansionCellFunction;
            return this;
        }

        /// <summary>
        /// Only takes effect together with ForeignKey, where it selects the parent id of the root
        /// rows.
        /// </summary>
        public TreeGridWrapper<T> ForeignKeyRootValue(Object foreignKeyRootValue)
        {
            Model.ForeignKeyRootValue = foreignKeyRootValue;
            return this;
        }

        public TreeGridWrapper<T> ForeignKey(String foreignKey)
        {
            Model.ForeignKey = foreignKey;
            return this;
        }

        /// <summary>
        /// Gets the data source settings.
        /// </summary>
        /// <value>
        /// The data source settings.
        /// </value>
        public TreeGridWrapper<T> DataSourceSettings(Action<TreeGridDataSourceSettingsBuilder<T>> builder)
        {
            var settingsBuilder = new TreeGridDataSourceSettingsBuilder<T>();
            builder.Invoke(settingsBuilder);
            base.Model.DataSourceSettings = settingsBuilder.Settings;
            return this;
        }

        /// <summary>
        /// Gets or sets the enable remote load on demand.
        /// </summary>
        /// <value>
        /// The enable remote load on demand.
        /// </value>
        public TreeGridWrapper<T> EnableRemoteLoadOnDemand(bool lod)
        {
            Model.EnableRemoteLoadOnDemand = lod;
            return this;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Outputs the markup that is built by the current instance of this builder.
        /// </summary>
        /// <returns></returns>
        public override MvcHtmlString Render()
        {
            // The renderer is always called with its default argument, so a new table element is
            // always emitted.
            TreeGridRenderer igRenderer = new TreeGridRenderer(this._helper, Model);
            return MvcHtmlString.Create(igRenderer.Render());
        }
        #endregion Methods
    }
}
