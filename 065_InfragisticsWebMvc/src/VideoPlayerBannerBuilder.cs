/*
 * Appends banners to a list supplied by the caller. Each AddBanner call adds a new empty
 * VideoPlayerBanner and returns a wrapper for setting its options.
 */
using System.Collections.Generic;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class VideoPlayerBannerBuilder
    {
        public List<VideoPlayerBanner> Model
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public VideoPlayerBannerBuilder(List<VideoPlayerBanner> model)
        {
            // The list reference is stored as given, so added banners show up in the caller's
            // list.
            Model = model;
        }
        #region AddBanner
        public VideoPlayerBannerWrapper AddBanner()
        {
            VideoPlayerBanner banner = new VideoPlayerBanner();
            // Added before configuring, so later wrapper calls change the banner already in the
            // list.
            Model.Add(banner);
            return new VideoPlayerBannerWrapper(banner);
        }
        #endregion // AddBanner

    }
}
