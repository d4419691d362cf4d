using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerRelatedVideoWrapper
    {
        /// <summary>
        /// This is the default element comment
        /// </summary>
        public VideoPlayerRelatedVideo Model { get; set; }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="model">
        /// This is the default element comment
        /// </param>
        public VideoPlayerRelatedVideoWrapper(VideoPlayerRelatedVideo model)
        {
            // Setters write to the wrapped video and return the wrapper for chaining; repeating a
            // setter keeps the last value.
            Model = model;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="imageUrl">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerRelatedVideoWrapper ImageUrl(string imageUrl)
        {
            // ImageUrl, Title and Link take any string, null included, and pass it to the model
            // setter unchanged.
            Model.ImageUrl = imageUrl;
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
        public VideoPlayerRelatedVideoWrapper Title(string title)
        {
            Model.Title = title;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="width">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerRelatedVideoWrapper Width(string width)
        {
            // Width and Height are passed through as strings with no unit check; "320px" and "320"
            // are both stored as written.
            Model.Width = width;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="height">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerRelatedVideoWrapper Height(string height)
        {
            Model.Height = height;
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
        public VideoPlayerRelatedVideoWrapper Link(string link)
        {
            Model.Link = link;
            return this;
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
        public VideoPlayerRelatedVideoWrapper Sources(List<string> sources)
        {
            // The list is handed to the model as given; a second call replaces the first list.
            Model.Sources = sources;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="css">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerRelatedVideoWrapper CSS(string css)
        {
            Model.CSS = css;
            return this;
        }
    }
}
