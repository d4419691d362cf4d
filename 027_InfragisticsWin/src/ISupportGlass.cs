using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A control that has parts through which the glass frame of the form shows.
	/// </summary>
	public interface ISupportGlass
	{
		/// <summary>True when the control has a transparent region.</summary>
		bool HasTransparentRegion { get; }

		/// <summary>The region of the control that the glass shows through.</summary>
		Region TransparentRegion { get; }

		/// <summary>Recalculates the transparent region.</summary>
		void UpdateTransparentRegion();
	}

	/// <summary>
	/// A status bar that follows the style of the form's toolbars or form manager.
	/// </summary>
	public interface IStatusBar
	{
		/// <summary>True when the status bar picks up the status text on its own.</summary>
		bool AutoSense { get; set; }

		/// <summary>The text the status bar shows.</summary>
		string StatusText { get; set; }

		/// <summary>The manager whose style the status bar follows.</summary>
		Infragistics.Win.UltraWinToolbars.IToolbarsManager ToolbarsManager { get; set; }
	}
}
