using System;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This is the default element comment
    /// </summary>
    public class ZoombarWrapper : LocalizationBaseWrapper<ZoombarModel, ZoombarWrapper>
    {
        /// <summary>
        /// Kept only to hand to the renderer, which needs it to generate an ID.
        /// </summary>
        private HtmlHelper h;

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper(HtmlHelper helper)
        {
            Model = new ZoombarModel();
            this.h = helper;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

       /// <summary>
       /// This is the default element comment
       /// </summary>
        [Obsolete("The option is obsolete and will be removed. Please use the Provider option instead")]
        public ZoombarWrapper Type(ZoomableWidgetType type)
        {
            // Writes Model.Type, not Provider; a caller that sets both sends both options.
            Model.Type = type;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper Provider(string providerName)
        {
            Model.Provider = providerName;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper Target(string target)
        {
            // The leading "#" may be left out, because the renderer adds it. Target must be set
            // before Render, which reads it without a null check.
            Model.Target = target;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper SetZoombarCloneAuto(ZoombarCloneConfig config)
        {
            // The config is remembered by its type, so the model reads it back as a
            // ZoombarCloneConfig.
            Model.Clone = config;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper SetZoombarCloneByModel(IModel model)
        {
            // Only a DataChartModel is stored as the clone; any other IModel is remembered but
            // reads back as null.
            Model.Clone = model as IModel;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper Width(string width)
        {
            Model.Width = width;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper Height(string height)
        {
            Model.Height = height;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper ZoomAction(ZoomActionType action)
        {
            Model.ZoomAction = action;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper DefaultZoomWindow(Action<ZoomWindowWrapper> defaultZoomWindow)
        {
            // A fresh window is built on each call and replaces the previous one: Left(10) in one
            // call followed by Width(50) in a second leaves only the width of 50.
            ZoomWindowWrapper zw = new ZoomWindowWrapper();
            defaultZoomWindow(zw);
            Model.DefaultZoomWindow = zw.ZoomWindow;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper HoverStyleAnimationDuration(int dur)
        {
            Model.HoverStyleAnimationDuration = dur;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper WindowPanDuration(int dur)
        {
            Model.WindowPanDuration = dur;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper TabIndex(int index)
        {
            Model.TabIndex = index;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public MvcHtmlString Render()
        {
            // A new renderer is built on each call; rendering may write a generated ID and a
            // "#"-prefixed Target back into the model.
            return MvcHtmlString.Create(new ZoombarRenderer(h, Model).Render());
        }

        /// <summary>
        /// This is the default element comment
        /// </summary>
        public ZoombarModel ZoombarModel
        {
            get
            {
                return Model;
            }
        }
    }
}
