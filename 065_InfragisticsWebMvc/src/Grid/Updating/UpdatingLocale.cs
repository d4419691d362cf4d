using System.Text;
using System.Web.Mvc;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Updating
{
    /// <summary>
    /// Represents the object that holds various strings that may be localized for <see cref="Infragistics.Web.Mvc.Grid.Updating.UpdatingSettingsBuilder{T}"/> object.
    /// </summary>
    public class UpdatingLocale : ModelBase
    {
        /// <summary>
        /// Gets or sets the Done button text in the editing toolbar.
        /// </summary>
        public string DoneLabel { 
            // The key names must match the option names the browser widget expects.
            get { return this.GetString("doneLabel"); } 
            set { this.SetString("doneLabel", value); } 
        }
        /// <summary>
        /// Gets or set the Done button ToolTip text in the editing toolbar.
        /// </summary>
        public string DoneTooltip { 
            // Tooltip text for the Done button, stored under "doneTooltip".
            get { return this.GetString("doneTooltip"); } 
            set { this.SetString("doneTooltip", value); } }
        /// <summary>
        /// Gets or sets the Cancel button text in the editing toolbar.
        /// </summary>
        public string CancelLabel { 
            // Label for the Cancel button, stored under "cancelLabel".
            get { return this.GetString("cancelLabel"); } 
            set { this.SetString("cancelLabel", value); } 
        }
        /// <summary>
        /// Gets or sets the Cancel button ToolTip text in the editing toolbar.
        /// </summary>
        public string CancelTooltip { 
            // Tooltip for the Cancel button, stored under "cancelTooltip".
            get { return this.GetString("cancelTooltip"); } 
            set { this.SetString("cancelTooltip", value); } 
        }
        /// <summary>
        /// Gets or set the AddRow button text which is the text that appears under the + in the editing dialog.
        /// </summary>
        public string AddRowLabel { 
            // Label shown under the + sign, stored under "addRowLabel".
            get { return this.GetString("addRowLabel"); } 
            set { this.SetString("addRowLabel", value); } 
        }
        /// <summary>
        /// Gets or sets the AddRow button ToolTip text in the editing dialog.
        /// </summary>
        public string AddRowTooltip { 
            // Tooltip for the AddRow button, stored under "addRowTooltip".
            get { return this.GetString("addRowTooltip"); } 
            set { this.SetString("addRowTooltip", value); } 
        }
        /// <summary>
        /// Gets or sets the DeleteRow button text which is the text that appears under the X in the editing dialog.
        /// </summary>
        public string DeleteRowLabel { 
            // Label shown under the X sign, stored under "deleteRowLabel".
            get { return this.GetString("deleteRowLabel"); } 
            set { this.SetString("deleteRowLabel", value); }
        }
        /// <summary>
        /// Gets or sets the DeleteRow button ToolTip text in the editing dialog.
        /// </summary>
        public string DeleteRowTooltip { 
            // Tooltip for the DeleteRow button, stored under "deleteRowTooltip".
            get { return this.GetString("deleteRowTooltip"); } 
            set { this.SetString("deleteRowTooltip", value);}
        }
    }
}
