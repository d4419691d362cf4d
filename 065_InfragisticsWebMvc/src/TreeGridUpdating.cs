using System;
using Infragistics.Web.Mvc.TreeGrid.Updating;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// TreeGridUpdating
    /// </summary>
    public class TreeGridUpdating : GridUpdating
    {
        /// <summary>
        /// Gets or sets the language settings for Updating.
        /// </summary>
        /// <value>
        /// The language settings for Updating. 
        /// </value>
        public TreeGridUpdatingLocale Locale
        {
            get
            {
                return this.GetValue<TreeGridUpdatingLocale>("locale");
            }

            set
            {
                this.SetValue<TreeGridUpdatingLocale>("locale", value);
            }
        }

        /// <summary>
        /// Option stored under "enableAddChild" in the feature settings. Null means it is not set
        /// and is left out of the settings.
        /// </summary>
        public Nullable<bool> EnableAddChild
        {
            get
            {
                return this.GetBool("enableAddChild");
            }

            set
            {
                this.SetBool("enableAddChild", value);
            }
        }

        /// <summary>
        /// This adds nothing beyond the base construction.
        /// </summary>
        public TreeGridUpdating() : base() { }
    }
}
