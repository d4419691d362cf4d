using System.Linq;
using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Helper class for building the clientEvents options object of BaseDropEditor controls (eg. Editor)
    /// </summary>
    public abstract class BaseDropEditorClientEvents : BaseTextEditorClientEvents
    {
        /// <summary>
        /// Gets the name of the event right before the editor&#39;s list section opens.
        /// </summary>
        public const string DropDownListOpening = "dropDownListOpening";

        /// <summary>
        /// Gets the name of the event right after the editor&#39;s list section opens.
        /// </summary>
        public const string DropDownListOpened = "dropDownListOpened";

        /// <summary>
        /// Gets the name of the event right before the editor&#39;s list section closes.
        /// </summary>
        public const string DropDownListClosing = "dropDownListClosing"; 

        /// <summary>
        /// Gets the name of the event right after the editor&#39;s list section closes.
        /// </summary>
        public const string DropDownListClosed = "dropDownListClosed";

        /// <summary>
        /// Gets the name of the event right before an item from the list section is selected.
        /// </summary>
        public const string DropDownItemSelecting = "dropDownItemSelecting";

        /// <summary>
        /// Gets the name of the event right after an item from the list section is selected.
        /// </summary>
        public const string DropDownItemSelected = "dropDownItemSelected";



        //--------------------------
        // Protected 
        //--------------------------

        /// <summary>
        /// Initializes a new instance of the BaseDropEditorClientEvents class.
        /// </summary>
        protected BaseDropEditorClientEvents()
            : base()
        { }
    }
     
}
