using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// What the drawing code asks about the operating system's visual styles. This machine (Mono,
	/// no uxtheme) has none, so themes report not supported and not active, and the code takes its
	/// own non-themed drawing paths.
	/// </summary>
	public partial class XPThemes
	{
		private XPThemes()
		{
		}

		/// <summary>False: the theme library is not there.</summary>
		public static bool ThemesSupported
		{
			get { return false; }
		}

		/// <summary>False: no theme is active.</summary>
		public static bool IsThemeActive
		{
			get { return false; }
		}

		/// <summary>False: the application is not drawn themed.</summary>
		public static bool IsAppThemed
		{
			get { return false; }
		}

		/// <summary>False: the application's controls are not drawn themed.</summary>
		public static bool AppControlsThemeThemed
		{
			get { return false; }
		}

		/// <summary>False: no theme is active for the application.</summary>
		public static bool IsAppThemeActive
		{
			get { return false; }
		}

		/// <summary>False: window frames are not themed.</summary>
		public static bool NonClientAreaThemed
		{
			get { return false; }
		}

		/// <summary>False: the visual style renderer is not used.</summary>
		public static bool UseVisualStyleRenderer
		{
			get { return false; }
		}

		/// <summary>The size of a window's sizing frame.</summary>
		public static Size FrameBorderSize
		{
			get { return SystemInformation.FrameBorderSize; }
		}

		/// <summary>Raised when the system theme changes; with no themes here it is never raised.</summary>
		public static event EventHandler ThemeChanged
		{
			add { }
			remove { }
		}
	}
}
