namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a <see cref="LayoutConfiguration"/> Model for components (igTileManager)
    /// </summary>
    public class LayoutConfiguration : ModelBase
    {
        /// <summary>
        /// Gets or sets the string value for the Layout Mode for the Tile Manager.
        /// The LayoutMode value must exist in the <see cref="Infragistics.Web.Mvc.TileManager.LayoutModes"/> enum
        /// </summary>
        public string LayoutMode
        {
            // LayoutMode is kept as a plain string, so a value outside TileManager.LayoutModes is
            // stored here without any check.
            get { return GetString("layoutMode"); }
            set { SetString("layoutMode", value); }
        }

        /// <summary>
        /// Gets or sets a list of <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem"/> objects.
        /// Used to implement <see cref="Infragistics.Web.Mvc.TileManager.ItemingModes.Strict"/> Mode
        /// </summary>
        public List<LayoutConfigurationItem> Items
        {
            get
            {
                // LayoutConfigurationWrapper.Items clears and refills the list this getter
                // returns. Its edits reach the model only if every call returns the same stored
                // list.
                return GetIEnumerable<List<LayoutConfigurationItem>>("items");
            }
            set
            {
                SetIEnumerable<List<LayoutConfigurationItem>>("items", value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Infragistics.Web.Mvc.GridLayoutModel"/>  model object.
        /// The GridLayout used to implement <see cref="Infragistics.Web.Mvc.TileManager.LayoutModes.Grid"/> Mode
        /// </summary>
        public GridLayoutModel GridLayout
        {
            get
            {
                // GridLayoutWrapper edits the object returned here in place; the setter is not
                // called on that path.
                return this.GetModel<GridLayoutModel>("gridLayout");
            }
            set
            {
                this.SetModel<GridLayoutModel>("gridLayout", value);
            }
        }
    }
}
