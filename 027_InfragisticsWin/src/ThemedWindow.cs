using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The window parts of the visual styles. With no theme on this machine (see
	/// <see cref="XPThemes.ThemesSupported"/>) the sizes are the system's own metrics.
	/// </summary>
	public class ThemedWindow
	{
		/// <summary>The buttons of a window's caption.</summary>
		public enum SystemButtonType
		{
			Close,
			Maximize,
			Minimize,
			Restore,
			Help,
		}

		internal ThemedWindow()
		{
		}

		/// <summary>The size of a caption button of a normal or a tool window.</summary>
		public Size GetCaptionButtonSize( SystemButtonType buttonType, bool toolWindow )
		{
			return toolWindow ? SystemInformation.ToolWindowCaptionButtonSize : SystemInformation.CaptionButtonSize;
		}
	}

	public partial class XPThemes
	{
		private static readonly ThemedWindow window = new ThemedWindow();

		/// <summary>The window parts.</summary>
		public static ThemedWindow Window
		{
			get { return window; }
		}
	}
}
