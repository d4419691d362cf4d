namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Whether a dragged column moves at once (immediate) or when dropped (deferred).
    /// </summary>
    public enum MovingMode
    {
        Immediate = 0,
        Deferred = 1
    }
}
