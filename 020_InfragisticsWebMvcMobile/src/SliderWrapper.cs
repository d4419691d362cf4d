using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Wrapper for building a slider widget
    /// </summary>
    public class SliderWrapper
    {
        #region private members
        private HtmlHelper _helper;
        #endregion

        #region Ctor
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The helper to render the slider with</param>
        public SliderWrapper(HtmlHelper helper)
        {
            _helper = helper;
            Model = new SliderModel();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The model of this wrapper
        /// </summary>
        public SliderModel Model { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the unique ID for the slider
        /// </summary>
        /// <param name="id">A unique id value</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the theme of the slider
        /// </summary>
        /// <param name="theme">The data-theme value for the widget</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }
        
        /// <summary>
        /// Sets the theme of the slider's track
        /// </summary>
        /// <param name="trackTheme">The data-theme value for the track</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper TrackTheme(string trackTheme)
        {
            Model.TrackTheme = trackTheme;
            return this;
        }

        /// <summary>
        /// Sets whether or not the slider should be mini
        /// </summary>
        /// <param name="mini">Whether or not the slider should be mini</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Mini(bool? mini)
        {
            Model.Mini = mini;
            return this;
        }

        /// <summary>
        /// Sets whether or not the native input element should be used
        /// </summary>
        /// <param name="useNative">Whether or not the native input element is used</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper UseNative(bool useNative)
        {
            Model.UseNative = useNative;
            return this;
        }

        /// <summary>
        /// Sets whether or not to highlight the portion of the slider before the current value
        /// </summary>
        /// <param name="highlight">Whether or not to highlight</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Highlight(bool highlight)
        {
            Model.Highlight = highlight;
            return this;
        }

        /// <summary>
        /// Sets the minimum allowed value of the slider
        /// </summary>
        /// <param name="minValue">The minumum allowed value</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper MinValue(double minValue)
        {
            Model.MinValue = minValue;
            return this;
        }

        /// <summary>
        /// Sets the maximum allowed value of the slider
        /// </summary>
        /// <param name="maxValue">The maximum allowed value</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper MaxValue(double maxValue)
        {
            Model.MaxValue = maxValue;
            return this;
        }

        /// <summary>
        /// Sets the the initial value of the slider
        /// </summary>
        /// <param name="value">The initial value</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Value(double value)
        {
            // The value is written as given, with no check against MinValue, MaxValue or Step.
            Model.Value = value;
            return this;
        }

        /// <summary>
        /// Sets the the number by which to snap slider values
        /// </summary>
        /// <param name="step">The snap number</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Step(double step)
        {
            Model.Step = step;
            return this;
        }

        /// <summary>
        /// Sets the label of the slider
        /// </summary>
        /// <param name="label">The label to use</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Label(string label)
        {
            Model.Label = label;
            return this;
        }

        /// <summary>
        /// Sets whether or not the label is hidden
        /// </summary>
        /// <param name="hideLabel">Whether or not to hide the label</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper HideLabel(bool hideLabel)
        {
            Model.HideLabel = hideLabel;
            return this;
        }

        /// <summary>
        /// Sets the display mode of the numeric input that gets rendered
        /// </summary>
        /// <param name="numericInputDisplayMode">The display mode</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper NumericInputDisplayMode(DisplayMode numericInputDisplayMode)
        {
            Model.NumericInputDisplayMode  = numericInputDisplayMode;
            return this;
        }

        /// <summary>
        /// Sets the alignment of the label
        /// </summary>
        /// <param name="labelAlignment">The alignment of the label</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper LabelAlignment(Alignment labelAlignment)
        {
            Model.LabelAlignment = labelAlignment;
            return this;
        }

        /// <summary>
        /// Sets whether or not the widget is disabled
        /// </summary>
        /// <param name="disabled">Whether or not the widget is disabled</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper Disabled(bool disabled)
        {
            Model.Disabled = disabled;
            return this;
        }

        /// <summary>
        /// Sets the html attributes on the input element
        /// </summary>
        /// <param name="htmlAttributes">The html attributes</param>
        /// <returns>The wrapper</returns>
        public SliderWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }
        /// <summary>
        /// Renders the slider
        /// </summary>
        /// <returns>Rendered output</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new SliderRenderer(_helper, Model).Render());
        }

        #endregion
    }
}
