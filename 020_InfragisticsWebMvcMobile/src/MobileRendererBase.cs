using System;
using System.Web.Mvc;
using System.Linq;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// An abstract class that acts as the base class for all web renderers.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The <see cref="MobileRendererBase" /> class serves as the base class for the definition of rendering engine objects which are used in conjunction with the an API for rendering pages. 
    /// </para>
    /// </remarks>
    public abstract class MobileRendererBase : RendererBase
    {

        #region Members
        /// <summary>
        /// Shared by all renderers; Render reads ID, IdName and options from it.
        /// </summary>
        MobileModelBase _model;
        // cache of the HtmlHelper for the current HttpContext
        HtmlHelper _helper;

        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Default construct
        /// </summary>
        public MobileRendererBase()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MobileRendererBase"/> class.
        /// </summary>
        /// <param name="helper">The <see cref="HtmlHelper"/> invoking the method.</param>
        /// <param name="model">Model object to be rendered.</param>
        public MobileRendererBase(HtmlHelper helper, MobileModelBase model)
        {
            _helper = helper;
            _model = model;
        }

        #endregion // Constructor
        #region Properties
        #region Public

        #region Render

        /// <summary>
        /// Generates the markup for the initialization of a web mvc Mobile control
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public virtual string Render()
        {
            // The default renders a full element; content renderers request the start tag only.
            return Render(TagRenderMode.Normal);
        }
            
        #endregion // Render

        #region EndRender

        /// <summary>
        /// Ends the render.
        /// </summary>
        /// <returns>the string value to add to the closing div.</returns>
        public virtual string EndRender()
        {
            var stringBuilder = new StringBuilder();

            // Every EndRender appends the watermark script after any closing tag a subclass adds.
            stringBuilder.Append(ScriptFile.GetWatermarkScript());
            return stringBuilder.ToString();
        }
            
        #endregion // EndRender

        #endregion // Public

        #region Protected

        #region Render

        /// <summary>
        /// The element id for a model ID: dots and brackets replaced with '_' (null stays null),
        /// so a label's "for" matches the element's id.
        /// </summary>
        protected static string ElementId(string id)
        {
            return id == null ? null : id.Replace('.', '_').Replace('[', '_').Replace(']', '_');
        }

        /// <summary>
        /// Generates the markup for the initialization of a web mvc Mobile control
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        protected virtual string Render(TagRenderMode renderMode)
        {
            // The generated ID is written back to the model, so a later render or a label built
            // afterwards sees the same value.
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = Helper.GenerateSequentialID(_model.IdName);
            }

            string id = _model.ID;
            // Dots and brackets from model binding names are replaced with '_' for the element's
            // id; for example "Items[0].Name" becomes "Items_0__Name". The model ID itself stays
            // unchanged.
            id = ElementId(id);

            TagBuilder tag = new TagBuilder(TagName);
            tag.MergeAttribute("id", id);

            // An empty role omits the attribute entirely, as checkboxes and submit buttons need.
            if (!string.IsNullOrEmpty(RoleName))
            {
                tag.MergeAttribute("data-" + MobileModelBase.JQueryMobileNamespace + "role", RoleName);
            }

            // The model's options come after id and role; because MergeAttributes does not replace
            // by default, values already set win over later ones.
            tag.MergeAttributes(_model.ToHtmlAttributes());

            if (_model is MobileWidgetBase)
            {
                // HtmlAttributes are merged last, so they cannot replace id, role or option
                // attributes.
                tag.MergeAttributes((_model as MobileWidgetBase).HtmlAttributes);
            }

            // Called after all merges, so subclass attributes are added only where none of the
            // earlier ones exist.
            BeforeRenderingElement(tag);

            StringBuilder builder = new StringBuilder();

            // The loader call is written at most once per resource, because the request is
            // recorded before writing.
            if (UseLoader && !string.IsNullOrEmpty(Resource) && !IsResourceRequested(Resource))
            {
                RequestResource(Resource);
                builder.Append("<script type='text/javascript'>\r\n");
                builder.Append("$.ig.loader('");
                builder.Append(Resource);
                builder.Append("');\r\n");
                builder.Append("</script>\r\n");
            }

            if (!string.IsNullOrEmpty(MinimumJQueryMobileVersion))
            {
                builder.Append("<script type='text/javascript'>\r\n");                
                // The version check compares parts from left to right; for example a required 1.3
                // against 1.4.2 stops at the second part because 4 > 3.
                builder.Append("var reqVersion = '" + MinimumJQueryMobileVersion + "'.split('.');\r\n");
                builder.Append("var version = $.mobile.version.split('.');\r\n");
                builder.Append("for (var x = 0; x < reqVersion.length; ++x)\r\n{\r\n");
                builder.Append("\tvar reqNum = parseInt(reqVersion[x]), jqmNum = parseInt(version[x]);\r\n");
                builder.Append("\tif (jqmNum > reqNum) break;\r\n");
                builder.Append("\tif ((isNaN(jqmNum) && reqVersion > 0) || jqmNum < reqNum){ alert('" + string.Format(SR.GetString("JQueryMobileVersionTooLowErrorMessage"), MinimumJQueryMobileVersion, this.GetType().Name.Replace("Renderer","")) + "'); break; }\r\n");
                builder.Append("}\r\n");
                builder.Append("</script>\r\n");
            }

            // Scripts come before the element, and AfterRenderedElement adds its output after it.
            builder.Append(tag.ToString(renderMode));

            AfterRenderedElement(builder);           

            return builder.ToString();            
        }

        #endregion // Render

        #region BeforeRenderingElement

        /// <summary>
        /// Method called before rendering the element of the widget.
        /// </summary>
        /// <param name="tag">TagBuilder which will be used to render the element.</param>
        protected virtual void BeforeRenderingElement(TagBuilder tag)
        {

        }
            
        #endregion // BeforeRenderingElement

        #region AfterRenderedElement

        /// <summary>
        /// Method called after rendering the element of the widget.
        /// </summary>
        /// <param name="builder">String builder holding the content of the widget.</param>
        protected virtual void AfterRenderedElement(StringBuilder builder)
        {

        }
            
        #endregion // AfterRenderedElement

        #region TagName

        /// <summary>
        /// Gets the name of the root HTML tag.
        /// </summary>
        protected virtual string TagName
        {
            get { return "div"; }
        }

        #endregion // TagName

        #region RoleName

        /// <summary>
        /// Gets the value for the 'data-role' attribute for the root HTML element of the widget.
        /// </summary>
        protected abstract string RoleName
        {
            get;
        }

        #endregion // RoleName

        #region Helper

        /// <summary>
        /// Gets the helper for the control.
        /// </summary>
        protected HtmlHelper Helper
        {
            get { return _helper; }
        }

        #endregion // Helper

        #region MinimumJQueryMobileVersion

        /// <summary>
        /// Gets the minimum jQuery Mobile version needed to use this control.
        /// </summary>
        protected virtual string MinimumJQueryMobileVersion
        {
            get { return string.Empty; }
        }
            
        #endregion // MinimumJQueryMobileVersion

        #endregion // Protected

        #endregion // Properties

        #endregion //Methods
    }
}
