using System.Collections.Generic;
using System.Web;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerModel : LocalizationBaseModel
    {       
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerModel()
            : base()
        {

        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<string> Sources
        {
            // ID and HtmlAttributes above are plain properties that the renderer uses for the
            // container element; the options from here on go through the keyed accessors under the
            // names shown.
            get
            {
                // The setter takes a whole list; the wrapper passes the caller's list straight
                // through.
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
        public string Width
        {
            get
            {
                // Width and Height are strings, so a value such as "640px" or "50%" is kept as
                // written, with no unit added or checked.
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
        public string PosterUrl
        {
            get
            {
                return GetString("posterUrl");
            }
            set
            {
                SetString("posterUrl", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? Preload
        {
            get
            {
                // The flags from here on are nullable, but the fluent wrapper only ever stores
                // true or false; null can be set only through this property directly.
                return GetBool("preload");
            }
            set
            {
                SetBool("preload", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? Autoplay
        {
            get
            {
                return GetBool("autoplay");
            }
            set
            {
                SetBool("autoplay", value);
            }
        }

        /// <summary>
        /// This is the default element comment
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

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? VolumeAutohideDelay
        {
            get
            {
                // The delays are plain ints with no unit or range check in this class; whatever
                // number is set is stored.
                return GetInt("volumeAutohideDelay");
            }
            set
            {
                SetInt("volumeAutohideDelay", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public int? CenterButtonHideDelay
        {
            get
            {
                return GetInt("centerButtonHideDelay");
            }
            set
            {
                SetInt("centerButtonHideDelay", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? Loop
        {
            get
            {
                return GetBool("loop");
            }
            set
            {
                SetBool("loop", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? BrowserControls
        {
            get
            {
                return GetBool("browserControls");
            }
            set
            {
                SetBool("browserControls", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? Fullscreen
        {
            get
            {
                return GetBool("fullscreen");
            }
            set
            {
                SetBool("fullscreen", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public double? Volume
        {
            get
            {
                // Volume is a double with no range check in this class; any value the caller
                // passes is stored.
                return GetDouble("volume");
            }
            set
            {
                SetDouble("volume", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public bool? Muted
        {
            get
            {
                return GetBool("muted");
            }
            set
            {
                SetBool("muted", value);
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
        public bool? ShowSeekTime
        {
            get
            {
                return GetBool("showSeekTime");
            }
            set
            {
                SetBool("showSeekTime", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public string ProgressLabelFormat
        {
            get
            {
                return GetString("progressLabelFormat");
            }
            set
            {
                SetString("progressLabelFormat", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerBookmark> Bookmarks
        {
            get
            {
                // Bookmarks, RelatedVideos and Banners are the lists the wrapper clears before
                // running its builder, so each builder call replaces their contents.
                return this.GetIEnumerable<List<VideoPlayerBookmark>>("bookmarks");
            }
            set
            {
                this.SetIEnumerable<List<VideoPlayerBookmark>>("bookmarks", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerRelatedVideo> RelatedVideos
        {
            get
            {
                return this.GetIEnumerable<List<VideoPlayerRelatedVideo>>("relatedVideos");
            }
            set
            {
                this.SetIEnumerable<List<VideoPlayerRelatedVideo>>("relatedVideos", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerBanner> Banners
        {
            get
            {
                return this.GetIEnumerable<List<VideoPlayerBanner>>("banners");
            }
            set
            {
                this.SetIEnumerable<List<VideoPlayerBanner>>("banners", value);
            }
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerCommercialOptions CommercialOptions
        {
            get
            {
                // Stored as a nested model under "commercials" although the property is named
                // CommercialOptions; the wrapper edits the object returned here in place.
                return this.GetModel<VideoPlayerCommercialOptions>("commercials");
            }
            set
            {
                this.SetModel<VideoPlayerCommercialOptions>("commercials", value);
            }
        }
    }
}
