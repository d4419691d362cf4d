namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Model of a Slider UI Element
    /// </summary>
    public class SliderModel : BaseSliderModel
    {
        /// <summary>
        /// Defaults applied in the constructor, so min and max always render unless set back to
        /// null.
        /// </summary>
        private const int SLIDER_DEFAULT_MINIMUM = 0;
        private const int SLIDER_DEFAULT_MAXIMUM = 100;
        #region private members

        private double? _value;
        private double? _min;
        private double? _max;
        private double? _step;
        private DisplayMode _numericDisplayMode;
        private string _selector;

        #endregion
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SliderModel"/> class.
        /// </summary>
        public SliderModel()
        {
            this.MinValue = SLIDER_DEFAULT_MINIMUM;
            this.MaxValue = SLIDER_DEFAULT_MAXIMUM;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Whether or not to highlight the portion of the slider before the current value
        /// </summary>
        public bool? Highlight
        {
            get
            {
                return GetBool("highlight");
            }
            set
            {
                SetBool("highlight", value);
            }
        }

        /// <summary>
        /// The initial value of the slider
        /// </summary>
        public double? Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// The minimum allowed value of the slider
        /// </summary>
        public double? MinValue
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        /// <summary>
        /// The maximum allowed value of the slider
        /// </summary>
        public double? MaxValue
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        /// <summary>
        /// The number by which to snap slider values
        /// </summary>
        public double? Step
        {
            get
            {
                return _step;
            }
            set
            {
                _step = value;
            }
        }

        /// <summary>
        /// The display mode for the numeric input
        /// </summary>
        public DisplayMode NumericInputDisplayMode
        {
            get
            {
                return _numericDisplayMode;
            }
            set
            {
                _numericDisplayMode = value;
            }
        }

        #region Overrides


        /// <summary>
        /// A selector that will match ALL <see cref="SliderModel"/> instances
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
                return "Slider";
            }
        }

        #endregion
        #endregion
    }
}
