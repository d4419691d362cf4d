namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// What the grid selects: whole rows or single cells.
    /// </summary>
    public enum SelectionMode
    {
        Row = 0,
        Cell = 1
    }
}
