/*
 * Adds extension icons to a list the caller owns: each AddExtensionIcon call appends a new icon to
 * that list and returns a wrapper over it.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System.Collections.Generic;

    #endregion

    public class UploadExtensionIconBuilder
    {
        #region Constructors
        public UploadExtensionIconBuilder(List<UploadExtensionIcon> model)
        {
            Model = model;
        }
        #endregion

        public List<UploadExtensionIcon> Model { get; set; }

        public UploadExtensionIconWrapper AddExtensionIcon()
        {
            UploadExtensionIcon extensionIcons = new UploadExtensionIcon();
            // The icon is added before the wrapper is returned, so later wrapper calls change the
            // icon that is already in the list.
            Model.Add(extensionIcons);
            return new UploadExtensionIconWrapper(extensionIcons);
        }
    }
}
