using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.TreeGrid.Filtering
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    /// <typeparam name="T">
    /// This is the default element comment
    /// </typeparam>
    public class TreeGridFilteringLocaleBuilder<T>
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public TreeGridFilteringLocale Locale { get { return locale; } }

        //Attributes
        private TreeGridFilteringLocale locale = new TreeGridFilteringLocale();

        /// <summary>
        /// This is the element comment
        /// </summary>
        /// <param name="filterSummaryInPagerTemplate">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public TreeGridFilteringLocaleBuilder<T> FilterSummaryInPagerTemplate(string filterSummaryInPagerTemplate)
        {
            // Writes into the one locale the builder owns; Locale returns that same instance, so a
            // later call still changes what was handed out.
            locale.FilterSummaryInPagerTemplate = filterSummaryInPagerTemplate;
            return this;
        }      
    }
}
