using System.Collections.Generic;



namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Manages the creation and configuration of custom items inside a  toolbar 
    /// </summary>
    public class ToolbarCustomItemBuilder
    {
        /// <summary>
        /// Model that holds custom items for the given toolbar 
        /// </summary>
        public List<IToolbarItem> Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCustomItemBuilder"/> class.
        /// </summary>
        /// <param name="model">The Model that holds the custom items for the given toolbar</param>
        public ToolbarCustomItemBuilder(List<IToolbarItem> model)
        {
            // The list is held by reference, so items go straight into the toolbar's item list.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// Configures a custom item in a custom toolbar. Adds the custom item in the toolbar.
        /// </summary>
        /// <returns></returns>
        public ToolbarCustomItemWrapper CustomItem()
        {
            // Each call appends a new item. There is no lookup by name, so repeated calls add
            // duplicates in call order.
            var item = new ToolbarCustomItemModel();
            this.Model.Add(item);

            var wrapper = new ToolbarCustomItemWrapper(item);

            return wrapper;
        }
    }
}
