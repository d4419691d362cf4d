using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report.Grid
{
    /// <summary>
    /// A cell of a layout grid, holding content stacked by its alignment.
    /// </summary>
    public interface IGridCell
    {
        ContentAlignment Alignment { get; set; }

        Paddings Paddings { get; set; }

        IContainer AddContainer( string name );

        IText AddText();

        IImage AddImage( Graphics.Image image );

        IRule AddRule();
    }

    internal class GridCell : Cell, IGridCell
    {
    }
}
