using System.Collections.Generic;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Settings that affect commercials. These will commonly represent advertisements but can hold any type of media.
    /// </summary>
    public class VideoPlayerCommercialOptions: ModelBase
    {

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public VideoPlayerCommercialOptions()
        {

        }
        #endregion // Constructor

        #region LinkedCommercials

        /// <summary>
        /// An array of linked commercial objects that defines the commercials that can be inserted into the main video using linked video.
        /// </summary>
        public List<VideoPlayerLinkedCommercial> LinkedCommercials
        {
            get
            {
                // Stored under "linkedCommercials". The list is held as the caller passes it.
                return GetIEnumerable<List<VideoPlayerLinkedCommercial>>("linkedCommercials");
            }
            set
            {
                SetIEnumerable<List<VideoPlayerLinkedCommercial>>("linkedCommercials", value);
            }
        }
        #endregion // LinkedCommercials

        #region EmbeddedCommercials
        /// <summary>
        /// for future use this is an array of commercial objects that defines the commercials that can be inserted into the main via the embedded video mode. This allows commercial video(s) be be encdoded as part of the main video source.
        /// </summary>
        public List<VideoPlayerEmbeddedCommercial> EmbeddedCommercials
        {
            get
            {
                // Stored under "embeddedCommercials".
                return GetIEnumerable<List<VideoPlayerEmbeddedCommercial>>("embeddedCommercials");
            }
            set
            {
                SetIEnumerable<List<VideoPlayerEmbeddedCommercial>>("embeddedCommercials", value);
            }
        }
        #endregion // EmbeddedCommercials

        #region AlwaysPlayCommercials
        /// <summary>
        /// Specifies whether commercials are always played - this means that even if the video changes, the same commercials will play. The assumption is that the same commercials should play through the life cycle of the player.
        /// </summary>
        public bool? AlwaysPlayCommercials
        {
            get
            {
                // Nullable like the other flags, so null stays distinct from false.
                return GetBool("alwaysPlayCommercials");
            }
            set
            {
                SetBool("alwaysPlayCommercials", value);
            }
        }
        #endregion // AlwaysPlayCommercials

        #region ShowBookmarks
        /// <summary>
        /// Specifies whether bookmarks should be displayed in the progress bar for commercial playback. Note, the bookmarks are shown across the entire progress bar.
        /// </summary>
        public bool? ShowBookmarks
        {
            get
            {
                // Stored under "showBookmarks".
                return GetBool("showBookmarks");
            }
            set
            {
                SetBool("showBookmarks", value);
            }
        }
        #endregion // ShowBookmarks

        #region AdMessageOptions
        /// <summary>
        /// Options that control the display of the ad message that is shown when a commercial is played.
        /// </summary>
        public VideoPlayerAdMessageOptions AdMessageOptions
        {
            get
            {
                // The key is "adMessage", not "adMessageOptions". Renaming it to match the
                // property would change the option name that is sent.
                return GetModel<VideoPlayerAdMessageOptions>("adMessage");
            }
            set
            {
                SetModel<VideoPlayerAdMessageOptions>("adMessage", value);
            }
        }
        #endregion // AdMessageOptions
    }
}
