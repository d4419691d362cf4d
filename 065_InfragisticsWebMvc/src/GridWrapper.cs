using System;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Grid;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid.Exporting;
using Infragistics.Web.Mvc.Grid.Filtering;
using Infragistics.Web.Mvc.Grid.ColumnMoving;
using Infragistics.Web.Mvc.Grid.Paging;
using Infragistics.Web.Mvc.Grid.SelectionExtender;
using Infragistics.Web.Mvc.Grid.Sorting;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wrapper class for the grid model.
    /// </summary>
    public class GridWrapper<T> : BaseGridWrapper<GridModel, GridWrapper<T>> where T : class //Generics declared
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; only the HtmlHelper constructor
        /// supplies it, and Render passes it to the renderer as it is.
        /// </summary>
        private HtmlHelper _helper = null;

        /// <summary>
        /// Initializes a new instance of the Wrapper class.
        /// </summary>
        public GridWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // A fresh model per wrapper, so every fluent call below writes into this instance's
            // own configuration.
            this.Model = new GridModel();            
        }

        /// <summary>
        /// Initializes a new instance of the Wrapper class.
        /// </summary>
        public GridWrapper()
        {
            // No helper is stored here, so Render runs the renderer with a null helper.
            this.Model = new GridModel();            
        }

        /// <summary>
        /// Sets the locale for the Grid
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public GridWrapper<T> Locale(Action<GridLocaleBuilder<GridLocale>> builder)
        {
            // The builder is created here and handed to the caller's action; whatever the action
            // sets on it is read back right after.
            GridLocaleBuilder<GridLocale> localeBuilder = new GridLocaleBuilder<GridLocale>();
            builder(localeBuilder);

            // Replaces any locale set by an earlier call, so calling Locale twice keeps only the
            // second configuration.
            Model.Locale = localeBuilder.Locale;

            return this;
        }

        /// <summary>
        /// Add features to the Grid.
        /// </summary>
        /// <param name="builder">A function which allows you to add features to the Grid.</param>
        /// <returns></returns>
        public GridWrapper<T> Features(Action<GridFeatureBuilder<T>> builder)
        {
            // Each call starts from an empty feature builder, so features from a previous Features
            // call are not kept.
            GridFeatureBuilder<T> featureBuilder = new GridFeatureBuilder<T>();
            builder(featureBuilder);

            // Assigned after the action returns, so features added inside the action are all
            // included.
            Model.Features = featureBuilder.Features;

            return this;

        }

        /// <summary>
        /// Define Grid columns or add some features on some of the columns in the Grid.
        /// </summary>
        /// <param name="builder">Action which can be used to set Grid columns or add features to the columns.</param>
        /// <returns></returns>
        public GridWrapper<T> Columns(Action<GridColumnBuilder<T>> builder)
        {
            // A new column builder per call; calling Columns twice replaces the first column set
            // rather than appending to it.
            GridColumnBuilder<T> columnsBuilder = new GridColumnBuilder<T>();
            builder(columnsBuilder);
            Model.Columns = columnsBuilder.Columns;
            return this;
        }

        /// <summary>
        /// Gets or sets a collection of ColumnLayout objects that are part of the grid.
        /// </summary>
        /// <param name="layouts"></param>
        /// <returns></returns>
        public GridWrapper<T> ColumnLayouts(Action<GridColumnLayoutBuilder<T>> layouts)
        {
            // Same replace-not-merge rule as Columns: only the layouts from the latest call
            // survive.
            GridColumnLayoutBuilder<T> layout = new GridColumnLayoutBuilder<T>();
            layouts(layout);
            Model.ColumnLayouts = layout.Grids;
            return this;
        }

        /// <summary>
        /// Gets or sets a Boolean value that indicates if the layout should automatically be created by the grid.
        /// </summary>
        /// <param name="autoGenerateLayouts"></param>
        /// <returns></returns>
        public GridWrapper<T> AutoGenerateLayouts(bool autoGenerateLayouts)
        {
            Model.AutoGenerateLayouts = autoGenerateLayouts;
            return this;
        }

        /// <summary>
        /// Gets or sets value that indicates if LoadOnDemand is enabled
        /// </summary>
        /// <param name="lod"></param>
        /// <returns></returns>
        public GridWrapper<T> LoadOnDemand(bool lod)
        {
            Model.LoadOnDemand = lod;
            return this;
        }

        /// <summary>
        /// Sets the scroll settings for vertical and horizontal scroll.
        /// </summary>
        /// <param name="settings">ScrollSettings object which is used to set scrollbar settings.</param>
        /// <returns></returns>
        public GridWrapper<T> ScrollSettings(Action<ScrollSettingsWrapper> settings)
        {
            // A new settings wrapper per call, so earlier scroll settings are discarded.
            ScrollSettingsWrapper sw = new ScrollSettingsWrapper();
            settings(sw);

            Model.ScrollSettings = sw.settings;

            return this;
        }
        /// <summary>
        /// Renders the grid
        /// </summary>
        /// <returns>MvcHtmlString</returns>
        public override MvcHtmlString Render()
        {
            // Renders from the model as it stands now, so every fluent call must come before
            // Render.
            var renderer = new GridRenderer(_helper, Model);

            // The false argument is passed to the renderer unchanged.
            string output = renderer.Render(false);

            // Wrapped as MvcHtmlString so Razor writes the markup without HTML-encoding it again.
            return MvcHtmlString.Create(output);
        }

    }
}
