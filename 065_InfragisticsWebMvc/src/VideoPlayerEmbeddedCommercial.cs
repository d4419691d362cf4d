namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerEmbeddedCommercial : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? StartTime
        {
            get
            {
                // StartTime and EndTime are stored as given, with no check between them; an end of
                // 5 after a start of 10 is kept unchanged.
                return GetInt("startTime");
            }
            set
            {
                SetInt("startTime", value);
            }
        }
        
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? EndTime
        {
            get
            {
                return GetInt("endTime");
            }
            set
            {
                SetInt("endTime", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Link
        {
            get
            {
                // Link and Title use the same "link" and "title" keys as the linked commercial.
                return GetString("link");
            }
            set
            {
                SetString("link", value);
            }
        }

        /// <summary>
        /// This is the default element comment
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
    }
}
