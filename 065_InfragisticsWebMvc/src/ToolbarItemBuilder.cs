 namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// Class representing the ToolbarItemBuilder.
    /// </summary>
    public class ToolbarItemBuilder
    {
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public List<IToolbarItem> Model { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemBuilder"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public ToolbarItemBuilder(List<IToolbarItem> model)
        {
            // The list is kept by reference, so every item added here lands directly in the
            // caller's list.
            this.Model = model;
        }

        /// <summary>
        /// The button is added to the list before its wrapper is returned, so it is kept even if no
        /// option is set on it.
        /// </summary>
        public ToolbarItemIgButtonWrapper AddIgButtonItem()
        {
            ToolbarItemIgButton model = new ToolbarItemIgButton();
            this.Model.Add(model);
            return new ToolbarItemIgButtonWrapper(model);
        }

        /// <summary>
        /// Combo items are appended in call order, which is also their order in the toolbar.
        /// </summary>
        public ToolbarItemIgComboWrapper AddIgComboItem()
        {
            ToolbarItemIgCombo model = new ToolbarItemIgCombo();
            this.Model.Add(model);
            return new ToolbarItemIgComboWrapper(model);
        }

        
    }
}
