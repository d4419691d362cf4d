using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model for igCheckboxEditor jQuery widget.
    /// </summary>
    public class CheckBoxEditorModel : BaseEditorModel
    {
        public CheckBoxEditorModel() { }

        /// <summary>
        /// Gets or sets whether the checkbox is initially checked
        /// </summary>
        public bool Checked
        {
            // Checked is a plain bool, so reading it when never set returns false.
            get { return GetValue<bool>("checked"); }
            set { SetValue<bool>("checked", value); }
        }

        /// <summary>
        /// Gets or sets the size of the checkbox based on a preset enumeration (small/medium/large).
        /// </summary>
        public CheckBoxEditorSize? Size
        {
            get { return GetStringEnum<CheckBoxEditorSize>("size"); }
            set { SetStringEnum<CheckBoxEditorSize>("size", value); }
        }

        /// <summary>
        /// Gets or sets the name of the class used for the check icon.
        /// </summary>
        public string IconClass
        {
            get { return GetString("iconClass"); }
            set { SetString("iconClass", value); }
        }

        /// <summary>Gets the name of the WidgetName.</summary>
        public override string WidgetName
        {
            // The widget name is used to build the jQuery start-up call, e.g.
            // $('#id').igCheckboxEditor(...).
            get { return "igCheckboxEditor"; }
        }

        /// <summary>Gets the base ID for WidgetId.</summary>
        public override string WidgetIdBase
        {
            // Used as the prefix for a generated element id when no ID is set.
            get { return "CheckboxEditor"; }
        }
    }
}
