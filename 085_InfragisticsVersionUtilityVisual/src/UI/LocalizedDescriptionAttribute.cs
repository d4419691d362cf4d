/*
 * Provides a description attribute whose constructor argument is a resource name, not display
 * text; the first read of Description looks that name up through SR and keeps the result, so the
 * lookup happens once per instance.
 */
namespace Infragistics.VersionUtility.VisualStudio.UI
{
    using System;

    /// <summary>
    /// Inherits from <see cref="DescriptionAttribute"/> and overrides the Description to get the resource.
    /// </summary>
    [global::System.AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        #region Member Variables

        private bool loaded;

        #endregion //Member Variables

        #region Constructor

        public LocalizedDescriptionAttribute(string description) 
            : base(description) {}

        #endregion //Constructor 

        #region Interface

        public override string Description
        {
            get
            {
                if (!this.loaded)
                {
                    // The flag is set before the lookup, so later reads skip it; a name SR cannot
                    // find comes back as an empty string, which then stays as the description.
                    this.loaded = true;
                    this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
                }
                return base.Description;
            }

        } // Description 

        #endregion //Interface
    }
}
