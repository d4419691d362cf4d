using System.Text;
using Infragistics.Win.FormattedLinkLabel;
using Report = Infragistics.Documents.Reports.Report;

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	public static partial class Utilities
	{
		/// <summary>
		/// The content of a link: its text escaped as GetFormattedText escapes it, and its images
		/// as image tags.
		/// </summary>
		private static string GetFormattedHyperlinkText(NodeBase node, ref ResolveAppearanceContext context, System.Drawing.Size size)
		{
			StringBuilder sb = new StringBuilder();
			// Other nodes are walked for their children, so text inside nested formatting still
			// comes out.
			for (int i = 0; i < node.ChildNodeCount; i++)
			{
				NodeBase child = node.GetChildNode(i);
				if (child is NodeImage)
				{
					NodeImage image = (NodeImage)child;
					// The context is passed by ref, so what one image changes in it carries over
					// to the children after it.
					sb.Append(GetFormattedImage(ref image, ref context, size));
				}
				else if (child is NodeText)
					sb.Append(((NodeText)child).Text.Replace("<", "&lt;"));
				else if (child is NodeBreakLine)
					sb.Append("<br />");
				else
					sb.Append(GetFormattedHyperlinkText(child, ref context, size));
			}
			return sb.ToString();
		}

		/// <summary>
		/// A report cell that formatted text is added to as texts and rules.
		/// </summary>
		private abstract class CellWrapper
		{
			/// <summary>
			/// Lets one piece of code fill either a report grid cell or a report table cell.
			/// </summary>
			internal abstract Report.Text.IText AddText();

			internal abstract Report.IRule AddRule();
		}

		private class GridCellWrapper : CellWrapper
		{
			private Report.Grid.IGridCell cell;

			internal GridCellWrapper(Report.Grid.IGridCell cell)
			{
				this.cell = cell;
			}

			internal override Report.Text.IText AddText()
			{
				return this.cell.AddText();
			}

			internal override Report.IRule AddRule()
			{
				return this.cell.AddRule();
			}
		}

		private class TableCellWrapper : CellWrapper
		{
			private Report.Table.ITableCell cell;

			internal TableCellWrapper(Report.Table.ITableCell cell)
			{
				this.cell = cell;
			}

			internal override Report.Text.IText AddText()
			{
				return this.cell.AddText();
			}

			internal override Report.IRule AddRule()
			{
				return this.cell.AddRule();
			}
		}
	}
}
