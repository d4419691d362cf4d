using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class VideoPlayerWrapper : Infragistics.Web.Mvc.Framework.LocalizationBaseWrapper<VideoPlayerModel, VideoPlayerWrapper>
    {
        /// <summary>
        /// Kept only to pass to the renderer, which needs it to generate an ID when none was set.
        /// </summary>
        private HtmlHelper _helper;

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="helper">
        /// This is the default element comment
        /// </param>
        public VideoPlayerWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // Each wrapper starts with its own new model, and every fluent call below writes into
            // it.
            this.Model = new VideoPlayerModel();
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="id">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper ID(string id)
        {
            // A null or empty ID leaves the renderer to generate one with the prefix
            // "VideoPlayer".
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="htmlAttributes">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // Replaces any dictionary set before; its entries become attributes of the container
            // div, except "id", which the renderer sets first.
            Model.HtmlAttributes = htmlAttributes;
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
        public VideoPlayerWrapper Sources(List<string> sources)
        {
            // The list is stored as given; a second call replaces the first list.
            Model.Sources = sources;            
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
        public VideoPlayerWrapper Width(string width)
        {
            // Width and Height are strings, so "640px" or "100%" pass through as written.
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
        public VideoPlayerWrapper Height(string height)
        {
            Model.Height = height;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="posterUrl">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper PosterUrl(string posterUrl)
        {
            Model.PosterUrl = posterUrl;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="preload">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Preload(bool preload)
        {
            // The flag setters take a plain bool, so through the wrapper an option can be turned
            // on or off but not reset to null.
            Model.Preload = preload;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="autoplay">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Autoplay(bool autoplay)
        {
            Model.Autoplay = autoplay;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="autohide">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Autohide(bool autohide)
        {
            Model.Autohide = autohide;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="volumeAutohideDelay">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper VolumeAutohideDelay(int volumeAutohideDelay)
        {
            // Delays are stored as the ints given, with no unit or range check here.
            Model.VolumeAutohideDelay = volumeAutohideDelay;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="centerButtonHideDelay">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper CenterButtonHideDelay(int centerButtonHideDelay)
        {
            Model.CenterButtonHideDelay = centerButtonHideDelay;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="loop">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Loop(bool loop)
        {
            Model.Loop = loop;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="browserControls">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper BrowserControls(bool browserControls)
        {
            Model.BrowserControls = browserControls;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="fullscreen">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Fullscreen(bool fullscreen)
        {
            Model.Fullscreen = fullscreen;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="volume">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Volume(double volume)
        {
            // Volume is stored as given; this class applies no range check.
            Model.Volume = volume;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="muted">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper Muted(bool muted)
        {
            Model.Muted = muted;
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
        public VideoPlayerWrapper Title(string title)
        {
            Model.Title = title;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="showSeekTime">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper ShowSeekTime(bool showSeekTime)
        {
            Model.ShowSeekTime = showSeekTime;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="progressLabelFormat">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper ProgressLabelFormat(string progressLabelFormat)
        {
            Model.ProgressLabelFormat = progressLabelFormat;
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
        public VideoPlayerWrapper Bookmarks(Action<VideoPlayerBookmarkBuilder> builderAction)
        {
            // Clearing first makes the call replace all bookmarks; two calls keep only the
            // bookmarks added by the second.
            Model.Bookmarks.Clear();
            // The builder adds to this same list, so entries appear in the model as they are
            // added.
            VideoPlayerBookmarkBuilder opts = new VideoPlayerBookmarkBuilder(Model.Bookmarks);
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
        public VideoPlayerWrapper RelatedVideos(Action<VideoPlayerRelatedVideoBuilder> builderAction)
        {
            // Same replace rule as Bookmarks: related videos from any earlier call are dropped
            // before the action runs.
            Model.RelatedVideos.Clear();
            VideoPlayerRelatedVideoBuilder opts = new VideoPlayerRelatedVideoBuilder(Model.RelatedVideos);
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
        public VideoPlayerWrapper Banners(Action<VideoPlayerBannerBuilder> builderAction)
        {
            // Same replace rule: banners from any earlier call are dropped before the action runs.
            Model.Banners.Clear();
            VideoPlayerBannerBuilder opts = new VideoPlayerBannerBuilder(Model.Banners);
            builderAction(opts);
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
        public VideoPlayerWrapper CommercialOptions(Action<VideoPlayerCommercialOptionsWrapper> wrapperAction)
        {
            // Unlike the three list options, nothing is reset here before the action runs; the
            // action edits the object that CommercialOptions returns.
            VideoPlayerCommercialOptionsWrapper commercialOptionsOptions = new VideoPlayerCommercialOptionsWrapper(Model.CommercialOptions);
            wrapperAction(commercialOptionsOptions);
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public MvcHtmlString Render()
        {
            // MvcHtmlString marks the markup as already encoded, so Razor writes it without
            // escaping. A new renderer is built on each call, and it may write a generated ID back
            // into the model.
            return MvcHtmlString.Create(
                new VideoPlayerRenderer(_helper, Model).Render());
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="events">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper ClientEvents(Dictionary<string, string> events)
        {
            // Replaces the whole event map, so handlers set by an earlier ClientEvents call are
            // dropped.
            this.Model.ClientEvents = events;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        /// <param name="eventName">
        /// This is the default element comment
        /// </param>
        /// <param name="jsFunction">
        /// This is the default element comment
        /// </param>
        /// <returns>
        /// This is the default element comment
        /// </returns>
        public VideoPlayerWrapper AddClientEvent(string eventName, string jsFunction)
        {
            this.Model.AddClientEvent(eventName, jsFunction);
            return this;
        }
    }
}
