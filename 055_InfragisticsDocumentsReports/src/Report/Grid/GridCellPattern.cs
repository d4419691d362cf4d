namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// A cell style to apply to grid cells. Each cell gets its own copy of the values, so a cell
    /// changed afterwards leaves the pattern and the other cells alone.
    /// </summary>
    public class GridCellPattern
    {
        public Paddings Paddings { get; set; }

        public ContentAlignment Alignment { get; set; }

        public void Apply( IGridCell cell )
        {
            if ( Paddings != null )
                cell.Paddings = Paddings.Clone();
            if ( Alignment != null )
                cell.Alignment = new ContentAlignment( Alignment.Horizontal, Alignment.Vertical );
        }
    }
}
