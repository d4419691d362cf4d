using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The tool tip an <see cref="IToolTipItem"/> gives: its text and where it shows.
	/// </summary>
	public class ToolTipInfo
	{
		private string toolTipText;
		private Point location;

		/// <summary>The text of the tool tip; null or empty shows none.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		/// <summary>Where the tool tip shows, in screen coordinates.</summary>
		public Point Location
		{
			get { return this.location; }
			set { this.location = value; }
		}
	}
}
