using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerLinkedCommercial : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<string> Sources
        {
            get
            {
                // Sources is set and read as one whole list; this type has no per-item add.
                return this.GetIEnumerable<List<string>>("sources");
            }
            set
            {
                this.SetIEnumerable<List<string>>("sources", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? StartTime
        {
            get
            {
                // A linked commercial has only a start time, while the embedded one also carries
                // an end time.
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
