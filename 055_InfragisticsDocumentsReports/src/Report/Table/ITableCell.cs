using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report.Table
{
    /// <summary>
    /// A cell of a table row; its alignment places its content in the cell.
    /// </summary>
    public interface ITableCell
    {
        ContentAlignment Alignment { get; set; }

        Paddings Paddings { get; set; }

        Width Width { get; set; }

        IText AddText();

        IRule AddRule();
    }

    internal class TableCell : Cell, ITableCell
    {
        internal TableCell()
        {
            Paddings = new Paddings( 3, 2 );
        }

        public Width Width { get; set; }
    }
}
