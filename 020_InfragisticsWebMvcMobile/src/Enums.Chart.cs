/*
 * Chart and map enums declared in Infragistics.Web.Mvc rather than the Mobile namespace; code in
 * Infragistics.Web.Mvc.Mobile still sees them because that namespace is nested inside. ImagerySet
 * feeds BingMapsModel and InterpolationMode feeds CustomPaletteModel, and both are stored by
 * camelized name. Members count up from 0 unless a value is given.
 */
namespace Infragistics.Web.Mvc
{
	public enum AxisLabelsLocation
	{
        OutsideTop,
        OutsideBottom,
        OutsideLeft,
        OutsideRight,
        InsideTop,
        InsideBottom,
        InsideLeft,
        InsideRight
    }

	public enum BrushSelectionMode
	{
        Select,
        Interpolate
    }

    public enum CollisionAvoidanceType
    {
        None,
        Omit,
        Fade,
        OmitAndShift,
        FadeAndShift
    }

	public enum GridMode
	{
        None,
        BeforeSeries,
        BehindSeries
    }

	/// <summary>
	/// BingMapsModel writes these names camelized into its imagerySet entry.
	/// </summary>
	public enum ImagerySet
	{
        Aerial,
        AerialWithLabels,
        Road,
        OrdnanceSurvey,
        CollinsBart
    }

    public enum IndicatorDisplayType
    {
        Line,
        Area,
        Column
    }

    public enum InteractionState
    {
        None,
        DragZoom,
        DragPan
    }

    /// <summary>
    /// CustomPaletteModel stores these names camelized under interpolationMode.
    /// </summary>
    public enum InterpolationMode
    {
        Select,
        InterpolateRGB,
        InterpolateHSV
    }

    public enum LabelsPosition
    {
        None,
        Center,
        InsideEnd,
        OutsideEnd,
        BestFit
    }

    public enum LegendType
    {
        Legend,
        Item
    }

    public enum MarkerType
    {
        /// <summary>
        /// Unset is 0 and None is 1, so default(MarkerType) is Unset rather than None.
        /// </summary>
        Unset,
        None,
        Automatic,
        Circle,
        Triangle,
        Pyramid,
        Square,
        Diamond,
        Pentagon,
        Hexagon,
        Tetragram,
        Pentagram,
        Hexagram
    }

    public enum ModifierKeys
    {
        None,
        Alt,
        Control,
        /// <summary>
        /// Shift jumps to 4, so no member has the value 3. None, Alt and Control are 0, 1 and 2,
        /// and Windows and Apple follow as 5 and 6.
        /// </summary>
        Shift = 4,
        Windows = 5,
        Apple = 6
    }

    public enum NumericScaleMode
    {
        Linear,
        Logarithmic
    }

    public enum OthersCategoryType
    {
        Number,
        Percent
    }

    public enum PriceDisplayType
    {
        Candlestick,
        OHLC
    }

    public enum SplineType
    {
        Natural,
        Clamped
    }

    public enum SweepDirection
    {
        Counterclockwise,
        Clockwise
    }

    public enum TimeAxisDisplayType
    {
        Continuous,
        Discrete
    }

    public enum TrendLineType
    {
        None,
        LinearFit,
        QuadraticFit,
        CubicFit,
        QuarticFit,
        QuinticFit,
        LogarithmicFit,
        ExponentialFit,
        PowerLawFit,
        SimpleAverage,
        ExponentialAverage,
        ModifiedAverage,
        CumulativeAverage,
        WeightedAverage
    }

    public enum UnknownValuePlotting
    {
        LinearInterpolate,
        DontPlot
    }

    public enum Visibility
    {
        /// <summary>
        /// Visible is 0 and is therefore the default value.
        /// </summary>
        Visible,
        Collapsed
    }

    public enum WindowResponse
    {
        Deferred,
        Immediate
    }
}
