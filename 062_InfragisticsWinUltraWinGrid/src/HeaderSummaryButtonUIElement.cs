using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class HeaderUIElement
	{
		/// <summary>The width the header's buttons take on its right.</summary>
		private int ButtonsWidth
		{
			get { return null != this.column && this.column.AllowRowSummariesResolved ? SummaryButtonUIElement.ButtonWidth + 2 : 0; }
		}

		/// <summary>The summary button on the right of a column header whose column allows row summaries.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			if ( null == this.column || !this.column.AllowRowSummariesResolved )
				return;
			Rectangle inside = this.RectInsideBorders;
			int size = Math.Min( SummaryButtonUIElement.ButtonWidth, inside.Height );
			SummaryButtonUIElement button = new SummaryButtonUIElement( this, this.column );
			button.Rect = new Rectangle( inside.Right - size - 1, inside.Top + ( inside.Height - size ) / 2, size, size );
			this.ChildElements.Add( button );
		}
	}

	/// <summary>The button of a column header that opens the summary dialog of its column.</summary>
	public class SummaryButtonUIElement : UIElement
	{
		internal const int ButtonWidth = 15;

		private UltraGridColumn column;
		private bool pressed;

		internal SummaryButtonUIElement( UIElement parent, UltraGridColumn column ) : base( parent )
		{
			this.column = column;
		}

		/// <summary>The column whose summaries the button edits.</summary>
		public UltraGridColumn Column { get { return this.column; } }

		/// <summary>A raised button.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		/// <summary>The layout's summary button image.</summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			Image image = this.column.Band.Layout.SummaryButtonImage;
			Rectangle rect = this.RectInsideBorders;
			if ( null != image && rect.Width > 0 && rect.Height > 0 )
				drawParams.Graphics.DrawImage( image, rect );
		}

		/// <summary>The left button goes down on the button (the header does not sort).</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			this.pressed = true;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Released over the button, it opens the summary dialog; the summaries picked there show in the footer.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.pressed )
				return false;
			this.pressed = false;
			if ( !this.Rect.Contains( e.Location ) )
				return true;

			UltraGridBase grid = this.column.Band.Layout.Grid;
			if ( null != grid && !grid.ExitEditMode( true ) )
				return true;
			using ( SummaryDialog dialog = new SummaryDialog( this.column ) )
			{
				if ( dialog.ShowSummaryDialog() && null != grid )
					grid.DirtyGridElement();
			}
			return true;
		}
	}
}
