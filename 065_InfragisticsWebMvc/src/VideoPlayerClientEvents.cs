namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Each value is the exact client-side event name that script handlers are bound to, so the
    /// strings must match the browser widget's names character for character, including case.
    /// Renaming a constant is harmless, but changing a string breaks every page that binds that
    /// event. The C# names are PascalCase while the strings stay camelCase, as the widget expects.
    /// </summary>
    public static class VideoPlayerClientEvents
    {
        /// <summary>
        /// The ended event callback is called when a video has been played completely. 
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which has been played.
        /// </summary>
        public const string Ended = "ended";

        /// <summary>
        /// The playing event handler is called when a video starts or resumes playing,
        /// after being paused first, after a seek operation, or after buffering stops.
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which is playing.
        /// </summary>
        public const string Playing = "playing";
        /// <summary>
        /// The paused event handler is called when a video is paused. 
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which has been paused.
        /// </summary>
        public const string Paused = "paused";
        /// <summary>
        /// The buffering event handler is called when a video has stopped playing, but envisages resuming later, 
        /// after a certain amount of further data required for playback has loaded.
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which buffering has occurred.
        /// </summary>
        public const string Buffering = "buffering";
        /// <summary>
        /// The progress event handler is called regularly as the browser fetches streaming media data, reporting the increasing amount of content
        /// retrieved over time. The event fires whenever new streaming media data is retrieved, including immediately when retrieval begins.
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which progress is sent by.
        /// </summary>
        public const string Progress = "progress";
        /// <summary>
        /// The waiting event handler is called when a user agent has to stop playback because the next frame is not available,
        /// but expects that frame to become available in due course.
        /// Its argument is an object with the following members: 
        /// - all the properties of the video object which generates the event.
        /// </summary>
        public const string Waiting = "waiting";
        /// <summary>
        /// The bookmarkHit event handler is called when the time to display a bookmark has been reached. 
        /// Its argument is an object with the following members: 
        /// - all the properties of the bookmark object which has been hit.
        /// </summary>
        public const string BookmarkHit = "bookmarkHit";
        /// <summary>
        /// The bookmarkClick event handler is called when the Banner or a Bookmark is clicked. 
        /// Its argument is an object with the following members: 
        /// - all the properties of the bookmark object which has been clicked.
        /// </summary>
        public const string BookmarkClick = "bookmarkClick";
        /// <summary>
        /// The enterFullScreen event handler is called when fullscreen display is activated.
        /// </summary>
        public const string EnterFullScreen = "enterFullScreen";
        /// <summary>
        /// The exitFullScreen event handler is called when fullscreen display is closed.
        /// </summary>
        public const string ExitFullScreen = "exitFullScreen";
        /// <summary>
        /// The relatedVideoClick event handler is called when the user has clicked at a thumbnail of a related video.
        /// Its argument is an object with the following members: 
        /// - the video.linkedVideoInfo holding the values for the clicked thumbnail.
        /// </summary>
        public const string RelatedVideoClick = "relatedVideoClick";
        /// <summary>
        /// The bannerVisible event handler is called when the banner will be displayed.
        /// </summary>
        public const string BannerVisible = "bannerVisible";
        /// <summary>
        /// The bannerHidden event handler is called when the banner will be hidden.
        /// </summary>
        public const string BannerHidden = "bannerHidden";
        /// <summary>
        /// The bannerClick event handler is called when the banner is clicked.
        /// </summary>
        public const string BannerClick = "bannerClick";
        /// <summary>
        /// The browserNotSupported event handler is called when the browser does not support the necessary video playback technology.
        /// </summary>
        public const string BrowserNotSupported = "browserNotSupported";
    }
}
