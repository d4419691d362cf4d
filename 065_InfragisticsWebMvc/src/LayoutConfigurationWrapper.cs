namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Class LayoutConfigurationWrapper.
    /// </summary>
    public class LayoutConfigurationWrapper 
    {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public LayoutConfiguration Model { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutConfigurationWrapper"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public LayoutConfigurationWrapper(LayoutConfiguration model)
        {
            // Model is public and settable. The methods below always act on whatever Model holds
            // when they are called.
            Model = model;
        }

        #region ForTE

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfiguration.LayoutMode" />.
        /// </summary>
        /// <param name="layoutMode">The LayoutMode. This value should exist in the <see cref="Infragistics.Web.Mvc.TileManager.LayoutModes"/> ENUM.</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationWrapper LayoutMode(string layoutMode)
        {
            Model.LayoutMode = layoutMode;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfiguration.Items" />.
        /// </summary>
        /// <param name="builderAction">The LayoutConfigurationItemBuilder delegate. Used to build <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem">LayoutConfigurationItems</see></param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationWrapper Items(System.Action<LayoutConfigurationItemBuilder> builderAction)
        {
            // Clearing first makes Items replace the list rather than append to it, so a second
            // call keeps only the second set. builderAction must not be null, because the clear
            // has already run by the time Invoke is reached.
            Model.Items.Clear();

            LayoutConfigurationItemBuilder builder = new LayoutConfigurationItemBuilder(Model.Items);

            builderAction.Invoke(builder);

            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfiguration.GridLayout" />.
        /// </summary>
        /// <param name="gridLayout">The GridLayoutWrapper delegate.</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationWrapper GridLayout(System.Action<GridLayoutWrapper> gridLayout)
        {
            // The wrapper edits the GridLayout object the model already holds. A null gridLayout
            // delegate fails at Invoke.
            GridLayoutWrapper wrapper = new GridLayoutWrapper(Model.GridLayout);

            // Invoke the delegate to allow for modifying the Model
            gridLayout.Invoke(wrapper);

            return this;
        }
        #endregion
    }
}
