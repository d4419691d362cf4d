using System.Web;

namespace Infragistics.Web.Mvc.TreeGrid.Filtering
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class TreeGridFilteringLocale : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string FilterSummaryInPagerTemplate
        {
            get
            {
                // The template is stored as given; this class neither reads nor fills any
                // placeholders in it.
                return GetString("filterSummaryInPagerTemplate");
            }
            set
            {
                SetString("filterSummaryInPagerTemplate", value);
            }
        }
    }
}
