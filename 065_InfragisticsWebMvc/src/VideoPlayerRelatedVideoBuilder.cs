using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerRelatedVideoBuilder
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerRelatedVideo> Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerRelatedVideoBuilder(List<VideoPlayerRelatedVideo> model)
        {
            // Holds the list the player wrapper has just cleared, so only videos added through
            // this builder end up in it.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerRelatedVideoWrapper AddRelatedVideo()
        {
            VideoPlayerRelatedVideo video = new VideoPlayerRelatedVideo();
            // Added before any of its values are set; the wrapper returned fills in the same
            // instance that is already in the list.
            this.Model.Add(video);
            return new VideoPlayerRelatedVideoWrapper(video);
        }
    }
}
