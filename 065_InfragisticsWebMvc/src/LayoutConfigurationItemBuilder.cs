namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a builder class for a <see cref="LayoutConfigurationItem">LayoutConfigurationItem</see>
    /// </summary>
    public class LayoutConfigurationItemBuilder
    {
        private List<LayoutConfigurationItem> ModelList { get; set; }

        /// <summary>
        /// Constructs a new <see cref="LayoutConfigurationItemBuilder">LayoutConfigurationItemBuilder</see>.
        /// </summary>
        public LayoutConfigurationItemBuilder(List<LayoutConfigurationItem> model)
        {
            ModelList = model;
        }

        /// <summary>
        /// Appends to the list passed to the constructor, so items keep the order of AddItem calls.
        /// The returned wrapper edits the item that is already in the list.
        /// </summary>
        public LayoutConfigurationItemWrapper AddItem()
        {
            LayoutConfigurationItem item = new LayoutConfigurationItem();
            ModelList.Add(item);
            return new LayoutConfigurationItemWrapper(item);
        }
    }
}
