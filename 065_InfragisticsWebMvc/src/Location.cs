namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Where the filter button sits in the filter cell.
    /// </summary>
    public enum Location
    {
        Left = 0,
        Right = 1
    }
}
