using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of checkbox editor
    /// </summary>
    public class CheckBoxEditorClientEvents : BaseEditorClientEvents
    {
        /// <summary>
        /// Gets the name of the event right before the value of the editor changes.
        /// </summary>
        public const string ValueChanging = "valueChanging";

        /// <summary>
        /// Gets the name of the event right after the value of the editor changes.
        /// </summary>
        public const string ValueChanged = "valueChanged";
    }
}
