using System;
using System.Collections.Generic;
using Infragistics.Portable;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.UI.Events;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The settings of the radial gauge and its frame preparation. Each setting reports its
	/// change to OnPropertyChanged, which marks the gauge dirty and arranges it again.
	/// </summary>
	internal partial class XamRadialGauge
	{
		#region Property names

		/// <summary>
		/// The setters pass these to OnPropertyChanged as the name of the setting that changed;
		/// each string equals its property's name.
		/// </summary>
		internal const string ActualHighlightValueOpacityPropertyName = "ActualHighlightValueOpacity";
		internal const string ActualPixelScalingRatioPropertyName = "ActualPixelScalingRatio";
		internal const string BackingBrushPropertyName = "BackingBrush";
		internal const string BackingCornerRadiusPropertyName = "BackingCornerRadius";
		internal const string BackingInnerExtentPropertyName = "BackingInnerExtent";
		internal const string BackingOuterExtentPropertyName = "BackingOuterExtent";
		internal const string BackingOutlinePropertyName = "BackingOutline";
		internal const string BackingOversweepPropertyName = "BackingOversweep";
		internal const string BackingShapePropertyName = "BackingShape";
		internal const string BackingStrokeThicknessPropertyName = "BackingStrokeThickness";
		internal const string CenterXPropertyName = "CenterX";
		internal const string CenterYPropertyName = "CenterY";
		internal const string DuplicateLabelOmissionStrategyPropertyName = "DuplicateLabelOmissionStrategy";
		internal const string FontPropertyName = "Font";
		internal const string FontBrushPropertyName = "FontBrush";
		internal const string HighlightLabelAnglePropertyName = "HighlightLabelAngle";
		internal const string HighlightLabelBrushPropertyName = "HighlightLabelBrush";
		internal const string HighlightLabelDisplaysValuePropertyName = "HighlightLabelDisplaysValue";
		internal const string HighlightLabelExtentPropertyName = "HighlightLabelExtent";
		internal const string HighlightLabelFormatPropertyName = "HighlightLabelFormat";
		internal const string HighlightLabelFormatSpecifiersPropertyName = "HighlightLabelFormatSpecifiers";
		internal const string HighlightLabelSnapsToNeedlePivotPropertyName = "HighlightLabelSnapsToNeedlePivot";
		internal const string HighlightLabelTextStylePropertyName = "HighlightLabelTextStyle";
		internal const string HighlightValuePropertyName = "HighlightValue";
		internal const string HighlightValueDisplayModePropertyName = "HighlightValueDisplayMode";
		internal const string HighlightValueOpacityPropertyName = "HighlightValueOpacity";
		internal const string IntervalPropertyName = "Interval";
		internal const string LabelExtentPropertyName = "LabelExtent";
		internal const string LabelFormatPropertyName = "LabelFormat";
		internal const string LabelFormatSpecifiersPropertyName = "LabelFormatSpecifiers";
		internal const string LabelIntervalPropertyName = "LabelInterval";
		internal const string MaximumValuePropertyName = "MaximumValue";
		internal const string MinimumValuePropertyName = "MinimumValue";
		internal const string MinorTickBrushPropertyName = "MinorTickBrush";
		internal const string MinorTickCountPropertyName = "MinorTickCount";
		internal const string MinorTickEndExtentPropertyName = "MinorTickEndExtent";
		internal const string MinorTickStartExtentPropertyName = "MinorTickStartExtent";
		internal const string MinorTickStrokeThicknessPropertyName = "MinorTickStrokeThickness";
		internal const string NeedleBaseFeatureExtentPropertyName = "NeedleBaseFeatureExtent";
		internal const string NeedleBaseFeatureWidthRatioPropertyName = "NeedleBaseFeatureWidthRatio";
		internal const string NeedleBrushPropertyName = "NeedleBrush";
		internal const string NeedleEndExtentPropertyName = "NeedleEndExtent";
		internal const string NeedleEndWidthRatioPropertyName = "NeedleEndWidthRatio";
		internal const string NeedleOutlinePropertyName = "NeedleOutline";
		internal const string NeedlePivotBrushPropertyName = "NeedlePivotBrush";
		internal const string NeedlePivotInnerWidthRatioPropertyName = "NeedlePivotInnerWidthRatio";
		internal const string NeedlePivotOutlinePropertyName = "NeedlePivotOutline";
		internal const string NeedlePivotShapePropertyName = "NeedlePivotShape";
		internal const string NeedlePivotStrokeThicknessPropertyName = "NeedlePivotStrokeThickness";
		internal const string NeedlePivotWidthRatioPropertyName = "NeedlePivotWidthRatio";
		internal const string NeedlePointFeatureExtentPropertyName = "NeedlePointFeatureExtent";
		internal const string NeedlePointFeatureWidthRatioPropertyName = "NeedlePointFeatureWidthRatio";
		internal const string NeedleShapePropertyName = "NeedleShape";
		internal const string NeedleStartExtentPropertyName = "NeedleStartExtent";
		internal const string NeedleStartWidthRatioPropertyName = "NeedleStartWidthRatio";
		internal const string NeedleStrokeThicknessPropertyName = "NeedleStrokeThickness";
		internal const string OpticalScalingEnabledPropertyName = "OpticalScalingEnabled";
		internal const string OpticalScalingSizePropertyName = "OpticalScalingSize";
		internal const string PixelScalingRatioPropertyName = "PixelScalingRatio";
		internal const string RadiusMultiplierPropertyName = "RadiusMultiplier";
		internal const string RangeBrushesPropertyName = "RangeBrushes";
		internal const string RangeOutlinesPropertyName = "RangeOutlines";
		internal const string RangesPropertyName = "Ranges";
		internal const string ScaleBrushPropertyName = "ScaleBrush";
		internal const string ScaleEndAnglePropertyName = "ScaleEndAngle";
		internal const string ScaleEndExtentPropertyName = "ScaleEndExtent";
		internal const string ScaleOversweepPropertyName = "ScaleOversweep";
		internal const string ScaleOversweepShapePropertyName = "ScaleOversweepShape";
		internal const string ScaleStartAnglePropertyName = "ScaleStartAngle";
		internal const string ScaleStartExtentPropertyName = "ScaleStartExtent";
		internal const string ScaleSweepDirectionPropertyName = "ScaleSweepDirection";
		internal const string SubtitleAnglePropertyName = "SubtitleAngle";
		internal const string SubtitleBrushPropertyName = "SubtitleBrush";
		internal const string SubtitleDisplaysValuePropertyName = "SubtitleDisplaysValue";
		internal const string SubtitleExtentPropertyName = "SubtitleExtent";
		internal const string SubtitleFormatPropertyName = "SubtitleFormat";
		internal const string SubtitleFormatSpecifiersPropertyName = "SubtitleFormatSpecifiers";
		internal const string SubtitleSnapsToNeedlePivotPropertyName = "SubtitleSnapsToNeedlePivot";
		internal const string SubtitleTextStylePropertyName = "SubtitleTextStyle";
		internal const string TickBrushPropertyName = "TickBrush";
		internal const string TickEndExtentPropertyName = "TickEndExtent";
		internal const string TickStartExtentPropertyName = "TickStartExtent";
		internal const string TickStrokeThicknessPropertyName = "TickStrokeThickness";
		internal const string TitleAnglePropertyName = "TitleAngle";
		internal const string TitleBrushPropertyName = "TitleBrush";
		internal const string TitleDisplaysValuePropertyName = "TitleDisplaysValue";
		internal const string TitleExtentPropertyName = "TitleExtent";
		internal const string TitleFormatPropertyName = "TitleFormat";
		internal const string TitleFormatSpecifiersPropertyName = "TitleFormatSpecifiers";
		internal const string TitleSnapsToNeedlePivotPropertyName = "TitleSnapsToNeedlePivot";
		internal const string TitleTextStylePropertyName = "TitleTextStyle";
		internal const string TransitionDurationPropertyName = "TransitionDuration";
		internal const string TransitionEasingFunctionPropertyName = "TransitionEasingFunction";
		internal const string TransitionProgressPropertyName = "TransitionProgress";
		internal const string ValuePropertyName = "Value";

		#endregion Property names

		private const double MaximumValueDefault = 100;

		/// <summary>
		/// The maximum a non-finite MaximumValue is replaced with.
		/// </summary>
		internal double MaximumValueDefaultValue
		{
			get { return MaximumValueDefault; }
		}

		#region Fields

		/// <summary>
		/// The highlight needle starts unavailable; HideHighlightNeedle returns it to this state.
		/// </summary>
		private HighlightState _highlightNeedleState = HighlightState.NotAvailable;
		private List<Point> _needleBoundingPoints;
		private List<Point> _needleTouchBoundingPoints;
		private List<Point> _highlightNeedleBoundingPoints;
		private List<Point> _highlightNeedleTouchBoundingPoints;
		private Rect _viewport;

		private double _value = 0;
		/// <summary>
		/// NaN means no highlight value has been set; in Auto display mode the highlight then stays
		/// hidden.
		/// </summary>
		private double _highlightValue = double.NaN;
		private HighlightedValueDisplayMode _highlightValueDisplayMode = HighlightedValueDisplayMode.Auto;
		/// <summary>
		/// NaN means unset; the actual opacity then falls back to 0.5, its starting value below.
		/// </summary>
		private double _highlightValueOpacity = double.NaN;
		private double _actualHighlightValueOpacity = 0.5;
		private double _minimumValue = 0;
		/// <summary>
		/// Starts at the same 100 that MaximumValueDefaultValue reports.
		/// </summary>
		private double _maximumValue = MaximumValueDefault;
		private double _scaleStartAngle = 135;
		private double _scaleEndAngle = 45;
		private SweepDirection _scaleSweepDirection = SweepDirection.Clockwise;
		private double _scaleStartExtent = 0.5;
		private double _scaleEndExtent = 0.57;
		private Brush _scaleBrush = null;
		private double _centerX = 0.5;
		private double _centerY = 0.5;
		private double _radiusMultiplier = 1;
		private double _pixelScalingRatio = double.NaN;
		private double _actualPixelScalingRatio = 1;
		private string _labelFormat = null;
		private object[] _labelFormatSpecifiers = null;
		private string _subtitleFormat = null;
		private object[] _subtitleFormatSpecifiers = null;
		private string _titleFormat = null;
		private object[] _titleFormatSpecifiers = null;
		private string _highlightLabelFormat = null;
		private object[] _highlightLabelFormatSpecifiers = null;
		private Brush _needleBrush = null;
		private Brush _needleOutline = null;
		private double _needleStrokeThickness = 1;
		private double _needleStartExtent = 0;
		private double _needleEndExtent = 0.8;
		private double _needleStartWidthRatio = 0.05;
		private double _needleEndWidthRatio = 0.05;
		private double _needlePivotWidthRatio = 0.1;
		private Brush _needlePivotBrush = null;
		private Brush _needlePivotOutline = null;
		private double _needlePivotStrokeThickness = 1;
		private Brush _backingBrush = null;
		private Brush _backingOutline = null;
		private double _backingStrokeThickness = 1;
		private double _backingOuterExtent = 0.95;
		private RadialGaugeRangeCollection _ranges = null;
		private int _transitionDuration = 0;
		private Func<double, double> _transitionEasingFunction = null;
		private double _transitionProgress = 0;

		#endregion Fields

		public XamRadialGauge()
		{
			this.View = new XamRadialGaugeView(this);
			// Each animator step writes TransitionProgress, so every tick goes through SetProperty
			// and OnPropertyChanged like any other setting.
			this.Animator = new DoubleAnimator(progress => this.TransitionProgress = progress);
			// All three frames exist from the start, so none is null when the first arrange or
			// transition reads them.
			this.PreviousFrame = new RadialGaugeFrame();
			this.CurrentFrame = new RadialGaugeFrame();
			this.NextFrame = new RadialGaugeFrame();
			// The actual bounds must be set before the scaler is built from them below.
			this.ActualMinimumValue = _minimumValue;
			this.ActualMaximumValue = _maximumValue;
			// Hidden is what Auto gives while HighlightValue is still NaN, so the starting state
			// agrees with UpdateActualHighlightValueDisplayMode.
			this.ActualHighlightValueDisplayMode = HighlightedValueDisplayMode.Hidden;
			this.Scaler = new RadialGaugeScaler(this.ActualMinimumValue, this.ActualMaximumValue, _scaleStartAngle, _scaleEndAngle, _scaleSweepDirection);
			// Nothing has been arranged yet, so the gauge starts dirty.
			this.IsDirty = true;
		}

		#region Events

		public event EventHandler<DoubleValueChangedEventArgs> ValueChanged;

		public event EventHandler<DoubleValueChangedEventArgs> HighlightValueChanged;

		#endregion Events

		#region Properties


		public double Value
		{
			get { return _value; }
			set { this.SetProperty(ref _value, value, ValuePropertyName); }
		}

		public double HighlightValue
		{
			get { return _highlightValue; }
			set { this.SetProperty(ref _highlightValue, value, HighlightValuePropertyName); }
		}

		public HighlightedValueDisplayMode HighlightValueDisplayMode
		{
			get { return _highlightValueDisplayMode; }
			set { this.SetProperty(ref _highlightValueDisplayMode, value, HighlightValueDisplayModePropertyName); }
		}

		public double HighlightValueOpacity
		{
			get { return _highlightValueOpacity; }
			set { this.SetProperty(ref _highlightValueOpacity, value, HighlightValueOpacityPropertyName); }
		}

		public double ActualHighlightValueOpacity
		{
			get { return _actualHighlightValueOpacity; }
			set { this.SetProperty(ref _actualHighlightValueOpacity, value, ActualHighlightValueOpacityPropertyName); }
		}

		public double MinimumValue
		{
			get { return _minimumValue; }
			set { this.SetProperty(ref _minimumValue, value, MinimumValuePropertyName); }
		}

		public double MaximumValue
		{
			get { return _maximumValue; }
			// Stored as given here; a NaN or infinite maximum is not replaced by this setter.
			set { this.SetProperty(ref _maximumValue, value, MaximumValuePropertyName); }
		}

		public double ScaleStartAngle
		{
			get { return _scaleStartAngle; }
			set { this.SetProperty(ref _scaleStartAngle, value, ScaleStartAnglePropertyName); }
		}

		public double ScaleEndAngle
		{
			get { return _scaleEndAngle; }
			set { this.SetProperty(ref _scaleEndAngle, value, ScaleEndAnglePropertyName); }
		}

		public SweepDirection ScaleSweepDirection
		{
			get { return _scaleSweepDirection; }
			set { this.SetProperty(ref _scaleSweepDirection, value, ScaleSweepDirectionPropertyName); }
		}

		public double ScaleStartExtent
		{
			get { return _scaleStartExtent; }
			set { this.SetProperty(ref _scaleStartExtent, value, ScaleStartExtentPropertyName); }
		}

		public double ScaleEndExtent
		{
			get { return _scaleEndExtent; }
			set { this.SetProperty(ref _scaleEndExtent, value, ScaleEndExtentPropertyName); }
		}

		public Brush ScaleBrush
		{
			get { return _scaleBrush; }
			set { this.SetProperty(ref _scaleBrush, value, ScaleBrushPropertyName); }
		}

		public double CenterX
		{
			get { return _centerX; }
			set { this.SetProperty(ref _centerX, value, CenterXPropertyName); }
		}

		public double CenterY
		{
			get { return _centerY; }
			set { this.SetProperty(ref _centerY, value, CenterYPropertyName); }
		}

		public double RadiusMultiplier
		{
			get { return _radiusMultiplier; }
			set { this.SetProperty(ref _radiusMultiplier, value, RadiusMultiplierPropertyName); }
		}

		public double PixelScalingRatio
		{
			get { return _pixelScalingRatio; }
			set { this.SetProperty(ref _pixelScalingRatio, value, PixelScalingRatioPropertyName); }
		}

		public double ActualPixelScalingRatio
		{
			get { return _actualPixelScalingRatio; }
			set { this.SetProperty(ref _actualPixelScalingRatio, value, ActualPixelScalingRatioPropertyName); }
		}

		public string LabelFormat
		{
			get { return _labelFormat; }
			set { this.SetProperty(ref _labelFormat, value, LabelFormatPropertyName); }
		}

		public object[] LabelFormatSpecifiers
		{
			get { return _labelFormatSpecifiers; }
			// Only assigning a different array counts as a change; editing the elements of the
			// current one does not.
			set { this.SetProperty(ref _labelFormatSpecifiers, value, LabelFormatSpecifiersPropertyName); }
		}

		public string SubtitleFormat
		{
			get { return _subtitleFormat; }
			set { this.SetProperty(ref _subtitleFormat, value, SubtitleFormatPropertyName); }
		}

		public object[] SubtitleFormatSpecifiers
		{
			get { return _subtitleFormatSpecifiers; }
			set { this.SetProperty(ref _subtitleFormatSpecifiers, value, SubtitleFormatSpecifiersPropertyName); }
		}

		public string TitleFormat
		{
			get { return _titleFormat; }
			set { this.SetProperty(ref _titleFormat, value, TitleFormatPropertyName); }
		}

		public object[] TitleFormatSpecifiers
		{
			get { return _titleFormatSpecifiers; }
			set { this.SetProperty(ref _titleFormatSpecifiers, value, TitleFormatSpecifiersPropertyName); }
		}

		public string HighlightLabelFormat
		{
			get { return _highlightLabelFormat; }
			set { this.SetProperty(ref _highlightLabelFormat, value, HighlightLabelFormatPropertyName); }
		}

		public object[] HighlightLabelFormatSpecifiers
		{
			get { return _highlightLabelFormatSpecifiers; }
			set { this.SetProperty(ref _highlightLabelFormatSpecifiers, value, HighlightLabelFormatSpecifiersPropertyName); }
		}

		public Brush NeedleBrush
		{
			get { return _needleBrush; }
			set { this.SetProperty(ref _needleBrush, value, NeedleBrushPropertyName); }
		}

		public Brush NeedleOutline
		{
			get { return _needleOutline; }
			set { this.SetProperty(ref _needleOutline, value, NeedleOutlinePropertyName); }
		}

		public double NeedleStrokeThickness
		{
			get { return _needleStrokeThickness; }
			set { this.SetProperty(ref _needleStrokeThickness, value, NeedleStrokeThicknessPropertyName); }
		}

		public double NeedleStartExtent
		{
			get { return _needleStartExtent; }
			set { this.SetProperty(ref _needleStartExtent, value, NeedleStartExtentPropertyName); }
		}

		public double NeedleEndExtent
		{
			get { return _needleEndExtent; }
			set { this.SetProperty(ref _needleEndExtent, value, NeedleEndExtentPropertyName); }
		}

		public double NeedleStartWidthRatio
		{
			get { return _needleStartWidthRatio; }
			set { this.SetProperty(ref _needleStartWidthRatio, value, NeedleStartWidthRatioPropertyName); }
		}

		public double NeedleEndWidthRatio
		{
			get { return _needleEndWidthRatio; }
			set { this.SetProperty(ref _needleEndWidthRatio, value, NeedleEndWidthRatioPropertyName); }
		}

		public double NeedlePivotWidthRatio
		{
			get { return _needlePivotWidthRatio; }
			set { this.SetProperty(ref _needlePivotWidthRatio, value, NeedlePivotWidthRatioPropertyName); }
		}

		public Brush NeedlePivotBrush
		{
			get { return _needlePivotBrush; }
			set { this.SetProperty(ref _needlePivotBrush, value, NeedlePivotBrushPropertyName); }
		}

		public Brush NeedlePivotOutline
		{
			get { return _needlePivotOutline; }
			set { this.SetProperty(ref _needlePivotOutline, value, NeedlePivotOutlinePropertyName); }
		}

		public double NeedlePivotStrokeThickness
		{
			get { return _needlePivotStrokeThickness; }
			set { this.SetProperty(ref _needlePivotStrokeThickness, value, NeedlePivotStrokeThicknessPropertyName); }
		}

		public Brush BackingBrush
		{
			get { return _backingBrush; }
			set { this.SetProperty(ref _backingBrush, value, BackingBrushPropertyName); }
		}

		public Brush BackingOutline
		{
			get { return _backingOutline; }
			set { this.SetProperty(ref _backingOutline, value, BackingOutlinePropertyName); }
		}

		public double BackingStrokeThickness
		{
			get { return _backingStrokeThickness; }
			set { this.SetProperty(ref _backingStrokeThickness, value, BackingStrokeThicknessPropertyName); }
		}

		public double BackingOuterExtent
		{
			get { return _backingOuterExtent; }
			set { this.SetProperty(ref _backingOuterExtent, value, BackingOuterExtentPropertyName); }
		}

		/// <summary>
		/// Compared by reference, so assigning the same collection again raises nothing. The field
		/// starts null.
		/// </summary>
		public RadialGaugeRangeCollection Ranges
		{
			get { return _ranges; }
			set { this.SetProperty(ref _ranges, value, RangesPropertyName); }
		}

		public int TransitionDuration
		{
			get { return _transitionDuration; }
			set { this.SetProperty(ref _transitionDuration, value, TransitionDurationPropertyName); }
		}

		public Func<double, double> TransitionEasingFunction
		{
			get { return _transitionEasingFunction; }
			set { this.SetProperty(ref _transitionEasingFunction, value, TransitionEasingFunctionPropertyName); }
		}

		/// <summary>
		/// Written by the animator on each step of a transition.
		/// </summary>
		public double TransitionProgress
		{
			get { return _transitionProgress; }
			set { this.SetProperty(ref _transitionProgress, value, TransitionProgressPropertyName); }
		}

		internal XamRadialGaugeView View { get; private set; }

		internal DoubleAnimator Animator { get; private set; }

		/// <summary>
		/// PrepareScale and PrepareNeedleFrame map values to angles through this scaler. After the
		/// bounds, angles or sweep direction change, angles follow only once it is rebuilt from
		/// them.
		/// </summary>
		internal RadialGaugeScaler Scaler { get; set; }

		internal RadialGaugeFrame PreviousFrame { get; set; }

		internal RadialGaugeFrame CurrentFrame { get; set; }

		internal RadialGaugeFrame NextFrame { get; set; }

		/// <summary>
		/// Whether a setting changed since the last arrange.
		/// </summary>
		internal bool IsDirty { get; set; }

		/// <summary>
		/// The bounds the scaler and scale frame use, rather than MinimumValue and MaximumValue
		/// themselves.
		/// </summary>
		internal double ActualMinimumValue { get; private set; }

		internal double ActualMaximumValue { get; private set; }

		/// <summary>
		/// What is drawn for the highlight value once Auto is resolved by
		/// UpdateActualHighlightValueDisplayMode.
		/// </summary>
		internal HighlightedValueDisplayMode ActualHighlightValueDisplayMode { get; private set; }

		internal BindingFormatter BindingFormatter { get; set; }

		internal BindingFormatter SubtitleFormatter { get; set; }

		internal BindingFormatter TitleFormatter { get; set; }

		internal BindingFormatter HighlightLabelFormatter { get; set; }

		/// <summary>
		/// Whether a transition is running.
		/// </summary>
		internal bool Animating
		{
			get { return this.Animator.IsRunning; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// A setting equal to its current value is dropped before OnPropertyChanged, using the
		/// type's default equality. Two NaN doubles count as equal, so setting NaN over NaN raises
		/// nothing. Arrays compare by reference, so editing a specifier array's elements in place
		/// is never seen as a change; assign a new array.
		/// </summary>
		private void SetProperty<T>(ref T field, T value, string propertyName)
		{
			T oldValue = field;
			if (EqualityComparer<T>.Default.Equals(oldValue, value))
				return;

			// The field is written before OnPropertyChanged runs, so code reached from it reads
			// the new value through the property.
			field = value;
			this.OnPropertyChanged(propertyName, oldValue, value);
		}

		/// <summary>
		/// A value that is NaN or infinite is replaced by the default.
		/// </summary>
		private static double SanitizeScaleSettingToDefault(double value, double defaultValue)
		{
			// Both infinities count: a value of +∞ or −∞ with a default of 100 gives 100.
			if (double.IsNaN(value) || double.IsInfinity(value))
				return defaultValue;

			return value;
		}

		/// <summary>
		/// In Auto mode the highlight value shows as a needle once it is set.
		/// </summary>
		private void UpdateActualHighlightValueDisplayMode()
		{
			// Modes other than Auto pass through unchanged, so an explicit Needle mode stays
			// Needle even while HighlightValue is NaN.
			if (this.HighlightValueDisplayMode == HighlightedValueDisplayMode.Auto)
				this.ActualHighlightValueDisplayMode = double.IsNaN(this.HighlightValue) ? HighlightedValueDisplayMode.Hidden : HighlightedValueDisplayMode.Needle;
			else
				this.ActualHighlightValueDisplayMode = this.HighlightValueDisplayMode;
		}

		/// <summary>
		/// An unset highlight value opacity gives half opacity.
		/// </summary>
		private void UpdateActualHighlightValueOpacity()
		{
			// The actual opacity also goes through SetProperty, so it raises a change only when
			// the result differs. With the opacity unset it stays at the starting 0.5 and raises
			// nothing.
			this.ActualHighlightValueOpacity = double.IsNaN(this.HighlightValueOpacity) ? 0.5 : this.HighlightValueOpacity;
		}

		/// <summary>
		/// Fills a needle frame for the value from the needle settings. A value of NaN leaves the
		/// angle NaN. hasHighlightNeedle tells whether a highlight needle is shown beside this
		/// one; the two share the pivot cap, so the frame is filled the same either way.
		/// </summary>
		private void PrepareNeedleFrame(double value, RadialGaugeNeedleFrame frame, bool hasHighlightNeedle)
		{
			frame.NeedleAngle = double.IsNaN(value) ? double.NaN : this.Scaler.GetScaledAngle(value);
			frame.NeedleStartExtent = this.NeedleStartExtent;
			frame.NeedleEndExtent = this.NeedleEndExtent;
			frame.NeedleStartWidthRatio = this.NeedleStartWidthRatio;
			frame.NeedleEndWidthRatio = this.NeedleEndWidthRatio;
			frame.NeedlePivotWidthRatio = this.NeedlePivotWidthRatio;
			frame.NeedleBrush = this.NeedleBrush;
			frame.NeedleOutline = this.NeedleOutline;
			frame.NeedleStrokeThickness = this.NeedleStrokeThickness;
			// The cap takes the needle pivot brush, outline and thickness, not the needle's own.
			frame.CapBrush = this.NeedlePivotBrush;
			frame.CapOutline = this.NeedlePivotOutline;
			frame.CapStrokeThickness = this.NeedlePivotStrokeThickness;
		}

		private void PrepareBacking()
		{
			// Preparation writes only NextFrame; PreviousFrame and CurrentFrame are left as they
			// are.
			BackingFrame backing = this.NextFrame.BackingFrame;
			backing.OuterExtent = this.BackingOuterExtent;
			backing.Brush = this.BackingBrush;
			backing.Outline = this.BackingOutline;
			backing.StrokeThickness = this.BackingStrokeThickness;
		}

		private void PrepareScale()
		{
			RadialGaugeFrame frame = this.NextFrame;
			// The scale's ends come from mapping the actual bounds through the scaler, not from
			// ScaleStartAngle and ScaleEndAngle directly. They therefore follow whatever mapping
			// and sweep direction the current scaler holds.
			frame.ScaleStartAngle = this.Scaler.GetScaledAngle(this.ActualMinimumValue);
			frame.ScaleEndAngle = this.Scaler.GetScaledAngle(this.ActualMaximumValue);
			frame.ScaleStartExtent = this.ScaleStartExtent;
			frame.ScaleEndExtent = this.ScaleEndExtent;
			frame.ScaleBrush = this.ScaleBrush;
		}

		private void RenderScale(RadialGaugeFrame frame)
		{
			Rect viewport = this.Viewport;
			// Radius is half the shorter viewport side times the multiplier: 400 × 300 with
			// multiplier 0.9 gives 150 × 0.9 = 135.
			double radius = Math.Min(viewport.Width / 2, viewport.Height / 2) * frame.RadiusMultiplier;
			// The frame's own multiplier is used, not RadiusMultiplier, so each frame draws at the
			// size it was prepared with.
			Point center = this.GetGaugeCenter();

			var scalePath = this.View.GetScalePath();
			// The geometry is rebuilt from the current viewport on every call, so a resized
			// viewport shows on the next render.
			scalePath.Data = frame.GetScalePathGeometry(radius, center.X, center.Y);
			scalePath.Fill = frame.ScaleBrush;
		}

		/// <summary>
		/// Takes the highlight needle away: it is no longer drawn nor hit.
		/// </summary>
		private void HideHighlightNeedle()
		{
			_highlightNeedleState = HighlightState.NotAvailable;
			_highlightNeedleBoundingPoints = null;
			_highlightNeedleTouchBoundingPoints = null;
			this.View.HideHighlightNeedle();
		}

		#endregion Methods
	}
}
