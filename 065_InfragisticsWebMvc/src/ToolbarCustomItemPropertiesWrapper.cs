using System;
using Infragistics.Web.Mvc.Models;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent setters for one custom item property. Changes go to the instance held in the
    /// properties model.
    /// </summary>
    public class ToolbarCustomItemPropertiesWrapper
    {
        /// <summary>
        /// The model that holds the configuration options.
        /// </summary>
        public ToolbarCustomItemPropertyModel Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarCustomItemPropertiesWrapper"/> class.
        /// </summary>
        /// <param name="model">The model that holds the configuration options.</param>
        public ToolbarCustomItemPropertiesWrapper(ToolbarCustomItemPropertyModel model)
        {
            this.Model = model;
        }
        #endregion Construction

        public ToolbarCustomItemPropertiesWrapper Value(string value)
        {
            // Stored as a plain string.
            this.Model.Value = value;
            return this;
        }

        public ToolbarCustomItemPropertiesWrapper Action(string action)
        {
            // Stored as a plain string, apart from Value.
            this.Model.Action = action;
            return this;
        }
    }
}
