namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a model type for a Tile Manager Splitter Options configuration
    /// </summary>
    public class TileManagerSplitterOptions : ModelBase 
    {
        /// <summary>
        /// Constructs a new <see cref="TileManagerSplitterOptions">TileManagerSplitterOptions</see> instance.
        /// </summary>
        public TileManagerSplitterOptions()
        {
        }

        /// <summary>
        /// Constructs a new <see cref="TileManagerSplitterOptions">TileManagerSplitterOptions</see> instance with the specified values for <see cref="TileManagerSplitterOptions.Enabled">Enabled</see>, <see cref="TileManagerSplitterOptions.Collapsible">Collapsible</see>, and <see cref="TileManagerSplitterOptions.Collapsed">Collapsed</see>.
        /// </summary>
        public TileManagerSplitterOptions(
            bool? enabled,
            bool? collapsible = false,
            bool? collapsed = false)
        {
            // This constructor always sets all three values. Omitting collapsible or collapsed
            // gives false rather than unset, while the parameterless constructor leaves every
            // value unset.
            this.Enabled = enabled;
            this.Collapsible = collapsible;
            this.Collapsed = collapsed;
        }

        /// <summary>
        /// Gets or sets a bool value defining whether the tile manager splitter is enabled.
        /// </summary>
        public bool? Enabled
        {
            get { return GetBool("enabled"); }
            set { SetBool("enabled", value); }
        }

        /// <summary>
        /// Gets or sets a bool value defining whether the tile manager splitter is collapsible.
        /// </summary>
        public bool? Collapsible
        {
            get { return GetBool("collapsible"); }
            set { SetBool("collapsible", value); }
        }

        /// <summary>
        /// Gets or sets a bool value defining whether the tile manager splitter is collapsed.
        /// </summary>
        public bool? Collapsed
        {
            get { return GetBool("collapsed"); }
            set { SetBool("collapsed", value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="TileManagerSplitterOptionsEvents">TileManagerSplitterOptionsEvents</see> model object which defines client-side events
        /// </summary>
        public TileManagerSplitterOptionsEvents Events
        {
            get
            {
                // TileManagerSplitterOptionsWrapper.ClientEvents and AddClientEvent write into the
                // object returned here. They depend on this getter returning a non-null instance
                // that the model keeps.
                return this.GetModel<TileManagerSplitterOptionsEvents>("events");
            }
            set
            {
                this.SetModel<TileManagerSplitterOptionsEvents>("events", value);
            }
        }
    }
}
