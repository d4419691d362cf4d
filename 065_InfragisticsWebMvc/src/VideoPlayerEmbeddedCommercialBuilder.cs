using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerEmbeddedCommercialBuilder
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public List<VideoPlayerEmbeddedCommercial> Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerEmbeddedCommercialBuilder(List<VideoPlayerEmbeddedCommercial> model)
        {
            // The builder keeps the list it is given rather than a copy, so each add below changes
            // the caller's list.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerEmbeddedCommercialWrapper AddEmbeddedCommercial()
        {
            VideoPlayerEmbeddedCommercial videoPlayerEmbeddedCommercial = new VideoPlayerEmbeddedCommercial();
            // The commercial joins the list before any of its values are set; the wrapper returned
            // fills in this same instance, so later calls still show in the list.
            this.Model.Add(videoPlayerEmbeddedCommercial);
            return new VideoPlayerEmbeddedCommercialWrapper(videoPlayerEmbeddedCommercial);
        }
    }
}
