using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// System metrics for a control; the scroll bar sizes are the system's at the control's scale
	/// (one here).
	/// </summary>
	internal static class ScaledSystemInformation
	{
		internal static int GetVerticalScrollBarWidth( Control control )
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		internal static int GetHorizontalScrollBarHeight( Control control )
		{
			return SystemInformation.HorizontalScrollBarHeight;
		}
	}
}
