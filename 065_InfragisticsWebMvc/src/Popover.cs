using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The options of an igPopover (and the base of NotifierModel): the widget and ID base a
    /// derived model names, the target's ID and HTML attributes beside the option store.
    /// </summary>
    public class PopoverModel : ModelWidgetBase
    {
        /// <summary>The ID of the element the popover is attached to.</summary>
        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        /// <summary>
        /// Each option is kept in the option store under the widget's option name. A null value
        /// stands for not set.
        /// </summary>
        public string Direction { get { return GetString("direction"); } set { SetString("direction", value); } }
        public string Position { get { return GetString("position"); } set { SetString("position", value); } }
        public string Width { get { return GetString("width"); } set { SetString("width", value); } }
        public string Height { get { return GetString("height"); } set { SetString("height", value); } }
        public string ContentTemplate { get { return GetString("contentTemplate"); } set { SetString("contentTemplate", value); } }
        public string ShowOn { get { return GetString("showOn"); } set { SetString("showOn", value); } }
        public bool? CloseOnBlur { get { return GetBool("closeOnBlur"); } set { SetBool("closeOnBlur", value); } }
        public int? AnimationDuration { get { return GetInt("animationDuration"); } set { SetInt("animationDuration", value); } }

        /// <summary>
        /// The renderer calls this name as the jQuery plugin, and WidgetIdBase prefixes generated
        /// IDs. A derived model overrides both.
        /// </summary>
        public virtual string WidgetName
        {
            get { return "igPopover"; }
        }

        public virtual string WidgetIdBase
        {
            get { return "Popover"; }
        }
    }

    /// <summary>
    /// Renders a popover model: the script that attaches the widget to the element with the
    /// model's ID; a model without an ID gets a sequential one and an element of its own.
    /// </summary>
    public class PopoverRenderer : RendererBase
    {
        private readonly HtmlHelper _helper;
        private readonly PopoverModel _model;

        public PopoverRenderer(HtmlHelper helper, PopoverModel model)
        {
            // A null model fails here rather than in Render. The helper is only used when the
            // model has no ID.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igPopover"; }
        }

        public string Render()
        {
            StringBuilder sb = new StringBuilder();
            string id = _model.ID;
            // With an ID set, no element is written and HtmlAttributes are ignored; the element
            // with that ID must already exist.
            if (string.IsNullOrEmpty(id))
            {
                TagBuilder tag = new TagBuilder("div");
                // GenerateId may change the ID to make it valid, so the ID is read back from the
                // tag, keeping the element and the script selector the same.
                tag.GenerateId(_helper.GenerateSequentialID(_model.WidgetIdBase));
                id = tag.Attributes["id"];
                // Merged after the ID, and without replacing, so an "id" among the attributes does
                // not change the element's ID.
                if (_model.HtmlAttributes != null)
                {
                    tag.MergeAttributes(_model.HtmlAttributes);
                }
                sb.Append(tag.ToString());
                sb.Append("\n");
            }
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#" + id + "')." + _model.WidgetName + "(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Fluent setters over a popover model (NotifierWrapperBase derives from it).
    /// </summary>
    public class PopoverWrapperBase<T, TOut>
        where T : PopoverModel, new()
        where TOut : PopoverWrapperBase<T, TOut>
    {
        /// <summary>The helper the wrapper renders with.</summary>
        internal HtmlHelper h;

        /// <summary>
        /// Each wrapper starts with a fresh model of type T, built with its parameterless
        /// constructor.
        /// </summary>
        internal PopoverWrapperBase(HtmlHelper helper)
        {
            h = helper;
            Model = new T();
        }

        public T Model { get; set; }

        public TOut ID(string id)
        {
            Model.ID = id;
            // "as" returns null when this instance is not a TOut, which happens if a derived class
            // names another type as TOut. Chaining then fails on the next call.
            return this as TOut;
        }

        public TOut HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this as TOut;
        }

        public TOut Direction(string direction)
        {
            Model.Direction = direction;
            return this as TOut;
        }

        public TOut Position(string position)
        {
            Model.Position = position;
            return this as TOut;
        }

        public TOut Width(string width)
        {
            Model.Width = width;
            return this as TOut;
        }

        public TOut Height(string height)
        {
            Model.Height = height;
            return this as TOut;
        }

        public TOut ContentTemplate(string contentTemplate)
        {
            Model.ContentTemplate = contentTemplate;
            return this as TOut;
        }

        public TOut ShowOn(string showOn)
        {
            Model.ShowOn = showOn;
            return this as TOut;
        }

        public TOut CloseOnBlur(bool closeOnBlur)
        {
            Model.CloseOnBlur = closeOnBlur;
            return this as TOut;
        }

        public TOut AnimationDuration(int animationDuration)
        {
            Model.AnimationDuration = animationDuration;
            return this as TOut;
        }

        public TOut AddClientEvent(string eventName, string jsFunction)
        {
            Model.AddClientEvent(eventName, jsFunction);
            return this as TOut;
        }
    }

    /// <summary>
    /// The helper of the suite's Popover methods.
    /// </summary>
    public class PopoverWrapper : PopoverWrapperBase<PopoverModel, PopoverWrapper>
    {
        public PopoverWrapper(HtmlHelper helper)
            : base(helper)
        {
        }

        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new PopoverRenderer(h, Model).Render());
        }
    }
}
