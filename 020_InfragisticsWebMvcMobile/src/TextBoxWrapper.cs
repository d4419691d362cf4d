using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Wrapper for building a textbox widget
    /// </summary>
    public class TextBoxWrapper
    {
        #region private members


        private HtmlHelper _helper;

        #endregion

        #region Ctor
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The helper to render the textbox with</param>
        public TextBoxWrapper(HtmlHelper helper)
        {
            // The model is created here and can be replaced through the Model property.
            _helper = helper;
            Model = new TextBoxModel();
        }


        #endregion

        #region Properties

        /// <summary>
        /// The model of this wrapper
        /// </summary>
        public TextBoxModel Model { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the unique ID for the Textbox
        /// </summary>
        /// <param name="id">A unique id value</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the theme of the Textbox
        /// </summary>
        /// <param name="theme">The data-theme value for the widget</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        /// <summary>
        /// Sets whether or not the textbox should be mini
        /// </summary>
        /// <param name="mini">Whether or not the textbox should be mini</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Mini(bool? mini)
        {
            Model.Mini = mini;
            return this;
        }

        /// <summary>
        /// Sets whether or not the native input element should be used
        /// </summary>
        /// <param name="useNative">Whether or not the native input element is used</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper UseNative(bool useNative)
        {
            Model.UseNative = useNative;
            return this;
        }

        /// <summary>
        /// Sets the value of the input element
        /// </summary>
        /// <param name="text">The input value</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Text(string text)
        {
            Model.Text = text;
            return this;
        }

        /// <summary>
        /// Sets the type of text editor element to render
        /// </summary>
        /// <param name="textEditorTextMode">Which type of element to render</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Mode(TextEditorTextMode textEditorTextMode)
        {
            Model.Mode = textEditorTextMode;
            return this;
        }

        /// <summary>
        /// Sets the label of the Textbox
        /// </summary>
        /// <param name="label">The label to use</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Label(string label)
        {
            Model.Label = label;
            return this;
        }

        /// <summary>
        /// Sets whether or not the label is hidden
        /// </summary>
        /// <param name="hideLabel">Whether or not to hide the label</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper HideLabel(bool hideLabel)
        {
            Model.HideLabel = hideLabel;
            return this;
        }

        /// <summary>
        /// Sets whether or not the widget is disabled
        /// </summary>
        /// <param name="disabled">Whether or not the widget is disabled</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper Disabled(bool disabled)
        {
            Model.Disabled = disabled;
            return this;
        }

        /// <summary>
        /// Sets the tooltip text of the clear search button.
        /// </summary>
        /// <param name="clearSearchButtonText">The tooltip text of the clear search button.</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper ClearSearchButtonText(string clearSearchButtonText)
        {
            Model.ClearSearchButtonText = clearSearchButtonText;
            return this;
        }

        /// <summary>
        /// Sets the html attributes on the input element
        /// </summary>
        /// <param name="htmlAttributes">The html attributes</param>
        /// <returns>The wrapper</returns>
        public TextBoxWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// Renders the Textbox
        /// </summary>
        /// <returns>Rendered output</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new TextBoxRenderer(_helper, Model).Render());
        }

        #endregion
    }
}
