using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    internal class SliderRenderer : BaseSliderRenderer
    {
        private SliderModel _slider;

        private bool _renderStyle = true;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The html helper used to render the slider</param>
        /// <param name="model">Element model</param>
        public SliderRenderer(HtmlHelper helper, SliderModel model)
            : base(helper,model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            _slider = model;
        }

        /// <summary>
        /// Tag name of the element currently being rendered.
        /// </summary>
        /// <value>input</value>
        protected override string TagName
        {
            get
            {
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
        /// A display rule inside a user style is rewritten rather than adding a second style, since
        /// MergeAttribute keeps an existing value.
        /// </summary>
        public override string Render()
        {
            if (_slider.HtmlAttributes != null)
            {
                // Matches "display" with optional spaces around the colon and a lowercase-letter
                // word, e.g. "display : none".
                Regex displayRegex = new Regex("display[\\s]*:[\\s]*[a-z]*", RegexOptions.IgnoreCase);
                foreach (var attr in _slider.HtmlAttributes)
                {
                    if (attr.Key.ToLower() == "style" && attr.Value != null && attr.Value is string && displayRegex.IsMatch(attr.Value as string))
                    {
                        // Changing the dictionary value of an existing key during foreach is
                        // followed at once by a break, so enumeration does not continue.
                        _slider.HtmlAttributes[attr.Key] = displayRegex.Replace(attr.Value as string, "display:" + GetDisplayString(_slider.NumericInputDisplayMode));
                        // Tells BeforeRenderingElement not to add its own style attribute.
                        _renderStyle = false;
                        break;
                    }
                }
            }

            return base.Render();
        }

        private string GetDisplayString(DisplayMode display)
        {
            switch (display)
            {
                case DisplayMode.Inline:
                    return "inline-block";
                case DisplayMode.Block:
                    return "block";
                default:
                    return "none";
            }
        }
        /// <summary>
        /// Adds attributes to the tag to be rendered
        /// </summary>
        /// <param name="tag">Tag to modify</param>
        protected override void BeforeRenderingElement(TagBuilder tag)
        {
            base.BeforeRenderingElement(tag);
            string inputName = _slider.InputName;
            if (string.IsNullOrEmpty(inputName) == false)
            {
                tag.MergeAttribute("name", inputName);
            }

            tag.MergeAttribute("type", "range");
            if (_slider.Value.HasValue == true)
            {
                // Values are written with the invariant culture, so the rendered number does not
                // depend on the current culture's format.
                tag.MergeAttribute("value", Convert.ToString(_slider.Value, CultureInfo.InvariantCulture));
            }
            if (_slider.MaxValue.HasValue == true)
            {
                tag.MergeAttribute("max", Convert.ToString(_slider.MaxValue, CultureInfo.InvariantCulture));
            }
            if (_slider.MinValue.HasValue == true)
            {
                tag.MergeAttribute("min", Convert.ToString(_slider.MinValue, CultureInfo.InvariantCulture));
            }
            if (_slider.Step.HasValue == true)
            {
                tag.MergeAttribute("step", Convert.ToString(_slider.Step, CultureInfo.InvariantCulture));
            }
            // Without a user display rule the style is set here; a user style with no display rule
            // is kept, since MergeAttribute does not overwrite.
            if (_renderStyle)
            {
                tag.MergeAttribute("style", "display:" + GetDisplayString(_slider.NumericInputDisplayMode));
            }
        }
        #region Overrides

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
        #endregion
    }
}
