using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A tile of an <see cref="UltraTilePanel"/>: a header with its text and a button that
	/// maximizes the tile (or restores it), and its <see cref="Control"/> filling the rest.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraTile : UltraControlBase
	{
		private TileUIElement controlElement;
		private UltraTilePanel owner;
		private Control control;
		private TileState state = TileState.Normal;
		private bool visibleInternal = true;

		/// <summary>Creates a tile.</summary>
		public UltraTile()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.TabStop = false;
		}

		/// <summary>Creates a tile with the header text and the control shown in it.</summary>
		public UltraTile( string text, Control control ) : this()
		{
			this.Text = text;
			this.Control = control;
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TileUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The control shown under the header.</summary>
		[DefaultValue( null )]
		public Control Control
		{
			get { return this.control; }
			set
			{
				if ( null != this.control && this.control.Parent == this )
					this.Controls.Remove( this.control );

				this.control = value;

				if ( null != value )
				{
					this.Controls.Add( value );
					value.Bounds = this.ContentRect;
				}
			}
		}

		/// <summary>Normal, or Large while the tile is maximized in its panel.</summary>
		[DefaultValue( TileState.Normal )]
		public TileState State
		{
			get { return this.state; }
			set
			{
				if ( value == this.state )
					return;

				this.state = value;

				if ( null != this.owner )
					this.owner.OnTileStateChanged( this );
				this.Invalidate();
			}
		}

		/// <summary>The tile panel the tile is in, or null.</summary>
		[Browsable( false )]
		public UltraTilePanel Owner
		{
			get { return this.owner; }
		}

		internal void SetOwner( UltraTilePanel owner )
		{
			this.owner = owner;
		}

		/// <summary>The visibility asked for, whether or not the panel is shown.</summary>
		internal bool VisibleInternal
		{
			get { return this.visibleInternal; }
		}

		protected override void SetVisibleCore( bool value )
		{
			this.visibleInternal = value;
			base.SetVisibleCore( value );

			if ( null != this.owner )
				this.owner.LayoutTiles();
		}

		internal int HeaderHeight
		{
			get { return this.Font.Height + 6; }
		}

		internal Rectangle ContentRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				return Rectangle.FromLTRB( rect.Left + 1, rect.Top + this.HeaderHeight, Math.Max( rect.Left + 1, rect.Right - 1 ), Math.Max( rect.Top + this.HeaderHeight, rect.Bottom - 1 ) );
			}
		}

		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );

			if ( null != this.control && this.control.Parent == this )
				this.control.Bounds = this.ContentRect;
		}

		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );
			this.Invalidate();
		}

		/// <summary>The tile's element: a border, the header with its text and the state button.</summary>
		private class TileUIElement : ControlUIElementBase
		{
			private TileStateButtonUIElement button;

			internal TileUIElement( UltraTile tile ) : base( tile, tile ) { }

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Solid; }
			}

			protected override void PositionChildElements()
			{
				UltraTile tile = (UltraTile)this.Control;

				if ( null == this.button )
					this.button = new TileStateButtonUIElement( this );

				int size = Math.Max( 0, tile.HeaderHeight - 6 );
				Rectangle rect = this.RectInsideBorders;
				this.button.Rect = new Rectangle( rect.Right - 3 - size, rect.Top + 2, size, size );
				this.ChildElements.Clear();
				this.ChildElements.Add( this.button );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraTile tile = (UltraTile)this.Control;
				Rectangle rect = this.RectInsideBorders;
				Rectangle header = new Rectangle( rect.X + 3, rect.Y, Math.Max( 0, rect.Width - tile.HeaderHeight - 3 ), tile.HeaderHeight - 1 );
				UltraLabel.DrawText( ref drawParams, tile.Text, header, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );

				using ( Pen pen = new Pen( SystemColors.ControlDark ) )
					drawParams.Graphics.DrawLine( pen, rect.Left, rect.Top + tile.HeaderHeight - 1, rect.Right - 1, rect.Top + tile.HeaderHeight - 1 );
			}
		}
	}

	/// <summary>The header button of a tile: a click maximizes the tile, or restores a maximized one.</summary>
	public class TileStateButtonUIElement : UIElement
	{
		/// <summary>Creates the button.</summary>
		public TileStateButtonUIElement( UIElement parent ) : base( parent ) { }

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			UltraTile tile = (UltraTile)this.Control;
			tile.State = tile.State == TileState.Large ? TileState.Normal : TileState.Large;
			return true;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// A large tile shows a small square (restore), a normal one a wide bar (maximize).
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -2, -2 );
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( ( (UltraTile)this.Control ).State == TileState.Large )
				rect.Inflate( -1, -1 );

			using ( Pen pen = new Pen( SystemColors.ControlText ) )
			{
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
				drawParams.Graphics.DrawLine( pen, rect.X, rect.Y + 1, rect.Right - 1, rect.Y + 1 );
			}
		}
	}
}
