namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The orientation of a linear scale (linear gauge, bullet graph).
    /// </summary>
    public enum LinearScaleOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// The shape of the linear gauge's needle.
    /// </summary>
    public enum LinearGraphNeedleShape
    {
        Custom,
        Rectangle,
        Triangle,
        Needle,
        Trapezoid
    }

    /// <summary>
    /// The shape of the radial gauge's needle.
    /// </summary>
    public enum RadialGaugeNeedleShape
    {
        None,
        Rectangle,
        Triangle,
        Needle,
        Trapezoid,
        RectangleWithBulb,
        TriangleWithBulb,
        NeedleWithBulb,
        TrapezoidWithBulb
    }
}
