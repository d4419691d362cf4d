namespace Infragistics.Web.Mvc
{
    public class VideoPlayerBookmarkWrapper
    {
        public VideoPlayerBookmark Model
        {
            get;
            set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public VideoPlayerBookmarkWrapper(VideoPlayerBookmark model)
        {
            // The bookmark is kept by reference, so it is the same object AddBookmark put into the
            // list.
            Model = model;
        }
        #region Time
        /// <summary>
        /// The time when the bookmark should occur. This is in milliseconds where 1000 would represent 1 second
        /// </summary>
        /// <param name="time"></param>
        public VideoPlayerBookmarkWrapper Time(int time)
        {
            // For example, Time(1500) stores 1500 ms, which is 1.5 seconds.
            Model.Time = time;
            return this;
        }
        #endregion // Time

        #region Title
        /// <summary>
        /// The title of the bookmark.
        /// </summary>
        /// <param name="title"></param>
        public VideoPlayerBookmarkWrapper Title(string title)
        {
            Model.Title = title;
            return this;
        }
        #endregion // Title

        #region Disabled
        /// <summary>
        /// Specifies whether the bookmark is disabled.
        /// </summary>
        /// <param name="disabled"></param>
        public VideoPlayerBookmarkWrapper Disabled(bool disabled)
        {
            // The parameter is non-nullable, so this setter always stores true or false.
            Model.Disabled = disabled;
            return this;
        }

        #endregion // Disabled
    }
}
