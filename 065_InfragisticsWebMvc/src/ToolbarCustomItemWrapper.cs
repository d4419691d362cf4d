using System;
using System.Web.Mvc;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wraps the Toolbar class and exposes its full configuration options.
    /// </summary>
    public class ToolbarCustomItemWrapper
    {
        /// <summary>
        /// The model that holds the configuration options.
        /// </summary>
        public ToolbarCustomItemModel Model;

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCustomItemWrapper"/> class.
        /// </summary>
        /// <param name="model">The model that holds the configuration options.</param>
        public ToolbarCustomItemWrapper(ToolbarCustomItemModel model)
        {
            // Model is a public field here, not a property as in the other wrappers.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// The name of the custom item.
        /// </summary>
        /// <param name="name">Gets or sets the name of the custom item</param>
        /// <returns></returns>
        public ToolbarCustomItemWrapper Name(string name)
        {
            this.Model.Name = name;
            return this;
        }

        /// <summary>
        /// Sets the type of the custom item.
        /// </summary>
        /// <param name="type">Gets or sets the type of custom item to create</param>
        /// <returns></returns>
        public ToolbarCustomItemWrapper Type(ToolbarItemType type)
        {
            this.Model.Type = type;
            return this;
        }

        /// <summary>
        /// Sets the handler of the custom item action.
        /// </summary>
        /// <param name="handler">The handler of the custom item action</param>
        /// <returns></returns>
        public ToolbarCustomItemWrapper Handler(string handler)
        {
            // The text goes to a setter that stores it as a JS literal, not as a quoted string.
            this.Model.Handler = handler;
            return this;
        }

        /// <summary>
        /// Sets the scope of the handler function.
        /// </summary>
        /// <param name="scope">Define what it this variable of utilized the function</param>
        /// <returns></returns>
        public ToolbarCustomItemWrapper Scope(string scope)
        {
            // Also stored as a JS literal, like the handler.
            this.Model.Scope = scope;
            return this;
        }

        /// <summary>
        /// Configures custom item properties.
        /// </summary>
        /// <param name="builderAction">The action to hook to, and manipulate the ToolbarCustomItemPropertiesBuilder.</param>
        /// <returns></returns>
        public ToolbarCustomItemWrapper Properties(Action<ToolbarCustomItemPropertiesBuilder> builderAction)
        {
            // Nothing here assigns Model.Properties. The builder edits whatever instance the
            // getter returns.
            ToolbarCustomItemPropertiesBuilder builder = new ToolbarCustomItemPropertiesBuilder(this.Model.Properties);
            // The action runs at once, so its properties are in place before this method returns.
            // A null builderAction throws NullReferenceException.
            builderAction.Invoke(builder);
            return this;
        }

        

    }
}
