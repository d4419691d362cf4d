using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// One banner of the video player. Its keys are spelled "autohide" and "hidedelay", unlike
    /// "autoHide" and "hideDelay" in VideoPlayerAdMessageOptions. Renaming either key changes the
    /// option name that is sent.
    /// </summary>
    public class VideoPlayerBanner: ModelBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public VideoPlayerBanner()
        {
            
        }
        #endregion // Constructor

        #region ImageUrl
        /// <summary>
        /// The image to display.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                return GetString("imageUrl");
            }
            set
            {
                SetString("imageUrl", value);
            }
        }
        #endregion // ImageUrl

        #region Times

        /// <summary>
        /// An array of times where the banner is shown. This ignores the animate, autohide and duration settings. The times are relative to the main video, not to the commercial video.
        /// </summary>
        public List<int> Times
        {
            get
            {
                // Plain integers relative to the main video. When they are present, Animate,
                // Autohide and Duration are ignored.
                return GetIEnumerable<List<int>>("times");
            }
            set
            {
                SetIEnumerable<List<int>>("times", value);
            }
        }
        #endregion // Times

        #region CloseBanner
        /// <summary>
        /// Specifies whether a close button should be displayed on the banner. This is only used when the times array is not specified.
        /// </summary>
        public bool? CloseBanner
        {
            get
            {
                // Only applies when Times is not set.
                return GetBool("closeBanner");
            }
            set
            {
                SetBool("closeBanner", value);
            }
        }
        #endregion // CloseBanner

        #region Animate
        /// <summary>
        /// Specifies whether the banner is animated to showing and hiding. This is only used when the times array is not specified.
        /// </summary>
        public bool? Animate
        {
            get
            {
                // Only applies when Times is not set.
                return GetBool("animate");
            }
            set
            {
                SetBool("animate", value);
            }
        }
        #endregion // Animate

        #region Visible
        /// <summary>
        /// Specifies whether the banner should be viible. The banner cannot be shown while the currentTime of the player isn't within the range.
        /// </summary>
        public bool? Visible
        {
            get
            {
                return GetBool("visible");
            }
            set
            {
                SetBool("visible", value);
            }
        }
        #endregion // Visible

        #region Duration

        /// <summary>
        /// Specifies the duration of the banner being visible. This happens only after the Hide delay and when Autohide is set to true.
        /// </summary>
        public int? Duration
        {
            get
            {
                // Counted after Hidedelay, and only when Autohide is true.
                return GetInt("duration");
            }
            set
            {
                SetInt("duration", value);
            }
        }
        #endregion // Duration

        #region Autohide
        /// <summary>
        /// Specifies whether the banner automatically hides after a certain amount of time. The amount of time that represents how long a banner is displayed is controlled by the duration option.
        /// </summary>
        public bool? Autohide
        {
            get
            {
                return GetBool("autohide");
            }
            set
            {
                SetBool("autohide", value);
            }
        }
        #endregion // Autohide

        #region Hidedelay
        /// <summary>
        /// Specifies how long to wait after the banner is shown to start hiding.
        /// </summary>
        public int? Hidedelay
        {
            get
            {
                // The wait after the banner shows before hiding starts.
                return GetInt("hidedelay");
            }
            set
            {
                SetInt("hidedelay", value);
            }
        }
        #endregion // Hidedelay

        #region Link

        /// <summary>
        /// Sepcifies a link associated with a banner.
        /// </summary>
        public string Link
        {
            get
            {
                return GetString("link");
            }
            set
            {
                SetString("link", value);
            }
        }
        #endregion // Link

        #region Width

        /// <summary>
        /// The width of the banner in pixels.
        /// </summary>
        public string Width
        {
            get
            {
                // Kept as text even though it is described in pixels, so the value is passed as
                // given, for example "300".
                return GetString("width");
            }
            set
            {
                SetString("width", value);
            }
        }
        #endregion // Width

        #region Height

        /// <summary>
        /// The height of the banner in pixels.
        /// </summary>
        public string Height
        {
            get
            {
                return GetString("height");
            }
            set
            {
                SetString("height", value);
            }
        }
        #endregion // Height

        #region CSS

        /// <summary>
        /// Contains a JavaScript object that specifies the CSS properties to apply to the image. The property names should be converted from their original CSS format to use camel casing ( example: backgroundColor ).
        /// </summary>
        public string CSS
        {
            get
            {
                // The text of a JavaScript object with camel-cased property names, for example "{
                // backgroundColor: 'black' }".
                return GetString("css");
            }
            set
            {
                SetString("css", value);
            }
        }
        #endregion // CSS

    }
}
