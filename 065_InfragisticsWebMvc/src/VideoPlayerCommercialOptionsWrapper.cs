using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerCommercialOptionsWrapper
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerCommercialOptions Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerCommercialOptionsWrapper(VideoPlayerCommercialOptions model)
        {
            // The wrapper holds the options object it is given, not a copy, so every call below
            // writes straight into that object.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="builderAction">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerCommercialOptionsWrapper LinkedCommercials(Action<VideoPlayerLinkedCommercialBuilder> builderAction)
        {
            // Clearing first makes each call replace the linked commercials rather than add to
            // them; calling this twice keeps only the entries from the second call.
            Model.LinkedCommercials.Clear();
            // The builder appends to this same list, so each commercial the action adds lands in
            // the model at once.
            VideoPlayerLinkedCommercialBuilder opts = new VideoPlayerLinkedCommercialBuilder(Model.LinkedCommercials);
            builderAction(opts);
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="builderAction">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerCommercialOptionsWrapper EmbeddedCommercials(Action<VideoPlayerEmbeddedCommercialBuilder> builderAction)
        {
            // Unlike LinkedCommercials, nothing is cleared here, so each call appends to the
            // embedded commercials already added; two calls that add one each leave two.
            VideoPlayerEmbeddedCommercialBuilder embeddedCommercial = new VideoPlayerEmbeddedCommercialBuilder(Model.EmbeddedCommercials);
            builderAction(embeddedCommercial);
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="alwaysPlayCommercials">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerCommercialOptionsWrapper AlwaysPlayCommercials(bool alwaysPlayCommercials)
        {
            Model.AlwaysPlayCommercials = alwaysPlayCommercials;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="showBookmarks">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerCommercialOptionsWrapper ShowBookmarks(bool showBookmarks)
        {
            Model.ShowBookmarks = showBookmarks;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="wrapperAction">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerCommercialOptionsWrapper AdMessageOptions(Action<VideoPlayerAdMessageOptionsWrapper> wrapperAction)
        {
            // The action edits the existing AdMessageOptions object in place; nothing is reset
            // before it runs.
            VideoPlayerAdMessageOptionsWrapper admessageOptions = new VideoPlayerAdMessageOptionsWrapper(Model.AdMessageOptions);
            wrapperAction(admessageOptions);
            return this;
        }
    }
}
