using System.Web;

namespace Infragistics.Web.Mvc.TreeGrid.Updating
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class TreeGridUpdatingLocale : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string AddChildTooltip
        {
            get
            {
                // Both strings are stored as given under their keys; no default is applied in this
                // class.
                return GetString("addChildTooltip");
            }
            set
            {
                SetString("addChildTooltip", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string AddChildButtonLabel
        {
            get
            {
                return GetString("addChildButtonLabel");
            }
            set
            {
                SetString("addChildButtonLabel", value);
            }
        }
    }
}
