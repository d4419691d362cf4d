using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerRelatedVideo : ModelBase
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // Each related video has its own Width and Height strings on its own object;
                // "320px" here does not change the player's size.
                return GetString("imageUrl");
            }
            set
            {
                SetString("imageUrl", value);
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

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string Width
        {
            get
            {
                return GetString("width");
            }
            set
            {
                SetString("width", value);
            }
        }

        /// <summary>
        /// This is the default element comment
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
        public List<string> Sources
        {
            get
            {
                // Sources is set and read as one whole list, the same way as on the player and the
                // linked commercial.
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
        public string CSS
        {
            get
            {
                // The property is named CSS but its value sits under the lower-case key "css".
                return GetString("css");
            }
            set
            {
                SetString("css", value);
            }
        }
    }
}
