using System;
using Infragistics.Web.Mvc.TreeGrid.Updating;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent builder for TreeGridUpdating. Each method sets one option on the shared model and
    /// returns the builder for chaining.
    /// </summary>
    public class TreeGridUpdatingWrapper : BaseGridUpdatingWrapper<TreeGridUpdating, TreeGridUpdatingWrapper>
    {
        /// <summary>
        /// Gets or sets the language settings for the TreeGridUpdating.
        /// </summary>
        /// <value>
        /// The language settings for TreeGridUpdating. 
        /// </value>
        public TreeGridUpdatingWrapper Locale(Action<TreeGridUpdatingLocaleBuilder<TreeGridUpdatingLocale>> builder)
        {
            var localeBuilder = new TreeGridUpdatingLocaleBuilder<TreeGridUpdatingLocale>();
            builder.Invoke(localeBuilder);
            // This replaces any locale set earlier with the one built by this call.
            base.Model.Locale = localeBuilder.Locale;
            return this;
        }

        public TreeGridUpdatingWrapper EnableAddChild(bool isEnabled)
        {
            Model.EnableAddChild = isEnabled;

            return this;
        }
    }
}
