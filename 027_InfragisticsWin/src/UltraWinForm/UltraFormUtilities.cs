using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// A class which contains static methods for Form Utilities.
    /// </summary>
    internal class UltraFormUtilities
    {
        /// <summary>
        /// Extracts an Image and a Stream containing the raw icon bytes that represents the icon.
        /// </summary>
        internal static void GetImageFromIcon(Icon icon, Size imageSize, out Image image, out System.IO.Stream imageStream)
        {
            // Both outputs start as null, so any failure below leaves the caller with neither an
            // image nor a stream. A null icon ends the same way, through the outer catch.
            image = null;
            imageStream = null;

            try
            {
                bool saveStream = true;

                if (icon.Size != imageSize)
                {
                    try
                    {
                        Icon iconSizedToDefinedSize = new Icon(icon, imageSize);

                        // Some icons may result in a new icon that has the same size as the original icon.
                        // Therefore, we need to check the Size indirectly, using 'iconSizedToDefinedSize'.
                        if ( iconSizedToDefinedSize.Size != icon.Size )
                        {
                            // A bitmap is taken here only when the size really changed. Asking an
                            // icon that has only a 32x32 image for 16x16 can return 32x32 again,
                            // and then the stream path below is used.
                            image = iconSizedToDefinedSize.ToBitmap();
                            saveStream = false; // we don't need to save the stream
                        }

                        if ( iconSizedToDefinedSize != icon )
                            iconSizedToDefinedSize.Dispose();
                    }
                    catch
                    {
                        // invalid image size... neither height nor both height and width are set
                    }
                }

                if (saveStream)
                {
                    imageStream = new System.IO.MemoryStream();
                    icon.Save(imageStream);
                    imageStream.Position = 0;

                    try
                    {
                        // On success the stream is returned still open, because an Image loaded
                        // from a stream needs that stream for its lifetime. The caller owns the
                        // stream and must close it.
                        image = Image.FromStream(imageStream);
                    }
                    catch
                    {
                        // we should first try to get a 16x16 version from the undersized icon.
                        imageStream.Close();
                        // In this fallback the stream output stays null, so an image can be
                        // returned without a stream.
                        imageStream = null;

                        // now try to get a smaller size
                        Icon iconReduced = null;

                        // An icon 16 pixels wide or smaller is converted as it is.
                        if (icon.Size.Width > 16)
                        {
                            try
                            {
                                iconReduced = new Icon(icon, new Size(16, 16));
                            } 
                            catch
                            {
                            }
                        }

                        if (iconReduced != null)
                        {
                            image = iconReduced.ToBitmap();
                            iconReduced.Dispose();
                            iconReduced = null;
                        }
                        else
                        {
                            image = icon.ToBitmap();
                        }
                    }
                }
            }
            catch
            {
                // invalid image
            }
        }

        public static bool IsWindows7OrLater
        {
            get
            {
                // Microsoft documentation for the OperatingSystem.Version property indicates that you should treat
                // a value of 6.1 for the major ann minor version numbers as Windows version 7. The Microsoft wrapper
                // doesn't account for service releases so we'll need to do something a little more interesting so that
                // we don't have to update this in the future.
                Version osVersion = Environment.OSVersion.Version;
                // For example, 6.1 and 10.0 give true, and 6.0 gives false.
                return (osVersion.Major > 6) || (osVersion.Major == 6 && osVersion.Minor >= 1);
            }
        }
    }
}
