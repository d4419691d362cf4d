namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// A column of a layout grid: its width and the margins of its cells.
    /// </summary>
    public interface IGridColumn
    {
        Width Width { get; set; }

        Margins Margins { get; }
    }

    internal class GridColumn : IGridColumn
    {
        public Width Width { get; set; }

        public Margins Margins { get; } = new Margins( 0 );
    }
}
