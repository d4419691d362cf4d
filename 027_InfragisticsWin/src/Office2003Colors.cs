using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours of the Office 2003 look, from the system colours (the classic scheme, as no
	/// visual style colours can be read here).
	/// </summary>
	public class Office2003Colors
	{
		private Office2003Colors()
		{
		}

		/// <summary>The light (top) colour of the gradient of the navigation pane's current group header.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get { return SystemColors.ControlLightLight; }
		}

		/// <summary>The dark (bottom) colour of the gradient of the navigation pane's current group header.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>The text colour of the navigation pane's current group header.</summary>
		public static Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get { return SystemColors.ControlText; }
		}
	}
}
