using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// ID and HtmlAttributes are plain properties, kept apart from the option store that backs the
	/// other settings. The renderer reads them to build the container element.
	/// </summary>
	public class SplitterModel : LocalizationBaseModel
    {
        public SplitterModel()
        {
        }

        #region HTML Attributes

        /// <summary>
        /// Gets or sets the HTML id attribute to be applied to the splitter HTML element.
        /// </summary>
        public String ID{ get; set; }
        
        /// <summary>
        /// Gets or sets a dictionary of key value pairs to be applied as HTML attribtues to the splitter control.
        /// </summary>
        public IDictionary<String, Object> HtmlAttributes { get; set; }

        #endregion   

        #region Public Properties

        /// <summary>
        /// Gets or sets the initial width of the splitter when instantiated.
        /// If this property is not set, the splitter width defaults to the parent container's width.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// </summary>
        public String Width
        { 
            get { return this.GetString("width"); }
            set { this.SetString("width", value); }
        }

        /// <summary>
        /// Gets or sets the initial height of the splitter when instantiated.
        /// If this property is not set, the splitter height defaults to the parent container's height.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// </summary>
        public String Height
        { 
            get { return this.GetString("height"); }
            set { this.SetString("height", value); }
        }

        /// <summary>
        /// Gets or sets the orientation of the WebSplitter control, i.e. whether the panes  are stacked vertically or placed horizontally.
        /// </summary>
        public SplitterOrientation? Orientation
        { 
            get { return this.GetStringEnum<SplitterOrientation>("orientation"); }
            // Uses the plain SetStringEnum, not the camelized variant used for the sparkline
            // enums. The key must match the getter.
            set { this.SetStringEnum<SplitterOrientation>("orientation", value); }
        }

        /// <summary>
        /// Gets or sets a collection of SplitterPanelSettings that represents the splitter's inner panels.
        /// </summary>
        public List<SplitterPanelSettings> SplitterPanelSettings
        {
            // The panel list is stored under the option name "panels", not the property name.
            // SplitterWrapper.SplitterPanelSettings clears and fills whatever this getter returns.
            // Additions only take effect if that is the stored list itself.
            get { return this.GetIEnumerable<List<SplitterPanelSettings>>("panels"); }
            set { this.SetIEnumerable<List<SplitterPanelSettings>>("panels", value); }
        }

        #endregion
    }

    /// <summary>
    /// One entry in the splitter's "panels" option. Each setting lives in this panel's own option
    /// store under the key the client widget reads.
    /// </summary>
    public class SplitterPanelSettings : ModelBase
    {
        public SplitterPanelSettings()
        {
        }

        /// <summary>
        /// Gets or sets the maximum size this splitter panel can reach when it is resized. Values can be expressed as number of pixels e.g. "500px" or number followed by "%" sign e.g. "100%".
        /// If not set in a unit setting explicity, the value will be backed by px. Set either in the splitter's panels collection and in the panel's markup, it will have effect.
        /// </summary>
        public String Max
        { 
            get { return this.GetString("max"); }
            set { this.SetString("max", value); }
        }

        /// <summary>
        /// Gets or sets the minimum size this splitter panel can reach when it is resized. Values can be expressed as number of pixels e.g. "50px" or number followed by "%" sign e.g. "10%".
        /// If not set in a unit setting explicity, the value will be backed by px. Set either in the splitter's panels collection and in the panel's markup, it will have effect.
        /// </summary>
        public String Min
        { 
            get { return this.GetString("min"); }
            set { this.SetString("min", value); }
        }

        /// <summary>
        /// Gets or sets the actual size to set on this splitter panel when it is rendered. Values can be expressed as number of pixels e.g. "300px" or number followed by "%" sign e.g. "30%".
        /// If not set in a unit setting explicity, the value will be backed by px. Set either in the splitter's panels collection and in the panel's markup, it will have effect.
        /// </summary>
        public String Size
        { 
            get { return this.GetString("size"); }
            set { this.SetString("size", value); }
        }

        public Boolean? Collapsible
        { 
            get { return this.GetBool("collapsible"); }
            set { this.SetBool("collapsible", value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this splitter panel is resizable on runtime or not. Set either in the splitter's panels collection and in the panel's markup, it will have effect.
        /// </summary>
        public Boolean? Resizable
        { 
            get { return this.GetBool("resizable"); }
            set { this.SetBool("resizable", value); }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this splitter panel is collapsed on runtime or not. Set either in the splitter's panels collection and in the panel's markup, it will have effect.
        /// </summary>
        public Boolean? Collapsed
        { 
            get { return this.GetBool("collapsed"); }
            set { this.SetBool("collapsed", value); }
        }
    }

    /// <summary>
    /// Fills the list handed to it in place. It never creates or replaces the list, so the caller
    /// owns it.
    /// </summary>
    public class SplitterPanelSettingsBuilder
    {
        public List<SplitterPanelSettings> Model{ get; set; }
        
        public SplitterPanelSettingsBuilder(List<SplitterPanelSettings> model)
        {
            this.Model = model;
        }

        /// <summary>
        /// The panel joins the list before any setting is applied. The returned wrapper points at
        /// that same instance, so chained calls change the panel already in the list.
        /// </summary>
        public SplitterPanelSettingsWrapper AddPanel()
        {
            SplitterPanelSettings panel = new SplitterPanelSettings();
            this.Model.Add(panel);

            return new SplitterPanelSettingsWrapper(panel);
        }
    }

    /// <summary>
    /// Every method writes straight through to the wrapped panel and returns this wrapper for
    /// chaining. Passing null stores null for that setting.
    /// </summary>
    public class SplitterPanelSettingsWrapper
    {
        public SplitterPanelSettingsWrapper(SplitterPanelSettings model)
        {
            this.Model = model;
        }

        public SplitterPanelSettings Model { get; set; }

        public SplitterPanelSettingsWrapper Max(String max)
        { 
            this.Model.Max = max;
            return this;
        }

        public SplitterPanelSettingsWrapper Min(String min)
        { 
            this.Model.Min = min;
            return this;
        }

        public SplitterPanelSettingsWrapper Size(String size)
        { 
            this.Model.Size = size;
            return this;
        }

        public SplitterPanelSettingsWrapper Collapsible(Boolean? collapsible)
        { 
            this.Model.Collapsible = collapsible;
            return this;
        }

        public SplitterPanelSettingsWrapper Resizable(Boolean? resizable)
        { 
            this.Model.Resizable = resizable;
            return this;
        }

        public SplitterPanelSettingsWrapper Collapsed(Boolean? collapsed)
        { 
            this.Model.Collapsed = collapsed;
            return this;
        }
    }

	/// <summary>
	/// Builds the splitter's container div and the script that starts igSplitter on it.
	/// </summary>
	public class SplitterRenderer : RendererBase
	{
        HtmlHelper _helper;
        SplitterModel _model;

        public SplitterRenderer(HtmlHelper helper, SplitterModel splitterModel)
        {
            // The model is checked at construction, so a missing model fails here rather than
            // partway through rendering. The helper is not checked; it is only used when the ID is
            // empty.
            if (splitterModel == null)
                throw new ArgumentNullException("splitterModel");

            this._helper = helper;
            this._model = splitterModel;
        }

        public String Render(Boolean useExistingElement = false)
        {
            // The generated ID is written back to the model, so the div and the selector below
            // agree and later renders keep the same ID.
            if (String.IsNullOrEmpty(this._model.ID))
                this._model.ID = this._helper.GenerateSequentialID("Splitter");

            StringBuilder sb = new StringBuilder();
            // With useExistingElement true the page must already hold an element with this ID.
            // SplitterWrapper.Render always passes false.
            if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("div");
                tag.MergeAttribute("id", this._model.ID);
                // The id is merged first. MergeAttributes keeps existing attributes, so an "id"
                // entry in HtmlAttributes does not replace it.
                tag.MergeAttributes(this._model.HtmlAttributes);

                sb.Append(tag.ToString(TagRenderMode.Normal));
            }

            sb.Append("\r\n");
            sb.Append(@"<script type=""text/javascript"">");
            sb.Append(this.StartString());
            // The ID is used verbatim in the selector, so it must contain no quotes or CSS
            // selector characters.
            sb.Append("$('#");
            sb.Append(this._model.ID);
            sb.Append("').igSplitter(");
            sb.Append(this._model.ToJson());
            sb.Append(");");
            sb.Append(this.EndString());
            sb.Append("</script>");

            return sb.ToString();
        }

        public override String Resource
        {
            // Kept equal to the widget name used in the igSplitter call.
            get { return "igSplitter"; }
        }
	}

    /// <summary>
    /// Fluent builder over a model it creates itself. Every setter returns the same wrapper, so the
    /// calls can be chained in any order before Render.
    /// </summary>
    public class SplitterWrapper : LocalizationBaseWrapper<SplitterModel,SplitterWrapper>
	{
        private HtmlHelper _helper;

        public SplitterWrapper(HtmlHelper helper)
        {
            this._helper = helper;
            this.Model = new SplitterModel();
        }

        #region Public methods

        /// <summary>
        /// Sets the HTML id attribute to be applied to the splitter HTML element.
        /// <see cref="SplitterModel.ID"/>
        /// </summary>
        /// <param name="id">Gets or sets the HTML id attribute to be applied to the splitter HTML element.
        /// </param>
        public SplitterWrapper ID(String id)
        {
            this.Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the a dictionary of key value pairs to be applied as HTML attribtues to the splitter control.
        /// <see cref="SplitterModel.HtmlAttributes"/>
        /// </summary>
        /// <param name="htmlAttributes">Gets or sets a dictionary of key value pairs to be applied as HTML attribtues to the splitter control.</param>
        /// <returns></returns>
        public SplitterWrapper HtmlAttributes(IDictionary<String, Object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// Sets the initial width of the splitter when instantiated.
        /// If this property is not set, the splitter width defaults to the parent container's width.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// <see cref="SplitterModel.Width"/>
        /// </summary>
        /// <param name="width">Gets or sets the initial width of the splitter when instantiated.
        /// If this property is not set, the splitter width defaults to the parent container's width.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// </param>
        /// <returns></returns>
        public SplitterWrapper Width(String width)
        { 
            this.Model.Width = width;
            return this;
        }

        /// <summary>
        /// Sets the initial height of the splitter when instantiated.
        /// If this property is not set, the splitter height defaults to the parent container's height.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// <see cref="SplitterModel.Height"/>
        /// </summary>
        /// <param name="height">Gets or sets the initial height of the splitter when instantiated.
        /// If this property is not set, the splitter height defaults to the parent container's height.
        /// Values can be set in px or %, If not set in a unit setting explicity, the value will be back by px.
        /// This property can be set either explicitly via the declarative syntax or controlled pro-grammaticaly via DHTML element properties.
        /// </param>
        /// <returns></returns>
        public SplitterWrapper Height(String height)
        { 
            this.Model.Height = height;
            return this;
        }

        /// <summary>
        /// Sets the orientation of the WebSplitter control, i.e. whether the panes  are stacked vertically or placed horizontally.
        /// <see cref="SplitterModel.Orientation"/>
        /// </summary>
        /// <param name="orientation">Gets or sets the orientation of the WebSplitter control, i.e. whether the panes  are stacked vertically or placed horizontally.
        /// </param>
        /// <returns></returns>
        public SplitterWrapper Orientation(SplitterOrientation? orientation)
        { 
            this.Model.Orientation = orientation;
            return this;
        }

        /// <summary>
        /// Gest a collection of SplitterPanelSettings that represents the splitter's inner panels.
        /// <see cref="SplitterModel.SplitterPanelSettings"/>
        /// </summary>
        /// <param name="builderAction"></param>
        /// <returns></returns>
        public SplitterWrapper SplitterPanelSettings(Action<SplitterPanelSettingsBuilder> builderAction)
        {
            // The list is cleared first, so a second call replaces the panels instead of appending
            // to them. A null builderAction throws only after the clear, leaving the splitter with
            // no panels.
            this.Model.SplitterPanelSettings.Clear();

            // The builder gets the model's own list, not a new one, so panels it adds land
            // directly in the model. They keep the order of the AddPanel calls.
            SplitterPanelSettingsBuilder builder = new SplitterPanelSettingsBuilder(this.Model.SplitterPanelSettings);
            builderAction(builder);

            return this;
        }

        public MvcHtmlString Render()
        {
            // MvcHtmlString marks the markup as already encoded, so Razor writes the div and
            // script out as is.
            return MvcHtmlString.Create(new SplitterRenderer(this._helper, this.Model).Render(false));
        }

        #endregion

        #region ClientEvents

        /// <summary>
        /// Sets the dictionary of client side events and the names of their handlers.
        /// <see cref="SplitterModel.ClientEvents"/>
        /// </summary>
        /// <param name="events"></param>
        /// <returns></returns>
        public SplitterWrapper ClientEvents(Dictionary<String, String> events)
        {
            this.Model.ClientEvents = events;

            return this;
        }

        /// <summary>
        /// Adds a client side event to the model's ClientEvents dictionary.
        /// <see cref="SplitterModel.AddClientEvent"/>
        /// </summary>
        /// <param name="eventName">The name of the client side event</param>
        /// <param name="jsFunction">The name of the client side event handler</param>
        public SplitterWrapper AddClientEvent(String eventName, String jsFunction)
        {
            this.Model.AddClientEvent(eventName, jsFunction);

            return this;
        }

        #endregion
    }
}
