namespace Infragistics.Web.Mvc
{
    #region Using
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Upload ExtensionIcon options Wrapper.
    /// </summary>
    public class UploadExtensionIconWrapper
    {
        #region Constructors
        /// <summary>
        /// Wraps an existing icon. Every setter writes straight through to it, so a list holding
        /// the icon sees the changes.
        /// </summary>
        public UploadExtensionIconWrapper(UploadExtensionIcon model)
        {
            Model = model;
        }

        #endregion

        public UploadExtensionIcon Model { get; set; }

        #region Public Methods

        /// <summary>
        /// Returns or sets an array of extensions having the icon.
        /// </summary>
        /// <param name="extensions">An array of extensions having the icon.</param>
        public UploadExtensionIconWrapper Extensions(List<string> extensions)
        {
            Model.Extensions = extensions;
            return this;
        }

        /// <summary>
        /// Returns or sets the CSS class to use for the extension icon. You can provide multiple space separated classes.
        /// </summary>
        /// <param name="cSS">The CSS class to use for the extension icon. You can provide multiple space separated classes.</param>
        public UploadExtensionIconWrapper CSS(string cSS)
        {
            Model.CSS = cSS;
            return this;
        }

        /// <summary>
        /// Returns or sets the default Upload icon. For each icon one of the list may be set to default. The one with default set to true is the one that used when an ON does not match any of the extensions from the other settings.
        /// </summary>
        /// <param name="def">The default Upload icon. For each icon one of the list may be set to default. The one with default set to true is the one that used when an ON does not match any of the extensions from the other settings.</param>
        public UploadExtensionIconWrapper Default(bool? def)
        {
            // Nothing here limits the default flag to a single icon.
            Model.Default = def;
            return this;
        }
        #endregion
    }
}
