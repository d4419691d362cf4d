using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>
	/// Groups of tiles side by side under their captions. Each group's tiles flow in rows of the
	/// wide width (two medium or four small tiles, or one wide or large tile, to a row) from the
	/// top down, and into a further column when the view's height is full. A click on a tile raises
	/// <see cref="TileClick"/>; live tiles turn through their frames every few seconds. The mouse
	/// wheel and the Left, Right, Home and End keys scroll the tiles sideways; the expand button
	/// (<see cref="ExpandButtonVisibility"/>) zooms out to show all groups at once, and back.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "TileClick" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.UltraLicense( "UltraLiveTileView" )]
	public class UltraLiveTileView : UltraControlBase, ISupportInitialize
	{
		internal const int TileGap = 10;
		internal const int ColumnWidth = 310;
		private const int GroupGap = 40;
		private const int EdgeMargin = 20;
		private const int ScrollStep = 40;
		private const int FrameInterval = 4000;

		private UltraLicense license;
		private LiveTileViewUIElement controlElement;
		private TileGroupsCollection groups;
		private ExpandCollapseButtonVisibility expandButtonVisibility = ExpandCollapseButtonVisibility.Default;
		private int scrollOffset;
		private bool zoomedOut;
		private int frameStep;
		private Timer frameTimer;
		internal int contentWidth;

		/// <summary>Raised when a tile is clicked.</summary>
		public event TileClickEventHandler TileClick;

		/// <summary>Creates a live tile view.</summary>
		public UltraLiveTileView()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraLiveTileView ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// No saved licence key at run time; the license stays null.
			}

			this.SetStyle( ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = SystemColors.Window;
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The control's main element, which lays out the groups and tiles.</summary>
		public ControlUIElementBase UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new LiveTileViewUIElement( this );
				return this.controlElement;
			}
		}

		#region Properties

		/// <summary>The groups, left to right.</summary>
		public TileGroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
					this.groups = new TileGroupsCollection( this );
				return this.groups;
			}
		}

		/// <summary>When the button that zooms out to all the groups shows.</summary>
		[DefaultValue( ExpandCollapseButtonVisibility.Default )]
		public ExpandCollapseButtonVisibility ExpandButtonVisibility
		{
			get { return this.expandButtonVisibility; }
			set
			{
				this.expandButtonVisibility = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>Whether the view is zoomed out to show all the groups at once.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsZoomedOut
		{
			get { return this.zoomedOut; }
			set
			{
				this.zoomedOut = value;
				this.scrollOffset = 0;
				this.OnLayoutChanged();
			}
		}

		/// <summary>How far the tiles are scrolled sideways, in pixels.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int ScrollOffset
		{
			get { return this.scrollOffset; }
			set
			{
				this.UIElement.VerifyChildElements( false );
				int max = Math.Max( 0, this.contentWidth - this.ClientSize.Width );
				int offset = this.zoomedOut ? 0 : Math.Max( 0, Math.Min( max, value ) );
				if ( offset == this.scrollOffset )
					return;
				this.scrollOffset = offset;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The display scale in percent, which picks a tile's images.</summary>
		internal int ScalePercent
		{
			get
			{
				using ( Graphics g = this.CreateGraphics() )
					return (int)Math.Round( g.DpiX * 100 / 96 );
			}
		}

		internal int FrameStep
		{
			get { return this.frameStep; }
		}

		#endregion Properties

		#region Layout and input

		internal void OnLayoutChanged()
		{
			this.UIElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			this.OnLayoutChanged();
		}

		/// <summary>The size of a tile at 100 percent.</summary>
		internal static Size GetTileSize( TileSize size )
		{
			switch ( size )
			{
				case TileSize.Small: return new Size( 70, 70 );
				case TileSize.Wide: return new Size( 310, 150 );
				case TileSize.Large: return new Size( 310, 310 );
				default: return new Size( 150, 150 );
			}
		}

		/// <summary>Raises <see cref="TileClick"/>.</summary>
		protected internal virtual void OnTileClick( TileClickEventArgs e )
		{
			TileClickEventHandler handler = this.TileClick;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>The mouse goes down: the view takes the focus.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( this.CanFocus && !this.Focused )
				this.Focus();
			base.OnMouseDown( e );
		}

		/// <summary>The wheel scrolls the tiles sideways.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			this.ScrollOffset -= e.Delta / 120 * ScrollStep;
		}

		/// <summary>Left and Right scroll the tiles sideways, Home and End to either end.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || e.Modifiers != Keys.None )
				return;

			switch ( e.KeyCode )
			{
				case Keys.Left: this.ScrollOffset -= ScrollStep; break;
				case Keys.Right: this.ScrollOffset += ScrollStep; break;
				case Keys.Home: this.ScrollOffset = 0; break;
				case Keys.End: this.ScrollOffset = int.MaxValue; break;
				default: return;
			}
			e.Handled = true;
		}

		/// <summary>The arrow keys reach <see cref="OnKeyDown"/>.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			if ( keyData == Keys.Left || keyData == Keys.Right )
				return true;
			return base.IsInputKey( keyData );
		}

		/// <summary>Starts the timer that turns the live tiles' frames.</summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			if ( null == this.frameTimer )
			{
				this.frameTimer = new Timer();
				this.frameTimer.Interval = FrameInterval;
				this.frameTimer.Tick += delegate
				{
					this.frameStep++;
					this.Invalidate();
				};
			}
			this.frameTimer.Start();
		}

		/// <summary>Stops the frame timer.</summary>
		protected override void OnHandleDestroyed( EventArgs e )
		{
			if ( null != this.frameTimer )
				this.frameTimer.Stop();
			base.OnHandleDestroyed( e );
		}

		/// <summary>Releases the frame timer.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.frameTimer )
			{
				this.frameTimer.Dispose();
				this.frameTimer = null;
			}
			base.Dispose( disposing );
		}

		#endregion Layout and input

		#region Elements

		/// <summary>The view's element: the group captions and tiles, scrolled or zoomed out, and the expand button.</summary>
		private class LiveTileViewUIElement : ControlUIElementBase
		{
			internal LiveTileViewUIElement( UltraLiveTileView view ) : base( view, view ) { }

			protected override void PositionChildElements()
			{
				UltraLiveTileView view = (UltraLiveTileView)this.Control;
				this.ChildElements.Clear();

				Rectangle client = this.RectInsideBorders;
				int captionHeight = view.Font.Height + 14;
				int tilesTop = client.Top + TileGap + captionHeight;
				int bottom = client.Bottom - TileGap;

				// Laid out at full size from the left edge, then scrolled or scaled into the view.
				List<KeyValuePair<object, Rectangle>> layout = new List<KeyValuePair<object, Rectangle>>();
				int x = client.Left + EdgeMargin;
				foreach ( TileGroup group in view.Groups )
				{
					int groupLeft = x, columnLeft = x, y = tilesTop, rowX = x, rowHeight = 0, right = x;
					foreach ( TileBase tile in group.Tiles )
					{
						Size size = GetTileSize( tile.CurrentSize );
						if ( rowX > columnLeft && rowX + size.Width > columnLeft + ColumnWidth )
						{
							// The row is full: the next one under it.
							y += rowHeight + TileGap;
							rowX = columnLeft;
							rowHeight = 0;
						}
						if ( y > tilesTop && y + size.Height > bottom )
						{
							// The column is full: the next one beside it.
							columnLeft += ColumnWidth + TileGap;
							y = tilesTop;
							rowX = columnLeft;
							rowHeight = 0;
						}
						Rectangle rect = new Rectangle( rowX, y, size.Width, size.Height );
						layout.Add( new KeyValuePair<object, Rectangle>( tile, rect ) );
						rowX += size.Width + TileGap;
						rowHeight = Math.Max( rowHeight, size.Height );
						right = Math.Max( right, rect.Right );
					}
					layout.Add( new KeyValuePair<object, Rectangle>( group, new Rectangle( groupLeft, client.Top + TileGap, Math.Max( ColumnWidth, right - groupLeft ), captionHeight ) ) );
					x = Math.Max( right, groupLeft + ColumnWidth ) + GroupGap;
				}
				view.contentWidth = x - GroupGap + EdgeMargin - client.Left;

				float scale = 1f;
				int shift = -view.scrollOffset;
				if ( view.zoomedOut && view.contentWidth > client.Width )
				{
					scale = (float)client.Width / view.contentWidth;
					shift = 0;
				}

				foreach ( KeyValuePair<object, Rectangle> placed in layout )
				{
					Rectangle r = placed.Value;
					Rectangle rect = new Rectangle(
						client.Left + (int)Math.Round( ( r.X - client.Left ) * scale ) + shift,
						client.Top + (int)Math.Round( ( r.Y - client.Top ) * scale ),
						(int)Math.Round( r.Width * scale ), (int)Math.Round( r.Height * scale ) );
					TileBase tile = placed.Key as TileBase;
					if ( null != tile )
						this.ChildElements.Add( new TileUIElement( this, tile, rect ) );
					else
						this.ChildElements.Add( new TileGroupCaptionUIElement( this, (TileGroup)placed.Key, rect ) );
				}

				bool showButton = view.expandButtonVisibility == ExpandCollapseButtonVisibility.WhenNeeded
					&& ( view.zoomedOut || view.contentWidth > client.Width );
				if ( showButton )
					this.ChildElements.Add( new ExpandButtonUIElement( this, new Rectangle( client.Right - 24, client.Bottom - 24, 20, 20 ) ) );
			}
		}

		/// <summary>A group's caption.</summary>
		private class TileGroupCaptionUIElement : UIElement
		{
			private TileGroup group;

			internal TileGroupCaptionUIElement( UIElement parent, TileGroup group, Rectangle rect ) : base( parent )
			{
				this.group = group;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.group ) )
					return this.group;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraLabel.DrawText( ref drawParams, this.group.Text, this.Rect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );
			}
		}

		/// <summary>A tile: its colors, its picture (its current frame for a live tile) and its text; a click raises TileClick.</summary>
		private class TileUIElement : UIElement
		{
			private TileBase tile;
			private bool leftButtonDown;

			internal TileUIElement( UIElement parent, TileBase tile, Rectangle rect ) : base( parent )
			{
				this.tile = tile;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.tile ) )
					return this.tile;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.tile.Appearance.HasNormal )
					this.tile.Appearance.Normal.MergeData( ref appearance, ref requestedProps );
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) && !appearance.BackColor2.IsEmpty )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = Color.White;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawImage( ref UIElementDrawParams drawParams )
			{
				UltraLiveTileView view = (UltraLiveTileView)this.Control;
				TileScaledImage picture = null;
				StaticTile staticTile = this.tile as StaticTile;
				LiveTile liveTile = this.tile as LiveTile;

				if ( this.tile.CurrentSize == TileSize.Small )
					picture = this.tile.SmallImage;
				else if ( null != staticTile )
					picture = staticTile.DefaultView.Image;
				else if ( null != liveTile )
				{
					LiveTileFrameBase frame = liveTile.GetCurrentFrame( view.FrameStep );
					picture = null != frame && null != frame.Content ? frame.Content.ContentImage : this.tile.SmallImage;
				}

				Image image = null != picture ? picture.GetImage( view.ScalePercent ) : null;
				if ( null == image )
					return;

				// Centered, shrunk to fit inside the tile's margins when larger.
				Rectangle room = Rectangle.Inflate( this.Rect, -8, -8 );
				float fit = Math.Min( 1f, Math.Min( (float)room.Width / image.Width, (float)room.Height / image.Height ) );
				int width = (int)( image.Width * fit ), height = (int)( image.Height * fit );
				drawParams.DrawImage( image, new Rectangle( room.X + ( room.Width - width ) / 2, room.Y + ( room.Height - height ) / 2, width, height ), true );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				StaticTile staticTile = this.tile as StaticTile;
				if ( null == staticTile || this.tile.CurrentSize == TileSize.Small )
					return;

				Rectangle rect = Rectangle.Inflate( this.Rect, -8, -4 );
				UltraLabel.DrawText( ref drawParams, staticTile.DefaultView.Text, rect, HAlign.Left, VAlign.Bottom, false, HotkeyPrefix.None );
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				if ( !this.IsMouseOver )
					return;
				using ( Pen pen = new Pen( SystemColors.HotTrack, 2 ) )
					drawParams.Graphics.DrawRectangle( pen, this.Rect.X + 1, this.Rect.Y + 1, this.Rect.Width - 2, this.Rect.Height - 2 );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				if ( e.Button != MouseButtons.Left )
					return false;
				this.leftButtonDown = true;
				captureMouseForElement = this;
				return true;
			}

			protected override bool OnMouseUp( MouseEventArgs e )
			{
				if ( !this.leftButtonDown )
					return false;
				this.leftButtonDown = false;

				UltraLiveTileView view = this.tile.LiveTileView;
				if ( this.Rect.Contains( e.Location ) && null != view )
					view.OnTileClick( new TileClickEventArgs( this.tile ) );
				return true;
			}

			protected override void OnMouseEnter()
			{
				this.Invalidate();
			}

			protected override void OnMouseLeave()
			{
				this.Invalidate();
			}
		}

		/// <summary>The button that zooms out to all the groups, and back.</summary>
		private class ExpandButtonUIElement : ButtonUIElementBase
		{
			internal ExpandButtonUIElement( UIElement parent, Rectangle rect ) : base( parent )
			{
				this.Rect = rect;
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraLiveTileView view = (UltraLiveTileView)this.Control;
				Rectangle rect = this.RectInsideButtonBorders;
				Point c = new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
				using ( Pen pen = new Pen( SystemColors.ControlText, 2 ) )
				{
					// A minus to zoom out, a plus to zoom back in.
					drawParams.Graphics.DrawLine( pen, c.X - 5, c.Y, c.X + 5, c.Y );
					if ( view.IsZoomedOut )
						drawParams.Graphics.DrawLine( pen, c.X, c.Y - 5, c.X, c.Y + 5 );
				}
			}

			protected override bool OnMouseUp( MouseEventArgs e )
			{
				bool click = this.leftButtonDown && this.Rect.Contains( e.Location );
				bool handled = base.OnMouseUp( e );
				if ( click )
				{
					UltraLiveTileView view = (UltraLiveTileView)this.Control;
					view.IsZoomedOut = !view.IsZoomedOut;
				}
				return handled;
			}
		}

		#endregion Elements
	}
}
