using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerLinkedCommercialWrapper
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerLinkedCommercial Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerLinkedCommercialWrapper(VideoPlayerLinkedCommercial model)
        {
            // Each setter writes to the wrapped commercial and returns the wrapper; calling one
            // twice keeps the last value.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="sources">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerLinkedCommercialWrapper Sources(List<string> sources)
        {
            // A second call replaces the first list rather than adding to it.
            Model.Sources = sources;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="startTime">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerLinkedCommercialWrapper StartTime(int startTime)
        {
            // Takes a plain int, so the start time can be set here but not reset to null.
            Model.StartTime = startTime;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="link">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerLinkedCommercialWrapper Link(string link)
        {
            Model.Link = link;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="title">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerLinkedCommercialWrapper Title(string title)
        {
            Model.Title = title;
            return this;
        }
    }
}
