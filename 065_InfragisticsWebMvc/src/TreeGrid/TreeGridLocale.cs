using System.Web;

namespace Infragistics.Web.Mvc.TreeGrid
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class TreeGridLocale : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string ExpandTooltipText
        {
            get
            {
                // Both tooltip texts are stored as given; null or empty strings are passed on with
                // no fallback in this class.
                return GetString("expandTooltipText");
            }
            set
            {
                SetString("expandTooltipText", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string CollapseTooltipText
        {
            get
            {
                return GetString("collapseTooltipText");
            }
            set
            {
                SetString("collapseTooltipText", value);
            }
        }
    }
}
