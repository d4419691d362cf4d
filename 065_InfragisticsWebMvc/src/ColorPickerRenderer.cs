using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web.Mvc;
using System.Resources;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    internal class ColorPickerRenderer : RendererBase
    {
        #region Fields
        private ColorPickerModel _model;
        private HtmlHelper _helper;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ColorPickerRenderer class.
        /// </summary>
        /// <param name="helper">Html helper from the current execution context.</param>
        /// <param name="model">Model (binding) of the color picker.</param>
        internal ColorPickerRenderer(HtmlHelper helper, ColorPickerModel model)
        {
            // The model is required because Render reads it at once; the helper is not checked
            // here and is only needed when an ID must be generated.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this._helper = helper;
            this._model = model;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets the Resource.
        /// </summary>
        public override string Resource
        {
            get
            {
                return "igColorPicker";
            }
        }

        #endregion


        #region Methods
        /// <summary>
        /// Renders the color picker's markup and script.
        /// </summary>
        /// <param name="useExistingElement">
        /// Determines whether the the control will create the placeholder HTML element (div, img, etc.)
        /// where the control will be initialized or there already exists an element with specified ID 
        /// (the control's ID), prepared beforehand. If the parameter is false and there is an existing 
        /// element  with the same ID then an exception will be raised.
        /// </param>
        public string Render(bool useExistingElement = false)
        {
            // generates an unique id for the editor if asked
            if (string.IsNullOrEmpty(_model.ID))
            {
                // The generated ID is written back into the model, so a second Render of the same
                // model reuses it instead of making a new one.
                _model.ID = this._helper.GenerateSequentialID("ColorPicker");
            }
             
            StringBuilder sb = new StringBuilder();
            
            string selectorId = _model.ID;
            if (!useExistingElement)
			{
				TagBuilder outer = new TagBuilder("div");
				// GenerateId may sanitize the value, and the selector takes the id the element carries.
				selectorId = GenerateId(outer, _model.ID);
				// Attributes are merged after the id, and MergeAttributes does not replace
				// existing keys by default, so an "id" in HtmlAttributes does not override it.
				outer.MergeAttributes(_model.HtmlAttributes);
				sb.Append(outer.ToString(TagRenderMode.Normal));
			}
            

            //Adding new line after the closing div will provide more readable code in JSBuilder
            sb.Append("\r\n");

            //Start creating script that initializes the editor
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            // The selector uses the id the rendered div carries, or the model ID for an existing element.
            sb.Append("$('#");
            sb.Append(selectorId);
            sb.Append("').igColorPicker(");
            // The options object comes straight from the model's JSON, so every option set through
            // the wrapper reaches igColorPicker here.
            sb.Append(this._model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");

            return sb.ToString();
        }
        #endregion
    }
}
