namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// The kind of values a column holds, which chooses its sort captions and filter submenu.
    /// </summary>
    public enum CellContentType
    {
        Default,
        Text,
        Number,
        Date
    }
}
