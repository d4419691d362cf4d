namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The precision of a rating value: whole items, halves, or the exact value.
    /// </summary>
    public enum RatingPrecision
    {
        Whole = 0,
        Half = 1,
        Exact = 2
    }
}
