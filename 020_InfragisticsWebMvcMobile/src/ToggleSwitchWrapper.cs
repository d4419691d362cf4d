using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Wrapper for building a toggle switch
    /// </summary>
    public class ToggleSwitchWrapper
    {
        #region private members

        private HtmlHelper _helper;
        #endregion


        #region Ctor
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The helper to render the toggle switch with</param>
        public ToggleSwitchWrapper(HtmlHelper helper)
        {
            _helper = helper;
            Model = new ToggleSwitchModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The model used with the wrapper
        /// </summary>
        public ToggleSwitchModel Model { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Sets the unique ID for the ToggleSwitch
        /// </summary>
        /// <param name="id">A unique id value</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the text of the on label
        /// </summary>
        /// <param name="onText">The test of the on label</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper OnText(string onText)
        {
            Model.OnText = onText;
            return this;
        }

        /// <summary>
        /// Sets the text of the off label
        /// </summary>
        /// <param name="offText">The text of the off label</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper OffText(string offText)
        {
            Model.OffText = offText;
            return this;
        }

        /// <summary>
        /// Sets the alignment of the label
        /// </summary>
        /// <param name="labelAlignment">The alignment of the label</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper LabelAlignment(Alignment labelAlignment)
        {
            Model.LabelAlignment = labelAlignment;
            return this;
        }

        /// <summary>
        /// Sets the label of the ToggleSwitch
        /// </summary>
        /// <param name="label">The label to use</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Label(string label)
        {
            Model.Label = label;
            return this;
        }

        /// <summary>
        /// Sets the width of the ToggleSwitch in any CSS valid length/percentage
        /// </summary>
        /// <param name="width">The width of the ToggleSwitch</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Width(string width)
        {
            Model.Width = width;
            return this;
        }

        /// <summary>
        /// Sets whether or not the label is hidden
        /// </summary>
        /// <param name="hideLabel">Whether or not to hide the label</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper HideLabel(bool hideLabel)
        {
            Model.HideLabel = hideLabel;
            return this;
        }

        /// <summary>
        /// Sets the theme to use for the widget as a whole
        /// </summary>
        /// <param name="theme">The theme for the widget</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        /// <summary>
        /// Sets theme to use for the track
        /// </summary>
        /// <param name="trackTheme">The track theme</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper TrackTheme(string trackTheme)
        {
            Model.TrackTheme = trackTheme;
            return this;
        }

        /// <summary>
        /// Sets whether or not the widget is disabled
        /// </summary>
        /// <param name="disabled">Whether or not the widget is disabled</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Disabled(bool? disabled)
        {
            Model.Disabled = disabled;
            return this;
        }

        /// <summary>
        /// Sets whether or not the toggle switch should be mini
        /// </summary>
        /// <param name="mini">Whether or not the toggle switch should be mini</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Mini(bool? mini)
        {
            Model.Mini = mini;
            return this;
        }

        /// <summary>
        /// Sets whether or not the toggle switch is selected
        /// </summary>
        /// <param name="state">Whether or not the toggle is selected</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper SwitchedState(bool? state)
        {
            Model.SwitchedState = state;
            return this;
        }

        /// <summary>
        /// Sets the html attributes on the toggle switch
        /// </summary>
        /// <param name="htmlAttributes">The html attributes</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// Sets the defaults of the toggle switch
        /// </summary>
        /// <param name="defaults">Whether or not the toggle switch'es defaults are set.</param>
        /// <returns>The wrapper</returns>
        public ToggleSwitchWrapper Defaults(bool? defaults)
        {
            Model.Defaults = defaults;
            return this;
        }

        /// <summary>
        /// Renders the toggle switch
        /// </summary>
        /// <returns>Rendered output</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new ToggleSwitchRenderer(_helper, Model).Render());
        }
        #endregion
    }
}
