using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.TreeGrid.Updating
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    /// <typeparam name="T">
    /// This is the default element comment
    /// </typeparam>
    public class TreeGridUpdatingLocaleBuilder<T>
    {       
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public TreeGridUpdatingLocale Locale { get { return locale; } }

        //Attributes
        private TreeGridUpdatingLocale locale = new TreeGridUpdatingLocale();

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="addChildTooltip">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public TreeGridUpdatingLocaleBuilder<T> AddChildTooltip(string addChildTooltip)
        {
            // The locale is created with the builder, and Locale returns that same instance, so
            // setting a text after the locale was handed out still changes it.
            locale.AddChildTooltip = addChildTooltip;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="addChildButtonLabel">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public TreeGridUpdatingLocaleBuilder<T> AddChildButtonLabel(string addChildButtonLabel)
        {
            // Each setter overwrites the earlier value and returns the builder for chaining.
            locale.AddChildButtonLabel = addChildButtonLabel;
            return this;
        }
    }
}
