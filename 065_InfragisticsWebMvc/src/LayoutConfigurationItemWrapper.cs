namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a wrapper type for a <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem">LayoutConfigurationItem</see>
    /// </summary>
    public class LayoutConfigurationItemWrapper
    {
        /// <summary>
        /// Constructs a new LayoutConfigurationItemWrapper wrapper instance
        /// </summary>
        /// <param name="model">The wrapped <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem">LayoutConfigurationItem</see></param>
        public LayoutConfigurationItemWrapper(LayoutConfigurationItem model)
        {
            // The wrapper keeps a reference to the item, not a copy. Every setter below therefore
            // changes the item that AddItem has already placed in the model's list.
            Model = model;
        }

        private LayoutConfigurationItem Model { get; set; }

        #region ForTE

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.RowSpan" />.
        /// </summary>
        /// <param name="rowSpan">The rowSpan</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper RowSpan(int? rowSpan)
        {
            // Each setter returns this wrapper, so calls can be chained in any order after
            // AddItem. No range check is made, so negative or zero spans and indexes are accepted
            // here.
            Model.RowSpan = rowSpan;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.ColSpan" />.
        /// </summary>
        /// <param name="colSpan">The colSpan</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper ColSpan(int? colSpan)
        {
            Model.ColSpan = colSpan;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.ColIndex" />.
        /// </summary>
        /// <param name="colIndex">The colIndex</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper ColIndex(int? colIndex)
        {
            Model.ColIndex = colIndex;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.RowIndex" />.
        /// </summary>
        /// <param name="rowIndex">The rowIndex.</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper RowIndex(int? rowIndex)
        {
            Model.RowIndex = rowIndex;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.Width" />.
        /// </summary>
        /// <param name="width">The width</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper Width(string width)
        {
            // Width and Height are passed through as written; nothing on the server checks that
            // they are valid CSS sizes.
            Model.Width = width;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.LayoutConfigurationItem.Height" />.
        /// </summary>
        /// <param name="height">The height</param>
        /// <returns>This wrapper instance</returns>
        public LayoutConfigurationItemWrapper Height(string height)
        {
            Model.Height = height;
            return this;
        }
        #endregion
    }
}
