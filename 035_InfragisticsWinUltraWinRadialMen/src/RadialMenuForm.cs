using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The borderless window an open <see cref="UltraRadialMenu"/> is shown in: it paints the
	/// menu's elements and passes its mouse input to them.
	/// </summary>
	internal class RadialMenuForm : Form, IUltraRadialMenuForm
	{
		private readonly UltraRadialMenu radialMenu;
		private readonly RadialMenuUIElement mainElement;

		internal RadialMenuForm( UltraRadialMenu radialMenu )
		{
			this.radialMenu = radialMenu;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			// Lets OnKeyDown see Escape before any focused control gets it.
			this.KeyPreview = true;
			// The element tree does all the painting, double-buffered. ResizeRedraw repaints the
			// whole form on resize, since every radius depends on the form's size.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
			this.mainElement = new RadialMenuUIElement( this );
		}

		public UltraRadialMenu RadialMenu
		{
			get { return this.radialMenu; }
		}

		/// <summary>The menu's root element.</summary>
		internal RadialMenuUIElement MainElement
		{
			get { return this.mainElement; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			this.mainElement.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Optimized );
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			// The centre and radii derive from the element's Rect, so the children must be laid
			// out again.
			this.mainElement.Rect = this.ClientRectangle;
			this.mainElement.DirtyChildElements();
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.mainElement.ProcessMouseDown( this, e );
			base.OnMouseDown( e );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			this.mainElement.ProcessMouseMove( this, e );
			base.OnMouseMove( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			this.mainElement.ProcessMouseUp( this, e );
			base.OnMouseUp( e );
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			this.mainElement.ProcessMouseLeave( this, e );
			base.OnMouseLeave( e );
		}

		protected override void OnClick( EventArgs e )
		{
			this.mainElement.ProcessClick( this, e );
			base.OnClick( e );
		}

		/// <summary>Escape closes the menu.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// Base runs first, so a KeyDown handler can set Handled and keep the menu open on
			// Escape.
			base.OnKeyDown( e );
			if ( !e.Handled && e.KeyCode == Keys.Escape )
				this.radialMenu.Close();
		}
	}
}
