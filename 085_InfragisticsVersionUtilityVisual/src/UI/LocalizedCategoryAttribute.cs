namespace Infragistics.VersionUtility.VisualStudio.UI
{
    using System;
    
    /// <summary>
    /// Inherits from <see cref="CategoryAttribute"/> and overrides the GetLocalizedString() to get the resource
    /// for the category name.
    /// </summary>
    // We have to decorate this class because the value passed in should not be attempted to be localized.  
    // That is because this value is the category name.
    [global::System.AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        /// <summary>
        /// The category passed in is a resource key, which CategoryAttribute resolves through
        /// GetLocalizedString.
        /// </summary>
        public LocalizedCategoryAttribute(string category) 
            : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            // A key missing from the resources yields an empty string, not the key itself.
            return SR.GetUncustomizedString(null, value);
        }
    }
}
