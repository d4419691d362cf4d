namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// The icon sets of icon conditional formats.
    /// </summary>
    public enum FormatConditionIconSet
    {
        IconSet3Arrows,
        IconSet3TrafficLights1
    }

    /// <summary>
    /// The icons of the icon sets; None for a cell without an icon.
    /// </summary>
    public enum FormatConditionIcon
    {
        None,
        GreenUpArrow,
        YellowSideArrow,
        RedDownArrow,
        GreenCircle,
        YellowCircle,
        RedCircle
    }
}
