using Infragistics.Web.Mvc.Models;
using System;
using System.Text;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Configuration options for the creation of a toolbar. This object is used to wrap the configuration options for the client side widget.
    /// </summary>
    public class ToolbarCustomItemModel : ModelBase, IToolbarItem
    {
        /// <summary>
        /// Gets or sets the type of custom item to create.
        /// </summary>
        public ToolbarItemType Type
        {
            get
            {
                // Read and written through the generic value helpers, not as a string.
                return this.GetValue<ToolbarItemType>("type");
            }
            set
            {
                this.SetValue<ToolbarItemType>("type", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the custom item.
        /// </summary>
        public string Name
        {
            get
            {
                // Not checked for uniqueness among the items of a toolbar.
                return this.GetString("name");
            }
            set
            {
                this.SetString("name", value);
            }
        }

        /// <summary>
        /// Sets the handler of the custom item action when clicking on the button or changing a select box value.
        /// </summary>
        public string Handler
        {
            // Write-only: there is no getter, so the handler cannot be read back from this model.
            // It is stored with SetJSLiteral, unlike Name, which uses SetString.
            set { this.SetJSLiteral("handler", value); }
        }

        /// <summary>
        /// Gets or sets the scope of the handler function.
        /// </summary>
        public string Scope
        {
            get
            {
                // Read with GetJSLiteral to match how the setter stores the value.
                return this.GetJSLiteral("scope"); 
            }
            set
            {
                this.SetJSLiteral("scope", value);
            }
        }

        /// <summary>
        /// Gets or sets the attributes of the option element. If the custom item type is select box you should specify all options that should appear in the select box.
        /// </summary>
        public ToolbarCustomItemPropertiesModel Properties
        {
            get
            {
                // Serialized under the key "props", not "properties".
                return this.GetModel<ToolbarCustomItemPropertiesModel>("props");
            }
            set
            {
                this.SetModel<ToolbarCustomItemPropertiesModel>("props", value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCustomItemModel"/> class.
        /// </summary>
        public ToolbarCustomItemModel()
        {
        }

    }
}
