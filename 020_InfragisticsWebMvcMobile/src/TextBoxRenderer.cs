/*
 * Renders a text box model as an input element, or as a textarea in multiline mode, filling in
 * name, type and value before the base renderer writes the tag. When the model is disabled, it
 * also appends a script after the element that disables the jQuery Mobile text input once the page
 * is created.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class TextBoxRenderer : FormWidgetRendererBase
    {
        private TextBoxModel _textBox;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The helper to render the textbox with</param>
        /// <param name="model">Element model</param>
        public TextBoxRenderer(HtmlHelper helper, TextBoxModel model)
            : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _textBox = model;
        }
        

        /// <summary>
        /// Tag name of the element currently being rendered.
        /// </summary>
        /// <value>textarea or input</value>
        protected override string TagName
        {
            get
            {
                // Multiline switches the tag to textarea, which BeforeRenderingElement then fills
                // with inner text instead of a value attribute.
                if (_textBox.Mode == TextEditorTextMode.Multiline)
                {
                    return "textarea";
                }
                
                return "input";
            }
        }

        /// <summary>
        /// The ID of the framework assembly resource
        /// </summary>
        public override string Resource
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Inserts the name, type and value of the input element
        /// </summary>
        /// <param name="tag">Tag used to render element</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);


            string inputName = _textBox.InputName;
            if (string.IsNullOrEmpty(inputName) == false)
            {
                tag.MergeAttribute("name", inputName);
            }

            // Only Password, Search and Text set a type attribute; any other mode, including
            // Multiline, renders without one.
            switch (_textBox.Mode)
            {
                case TextEditorTextMode.Password:
                    tag.MergeAttribute("type", "password");
                    break;
                case TextEditorTextMode.Search:
                    tag.MergeAttribute("type", "search");
                    break;
                case TextEditorTextMode.Text:
                    tag.MergeAttribute("type", "text");
                    break;
            }

            // Null or empty text writes neither a value attribute nor inner text.
            if (string.IsNullOrEmpty(_textBox.Text) == false)
            {
                if (_textBox.Mode == TextEditorTextMode.Multiline)
                {
                    // SetInnerText HTML-encodes the text, so any markup in it shows as literal
                    // characters inside the textarea.
                    tag.SetInnerText(_textBox.Text);
                }
                else
                {
                    tag.MergeAttribute("value", _textBox.Text);
                }
            }
        }

        protected override void AfterRenderedElement(StringBuilder builder)
        {
            base.AfterRenderedElement(builder);

            if (_textBox.Disabled == true)
            {
                builder.Append("<script type='text/javascript'>\r\n");
                // The flag's name includes the model ID, so each disabled text box gets its own
                // global variable and its own handler.
                builder.Append("var _disabledOnce_" + _textBox.ID + " = false;\r\n");
                builder.Append("$(document).bind('create pagecreate', function () {\r\n");
                // The handler runs on every create or pagecreate event, but it calls
                // textinput('disable') only on the first run, because the flag is set right after.
                builder.Append("\tif (!_disabledOnce_" + _textBox.ID + ") $('#" + _textBox.ID + "').textinput('disable');\r\n");
                builder.Append("\t_disabledOnce_" + _textBox.ID + " = true;\r\n");
                builder.Append("});\r\n");
                builder.Append("</script>\r\n");              
            }
        }

        /// <summary>
        /// Name of the jQuery Mobile role to apply to the element.
        /// </summary>
        /// <value>Data-role string</value>
        protected override string RoleName
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
