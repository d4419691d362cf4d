namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// One bookmark of the video player's progress bar.
    /// </summary>
    public class VideoPlayerBookmark: ModelBase
    {

        #region Time

        /// <summary>
        /// The time when the bookmark should occur. This is in milliseconds where 1000 would represent 1 second
        /// </summary>
        public int? Time
        {
            get
            {
                // In milliseconds. For example, 90000 is one and a half minutes into the video.
                return GetInt("time");
            }
            set
            {
                SetInt("time", value);
            }
        }
        #endregion // Time

        #region Title

        /// <summary>
        /// The title of the bookmark.
        /// </summary>
        public string Title
        {
            get
            {
                return GetString("title");
            }
            set
            {
                SetString("title", value);
            }
        }
        #endregion // Title

        #region Disabled
        /// <summary>
        /// Specifies whether the bookmark is disabled.
        /// </summary>
        public bool? Disabled
        {
            get
            {
                return GetBool("disabled");
            }
            set
            {
                SetBool("disabled", value);
            }
        }
        #endregion // Disabled

    }
}
