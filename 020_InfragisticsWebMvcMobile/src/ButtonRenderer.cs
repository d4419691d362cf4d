/*
 * Renders a jQuery Mobile button as either an `<input type="submit">` or a `<button>` element,
 * chosen by the model's IsSubmitButton flag. MobileRendererBase.Render builds the tag: it sets the
 * id and role and merges the model's attributes, then calls BeforeRenderingElement before writing
 * the tag out. For a non-submit button with text, that hook turns the model's data- attributes
 * into ui- CSS classes on the same tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A class representing the Rendering Engine for mobile MVC Button.
    /// </summary>    
    internal class ButtonRenderer : MobileRendererBase
    {
        #region Members

        /// <summary>
        /// Holds the same model given to the base constructor, typed as ButtonModel so its
        /// button-specific properties can be read.
        /// </summary>
        private ButtonModel _button;
            
            
        #endregion //Members

        #region Methods

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonRenderer"/> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="model">Model to be rendered</param>
        public ButtonRenderer(HtmlHelper helper, ButtonModel model)
            : base(helper, model)
        {
            // The base constructor stores the model without checking it, so a null model is
            // rejected here.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _button = model;
        }
        #endregion // Constructor

        #region TagName

        /// <summary>
        /// Gets the name of the root HTML tag.
        /// </summary>
        protected override string TagName
        {
            get
            {
                // An input element has no inner content, so a submit button carries its text in
                // the value attribute instead.
                if (_button.IsSubmitButton)
                {
                    return "input";
                }

                return "button";
            }
        }

        #endregion // TagName

        #region Resource

        /// <summary>
        /// Gets the resource name of the script file.
        /// </summary>
        public override string Resource
        {
            // An empty resource makes the base Render skip the script loader block.
            get { return string.Empty; }
        }
        #endregion // Resource

        #region BeforeRenderingElement

        /// <summary>
        /// Method called before rendering the element of the widget.
        /// </summary>
        /// <param name="tag">TagBuilder which will be used to render the element.</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            // Force the call
            base.BeforeRenderingElement(tag);

            // Attributes
            if (_button.IsSubmitButton)
            {
                // The base merged the model and HtmlAttributes before this hook runs, and
                // MergeAttribute does not overwrite by default, so a "type" already supplied there
                // is kept.
                tag.MergeAttribute("type", "submit");
            }

            // With null or empty text, no value, inner HTML or ui- classes are added.
            if (!string.IsNullOrEmpty(_button.Text))
            {
                if (_button.IsSubmitButton)
                {
                    tag.MergeAttribute("value", _button.Text);
                }
                else
                {
                    tag.AddCssClass("ui-btn");
                    tag.InnerHtml = _button.Text;

                    // This is the same attribute set the base already merged onto the tag; here it
                    // only drives the CSS classes.
                    IDictionary<string, object> attributes = _button.ToHtmlAttributes();

                    foreach (KeyValuePair<string, object> kvp in attributes)
                    {
                        if (kvp.Key.Contains("data-"))
                        {
                            switch (kvp.Key)
                            {
                                case "data-theme":
                                    // For example, data-theme "b" adds "ui-btn-b".
                                    tag.AddCssClass("ui-btn-" + kvp.Value);
                                    break;
                                case "data-icon":
                                    tag.AddCssClass("ui-icon-" + kvp.Value);
                                    // An icon without an explicit position defaults to left:
                                    // data-icon "star" alone gives "ui-icon-star
                                    // ui-btn-icon-left".
                                    if (!attributes.ContainsKey("data-iconpos"))
                                    {
                                        tag.AddCssClass("ui-btn-icon-left");
                                    }
                                    break;
                                case "data-corners":
                                    // Only the exact string "true" adds the class.
                                    if (kvp.Value.ToString() == "true")
                                    {
                                        tag.AddCssClass("ui-corner-all");
                                    }
                                    break;
                                case "data-iconpos":
                                    tag.AddCssClass("ui-btn-icon-" + kvp.Value);
                                    break;
                                case "data-inline":
                                    tag.AddCssClass("ui-btn-inline");
                                    break;
                                default:
                                    // Any other data- key whose value is the string "true" maps to
                                    // "ui-" plus the second dash-separated part, e.g. data-mini
                                    // "true" gives "ui-mini".
                                    if (kvp.Value.ToString() == "true")
                                    {
                                        tag.AddCssClass("ui-" + kvp.Key.Split('-')[1]);
                                    }
                                    break;

                            }

                        }

                    }
                }
            }

        }
            
        #endregion // BeforeRenderingElement
        #endregion // Methods
        #region Protected

        #region RoleName
        /// <summary>
        /// Gets the value for the 'data-role' attribute for the root HTML element of the widget.
        /// </summary>
        protected override string RoleName
        {
            get 
            {
                if (_button.IsSubmitButton)
                {
                    // An empty role makes the base Render omit the data-role attribute for submit
                    // inputs.
                    return string.Empty;
                }

                return "button"; 
            }
        }
            
        #endregion // RoleName
        #endregion // Protected
    }
}
