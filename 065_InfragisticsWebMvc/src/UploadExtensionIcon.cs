namespace Infragistics.Web.Mvc
{
    #region Using

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// One file-type icon entry for the upload control. Values are kept under the short keys "ext",
    /// "css" and "def"; renaming a key changes what is stored.
    /// </summary>
    public class UploadExtensionIcon : ModelBase
    {
        #region Constructor
        public UploadExtensionIcon()
        {

        }
        #endregion

        #region TS Properties
        /// <summary>
        /// Gets or sets an array of extensions having the icon.
        /// </summary>
        public List<string> Extensions
        {
            get { return base.GetIEnumerable<List<string>>("ext"); }
            set { base.SetIEnumerable<List<string>>("ext", value); }
        }

        /// <summary>
        /// Returns or sets the CSS class to use for the extension icon. You can provide multiple space separated classes.
        /// </summary>
        public string CSS
        {
            get { return base.GetString("css"); }
            set { base.SetString("css", value); }
        }

        /// <summary>
        /// Gets or sets the default Upload icon. For each icon one of the list may be set to default. The one with default set to true is the one that used when an ON does not match any of the extensions from the other settings.
        /// </summary>
        public bool? Default
        {
            get { return base.GetBool("def"); }
            set { base.SetBool("def", value); }
        }
        #endregion
    }
}
