using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent setters over a single banner. Every call writes straight to the shared model.
    /// </summary>
    public class VideoPlayerBannerWrapper
    {
        public VideoPlayerBanner Model
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public VideoPlayerBannerWrapper(VideoPlayerBanner model)
        {
            // The banner is kept by reference, so it is the same object AddBanner put into the
            // list.
            Model = model;
        }
        #region ImageUrl
        /// <summary>
        /// The image to display.
        /// </summary>
        /// <param name="imageUrl"></param>
        public VideoPlayerBannerWrapper ImageUrl(string imageUrl)
        {
            Model.ImageUrl = imageUrl;
            return this;
        }
        #endregion // ImageUrl

        #region Times
        /// <summary>
        /// An array of times where the banner is shown. This ignores the animate, autohide and duration settings. The times are relative to the main video, not to the commercial video.
        /// </summary>
        /// <param name="times"></param>
        public VideoPlayerBannerWrapper Times(List<int> times)
        {
            // Once Times is set, CloseBanner, Animate, Autohide and Duration are not used.
            Model.Times = times;
            return this;
        }
        #endregion // Times

        #region CloseBanner
        /// <summary>
        /// Specifies whether a close button should be displayed on the banner. This is only used when the times array is not specified.
        /// </summary>
        /// <param name="closeBanner"></param>
        public VideoPlayerBannerWrapper CloseBanner(bool closeBanner)
        {
            // The parameters are non-nullable, so these setters always store true or false and
            // cannot clear an option back to null.
            Model.CloseBanner = closeBanner;
            return this;
        }
        #endregion // CloseBanner

        #region Animate
        /// <summary>
        /// Specifies whether the banner is animated to showing and hiding. This is only used when the times array is not specified.
        /// </summary>
        /// <param name="animate"></param>
        public VideoPlayerBannerWrapper Animate(bool animate)
        {
            Model.Animate = animate;
            return this;
        }
        #endregion // Animate

        #region Visible
        /// <summary>
        /// Specifies whether the banner should be viible. The banner cannot be shown while the currentTime of the player isn't within the range.
        /// </summary>
        /// <param name="visible"></param>
        public VideoPlayerBannerWrapper Visible(bool visible)
        {
            Model.Visible = visible;
            return this;
        }
        #endregion // Visible

        #region Duration
        /// <summary>
        /// Specifies the duration of the banner being visible. This happens only after the Hide delay and when Autohide is set to true.
        /// </summary>
        /// <param name="duration"></param>
        public VideoPlayerBannerWrapper Duration(int duration)
        {
            Model.Duration = duration;
            return this;
        }
        #endregion // Duration

        #region Autohide
        /// <summary>
        /// Specifies whether the banner automatically hides after a certain amount of time. The amount of time that represents how long a banner is displayed is controlled by the duration option.
        /// </summary>
        /// <param name="autohide"></param>
        public VideoPlayerBannerWrapper Autohide(bool autohide)
        {
            Model.Autohide = autohide;
            return this;
        }
        #endregion // Autohide

        #region Hidedelay
        /// <summary>
        /// Specifies how long to wait after the banner is shown to start hiding.
        /// </summary>
        /// <param name="hidedelay"></param>
        public VideoPlayerBannerWrapper Hidedelay(int hidedelay)
        {
            // Writes the lowercase "hidedelay" key through the model property.
            Model.Hidedelay = hidedelay;
            return this;
        }
        #endregion // Hidedelay

        #region Link
        /// <summary>
        /// Sepcifies a link associated with a banner.
        /// </summary>
        /// <param name="link"></param>
        public VideoPlayerBannerWrapper Link(string link)
        {
            Model.Link = link;
            return this;
        }
        #endregion // Link

        #region Width
        /// <summary>
        /// The width of the banner in pixels.
        /// </summary>
        /// <param name="width"></param>
        public VideoPlayerBannerWrapper Width(string width)
        {
            // Stored as text, for example "320".
            Model.Width = width;
            return this;
        }
        #endregion // Width

        #region Height
        /// <summary>
        /// The height of the banner in pixels.
        /// </summary>
        /// <param name="height"></param>
        public VideoPlayerBannerWrapper Height(string height)
        {
            Model.Height = height;
            return this;
        }
        #endregion // Height

        #region CSS
        /// <summary>
        /// Contains a JavaScript object that specifies the CSS properties to apply to the image. The property names should be converted from their original CSS format to use camel casing ( example: backgroundColor ).
        /// </summary>
        /// <param name="css"></param>
        public VideoPlayerBannerWrapper CSS(string css)
        {
            // Expects the text of a JavaScript object, not a CSS declaration string.
            Model.CSS = css;
            return this;
        }
        #endregion // CSS

    }
}
