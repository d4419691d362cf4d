/*
 * Appends bookmarks to a list supplied by the caller. Each AddBookmark call adds a new empty
 * VideoPlayerBookmark and returns a wrapper for setting its time, title and disabled flag.
 */
using System.Collections.Generic;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class VideoPlayerBookmarkBuilder
    {
        public List<VideoPlayerBookmark> Model
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public VideoPlayerBookmarkBuilder(List<VideoPlayerBookmark> model)
        {
            // The list reference is stored as given, so added bookmarks show up in the caller's
            // list.
            Model = model;
        }
        #region AddBookmark
        public VideoPlayerBookmarkWrapper AddBookmark()
        {
            VideoPlayerBookmark bookmark = new VideoPlayerBookmark();
            // Added before configuring, so later wrapper calls change the bookmark already in the
            // list.
            Model.Add(bookmark);
            return new VideoPlayerBookmarkWrapper(bookmark);
        }
        #endregion // AddBookmark

    }
}
