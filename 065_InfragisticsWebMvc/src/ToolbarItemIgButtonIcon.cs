namespace Infragistics.Web.Mvc
{
    using System.Web;

    /// <summary>
    /// Class representing the ToolbarItemIgButtonIcon.
    /// </summary>
    public class ToolbarItemIgButtonIcon : ModelBase
    {
        /// <summary>
        /// Parameterless so the base model can create it on demand when a button's icons are first
        /// read.
        /// </summary>
        public ToolbarItemIgButtonIcon()
        {
        }

        /// <summary>
        /// Gets or sets the primary.
        /// </summary>
        /// <value>The primary.</value>
        public string Primary
        {
            get
            {
                // Stored under the lower-case key "primary", the same name the browser widget
                // option uses.
                return GetString("primary");
            }
            set
            {
                SetString("primary", value);
            }
        }

        /// <summary>
        /// Gets or sets the secondary.
        /// </summary>
        /// <value>The secondary.</value>
        public string Secondary
        {
            get
            {
                return GetString("secondary");
            }
            set
            {
                // Left unset, the key stays absent and nothing is sent for it.
                SetString("secondary", value);
            }
        }
    }
}
