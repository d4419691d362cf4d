namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Manages the creation and configuration of toolbar custom item properties 
    /// </summary>
    public class ToolbarCustomItemPropertiesBuilder
    {
        /// <summary>
        /// Model that holds custom items for the custom item properties 
        /// </summary>
        public ToolbarCustomItemPropertiesModel Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCustomItemPropertiesBuilder"/> class.
        /// </summary>
        /// <param name="properties">The Model that holds the custom item properties</param>
        public ToolbarCustomItemPropertiesBuilder(ToolbarCustomItemPropertiesModel properties)
        {
            this.Model = properties;
        }
        #endregion Construction

        /// <summary>
        /// Configures a property settings of a custom item. Adds the custom item properties in the collection of custom item properties .
        /// </summary>
        /// <param name="propertyName">The property name of the <see cref="T:Infragistics.Web.Mvc.ToolbarCustomItemModel"/> custom item.</param>
        /// <returns></returns>
        public ToolbarCustomItemPropertiesWrapper AddProperty(string propertyName)
        {
            // Goes through the indexer setter. A second AddProperty with the same name throws
            // ArgumentException, and a null name throws ArgumentNullException.
            this.Model[propertyName] = new ToolbarCustomItemPropertyModel();

            // Read back through the indexer so that the wrapper edits the same instance that was
            // stored.
            var wrapper = new ToolbarCustomItemPropertiesWrapper(this.Model[propertyName]);

            return wrapper;
        }
    }
}
