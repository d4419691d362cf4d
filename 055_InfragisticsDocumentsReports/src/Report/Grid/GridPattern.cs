namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// Margins and paddings to apply to a grid.
    /// </summary>
    public class GridPattern
    {
        public Margins Margins { get; set; }

        public Paddings Paddings { get; set; }
    }
}
