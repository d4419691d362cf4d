using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpreadsheet
{
	/// <summary>
	/// The spreadsheet control: one of the control types whose roles the AppStylist's type table lists.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraSpreadsheet : Control
	{
		/// <summary>
		/// Creates a spreadsheet control.
		/// </summary>
		public UltraSpreadsheet()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}
	}
}
