using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A button with an arrow pointing down that drops a list down; drawn pressed while the mouse holds it.</summary>
	public class DropDownButtonUIElement : UIElement
	{
		private bool pressed;

		/// <summary>Creates the button.</summary>
		public DropDownButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Draws the button pressed until the mouse button is released.</summary>
		protected void DrawPressedButton()
		{
			this.pressed = true;
			this.Invalidate();
		}

		/// <summary>The button comes up again.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.pressed )
				return false;
			this.pressed = false;
			this.Invalidate();
			return true;
		}

		/// <summary>The push button (pressed or not) with its arrow.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;
			ControlPaint.DrawButton( drawParams.Graphics, rect, this.pressed ? ButtonState.Pushed : this.Enabled ? ButtonState.Normal : ButtonState.Inactive );
			int size = Math.Max( 2, Math.Min( rect.Width, rect.Height ) / 4 );
			int x = rect.X + rect.Width / 2 + ( this.pressed ? 1 : 0 );
			int y = rect.Y + ( rect.Height - size ) / 2 + ( this.pressed ? 1 : 0 );
			Point[] arrow = new Point[] { new Point( x - size, y ), new Point( x + size + 1, y ), new Point( x, y + size + 1 ) };
			using ( Brush brush = new SolidBrush( this.Enabled ? SystemColors.ControlText : SystemColors.GrayText ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}
}
