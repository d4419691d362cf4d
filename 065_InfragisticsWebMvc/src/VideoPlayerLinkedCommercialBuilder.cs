using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerLinkedCommercialBuilder
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerLinkedCommercial> Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerLinkedCommercialBuilder(List<VideoPlayerLinkedCommercial> model)
        {
            // Keeps the caller's list itself, so entries added below land in the list the options
            // wrapper has just cleared.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerLinkedCommercialWrapper AddLinkedCommercial()
        {
            VideoPlayerLinkedCommercial linkedCommercial = new VideoPlayerLinkedCommercial();
            // Added before its values are set; the wrapper returned edits this same instance, so
            // the list sees every later change.
            this.Model.Add(linkedCommercial);
            return new VideoPlayerLinkedCommercialWrapper(linkedCommercial);
        }
    }
}
