using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>System metrics scaled to a control's DPI.</summary>
	internal static class ScaledSystemInformation
	{
		/// <summary>The width of a vertical scroll bar at the control's DPI.</summary>
		internal static int GetVerticalScrollBarWidth( Control control )
		{
			return DpiUtilities.ConvertToScaledDpiRelativeToSystemDpi( control, SystemInformation.VerticalScrollBarWidth );
		}
	}
}
