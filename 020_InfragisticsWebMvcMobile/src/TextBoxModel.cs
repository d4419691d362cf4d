using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Model of a Textbox UI Element
    /// </summary>
    public class TextBoxModel : FormWidgetBase
    {
        #region private members

        private TextEditorTextMode _mode;
        private string _text;
        /// <summary>
        /// Kept as a field, separate from the option store; the renderer emits a disable script for
        /// it.
        /// </summary>
        private bool _disabled;

        private string _selector;
        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxModel"/> class.
        /// </summary>
        public TextBoxModel()
        {
            this.ClearSearchButtonText = SR.GetString("ClearSearchButtonTextDefault");
        }
        #endregion

        #region Properties

        /// <summary>
        /// The type of text editor to render
        /// </summary>
        public TextEditorTextMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        /// <summary>
        /// The Value of the input element
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// The tooltip text of the clear search button.
        /// </summary>
        public string ClearSearchButtonText
        {
            get
            {
                return GetString("clearSearchButtonText");
            }
            set
            {
                SetString("clearSearchButtonText", value);
            }
        }

        /// <summary>
        /// Disables the input element if true
        /// </summary>
        public bool Disabled
        {
            get
            {
                return _disabled;
            }
            set
            {
                _disabled = value;
            }
        }

        /// <summary>
        /// A selector that will match ALL <see cref="TextBoxModel"/> instances
        /// </summary>
        public override string Selector
        {
            get
            {
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = "input[type='text'], input[type='search'], :jqmData(type='search'), input[type='number'], :jqmData(type='number'), input[type='password'], " +
                                "input[type='email'], input[type='url'], input[type='tel'], textarea, input[type='time'], input[type='date'], input[type='month'], " + 
                                "input[type='week'], input[type='datetime'], input[type='datetime-local'], input[type='color'], input:not([type])";
                }
                return _selector;
            }
            set
            {
                _selector = value;
            }
        }

        /// <summary>
        /// Returns the Id of the model.
        /// </summary>
        /// <value>Name of widget</value>
        public override string IdName
        {
            get
            {
                return "TextBox";
            }
        }
        #endregion
    }
}
