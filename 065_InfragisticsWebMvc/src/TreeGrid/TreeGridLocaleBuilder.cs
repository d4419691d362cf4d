using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.TreeGrid
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    /// <typeparam name="T">
    /// This is the default element comment
    /// </typeparam>
    public class TreeGridLocaleBuilder<T>
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public TreeGridLocale Locale { get { return locale; } }

        //Attributes
        private TreeGridLocale locale = new TreeGridLocale();

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="expandTooltipText">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public TreeGridLocaleBuilder<T> ExpandTooltipText(string expandTooltipText)
        {
            // The builder creates its own locale, and Locale always returns that same instance, so
            // a text set after Locale was read still shows in it.
            locale.ExpandTooltipText = expandTooltipText;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="collapseTooltipText">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public TreeGridLocaleBuilder<T> CollapseTooltipText(string collapseTooltipText)
        {
            // A repeated call overwrites the earlier text; the builder returns itself so calls can
            // be chained.
            locale.CollapseTooltipText = collapseTooltipText;
            return this;
        }
    }
}
