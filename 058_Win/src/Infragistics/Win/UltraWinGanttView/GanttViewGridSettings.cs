namespace Infragistics.Win.UltraWinGanttView
{
	using System.Drawing;

	/// <summary>
	/// The settings of the Gantt view's grid side.
	/// </summary>
	public class GanttViewGridSettings
	{
		private bool allowChangeIndentation = true;
		private Color selectionOverlayBorderColor = Color.Empty;

		internal GanttViewGridSettings( )
		{
		}

		/// <summary>True when the user may indent and outdent tasks.</summary>
		public bool AllowChangeIndentation
		{
			get { return this.allowChangeIndentation; }
			set { this.allowChangeIndentation = value; }
		}

		/// <summary>The colour of the border drawn round the active row.</summary>
		public Color SelectionOverlayBorderColor
		{
			get { return this.selectionOverlayBorderColor; }
			set { this.selectionOverlayBorderColor = value; }
		}

		/// <summary>True when a setting differs from its default.</summary>
		internal bool ShouldSerialize( )
		{
			return ! this.allowChangeIndentation || ! this.selectionOverlayBorderColor.IsEmpty;
		}
	}
}
