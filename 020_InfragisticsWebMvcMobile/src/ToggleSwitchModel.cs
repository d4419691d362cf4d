using System;
using System.ComponentModel;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Model of a Toggle Switch UI Element
    /// </summary>
    public class ToggleSwitchModel : BaseSliderModel
    {
        #region private members
        private string _onText;
        private string _offText;
        private string _width;
        private string _selector;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleSwitchModel"/> class.
        /// </summary>
        public ToggleSwitchModel()
        {
            // Default labels are localized resources and are HTML-encoded when rendered.
            _onText = SR.GetString("ToggleSwitch_DefaultOnText");
            _offText = SR.GetString("ToggleSwitch_DefaultOffText");
        }
        #endregion

        #region Properties

        #region Properties specific to the ToggleSwitch

        /// <summary>
        /// The text of the on label
        /// </summary>
        public string OnText
        {
            get
            {
                return _onText;
            }
            set
            {
                _onText = value;
            }
        }

        /// <summary>
        /// The text of the off label
        /// </summary>
        public string OffText
        {
            get
            {
                return _offText;
            }
            set
            {
                _offText = value;
            }
        }

        /// <summary>
        /// Whether or not the ToggleSwitch should be On
        /// </summary>
        public bool? SwitchedState
        {
            get;
            set;
        }
        #endregion 


        #region Overriden Properties

        /// <summary>
        /// Whether or not UseNative can be set on this widget
        /// </summary>
        /// <exception cref="System.NotSupportedException">Always thrown because UseNative is cannot be set on the ToggleSwitch</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool UseNative
        {
            // Always false; setting it always throws NotSupportedException.
            get
            {
                return false;
            }
            set
            {
                throw new NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage", "UseNative", GetType().Name)));
            }
        }

        /// <summary>
        /// Width of the ToggleSwitch in any CSS valid length/percentage
        /// </summary>
        public string Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }


        /// <summary>
        /// A selector that will not select a different element when a <see cref="ToggleSwitchModel"/> is created
        /// </summary>
        public override string Selector
        {
            get
            {
                if (string.IsNullOrEmpty(_selector))
                {
                    _selector = ":jqmData(role='slider')";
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
                return "ToggleSwitch";
            }
        }
        #endregion
        #endregion
    }
}
