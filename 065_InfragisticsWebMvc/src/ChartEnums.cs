namespace Infragistics.Web.Mvc
{
    // The chart option enums the chart models store through SetCamelizedStringEnum: each member
    // reaches the client as its camel-cased name, so the names follow the client option values.

    /// <summary>
    /// Vertical alignment of a title or of axis labels.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Stretch
    }

    /// <summary>
    /// The shape at the ends and dashes of a series line.
    /// </summary>
    public enum PenLineCap
    {
        Flat,
        Square,
        Round,
        Triangle
    }

    /// <summary>
    /// How the items of a series are slowed down while they transition in.
    /// </summary>
    public enum TransitionInSpeedType
    {
        Auto,
        Normal,
        ValueScaled,
        IndexScaled,
        Random
    }

    /// <summary>
    /// How a sparkline draws its values.
    /// </summary>
    public enum SparklineDisplayType
    {
        Line,
        Area,
        Column,
        WinLoss
    }

    /// <summary>
    /// The line type of the leader lines between pie or ring slices and their labels.
    /// </summary>
    public enum LeaderLineType
    {
        Straight,
        Arc,
        Spline
    }
}
