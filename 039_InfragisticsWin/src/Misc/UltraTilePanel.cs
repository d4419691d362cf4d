using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.CommonControls;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lays out its <see cref="Tiles"/> in a grid of equal cells (with the
	/// <see cref="GridLayoutManager"/>) in its normal container panel. When a tile is maximized
	/// (its <see cref="UltraTile.State"/> set to Large) it fills the large container panel and the
	/// other tiles are sized down into one column in a strip at the right, a quarter of the width.
	/// The panel lays the tiles out again when it is resized.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraTilePanel : UltraControlBase, IAutoScrollControl
	{
		private TilePanelUIElement controlElement;
		private UltraTilesCollection tiles;
		private TileContainerPanel normalContainer;
		private TileContainerPanel largeContainer;
		private bool preventDirtyOfDesignerGlyphs;
		private bool layingOut;

		/// <summary>Creates a tile panel.</summary>
		public UltraTilePanel()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.tiles = new UltraTilesCollection( this );
			this.normalContainer = new TileContainerPanel( this, TileState.Normal );
			this.largeContainer = new TileContainerPanel( this, TileState.Large );
			this.Controls.Add( this.normalContainer );
			this.Controls.Add( this.largeContainer );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TilePanelUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The tiles, in layout order.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraTilesCollection Tiles
		{
			get { return this.tiles; }
		}

		/// <summary>The maximized tile, or null.</summary>
		[Browsable( false )]
		public UltraTile LargeTile
		{
			get
			{
				foreach ( UltraTile tile in this.tiles )
				{
					if ( tile.State == TileState.Large && tile.VisibleInternal )
						return tile;
				}
				return null;
			}
		}

		internal bool PreventDirtyOfDesignerGlyphs
		{
			get { return this.preventDirtyOfDesignerGlyphs; }
			set { this.preventDirtyOfDesignerGlyphs = value; }
		}

		#region Tiles

		internal void OnTileAdded( UltraTile tile )
		{
			tile.SetOwner( this );
			this.ContainerFor( tile ).Controls.Add( tile );
			this.LayoutTiles();
		}

		internal void OnTileRemoved( UltraTile tile )
		{
			if ( null != tile.Parent )
				tile.Parent.Controls.Remove( tile );
			tile.SetOwner( null );
			this.LayoutTiles();
		}

		/// <summary>A tile made large makes any other large tile normal again.</summary>
		internal void OnTileStateChanged( UltraTile tile )
		{
			if ( tile.State == TileState.Large )
			{
				foreach ( UltraTile other in this.tiles )
				{
					if ( other != tile && other.State == TileState.Large )
						other.State = TileState.Normal;
				}
			}

			this.LayoutTiles();
		}

		private TileContainerPanel ContainerFor( UltraTile tile )
		{
			return tile.State == TileState.Large ? this.largeContainer : this.normalContainer;
		}

		#endregion Tiles

		#region Layout

		/// <summary>The bounds of the container panel of the state within the panel.</summary>
		internal Rectangle GetContainerClientRectangle( TileState state )
		{
			Rectangle rect = this.ClientRectangle;

			if ( null == this.LargeTile )
				return state == TileState.Normal ? rect : new Rectangle( rect.Right, rect.Top, 0, rect.Height );

			int stripWidth = rect.Width / 4;
			return state == TileState.Normal
				? new Rectangle( rect.Right - stripWidth, rect.Top, stripWidth, rect.Height )
				: new Rectangle( rect.Left, rect.Top, rect.Width - stripWidth, rect.Height );
		}

		/// <summary>The container panels show no scroll bars: the tiles are sized to fit.</summary>
		internal void AreScrollBarsVisible( TileState state, out bool horizontal, out bool vertical )
		{
			horizontal = false;
			vertical = false;
		}

		/// <summary>Sizes the container panels and lays the tiles out in them.</summary>
		internal void LayoutTiles()
		{
			if ( this.layingOut )
				return;

			this.layingOut = true;
			try
			{
				UltraTile largeTile = this.LargeTile;
				int normalCount = 0;

				foreach ( UltraTile tile in this.tiles )
				{
					TileContainerPanel container = this.ContainerFor( tile );
					if ( tile.Parent != container )
						container.Controls.Add( tile );

					if ( tile != largeTile && tile.VisibleInternal )
						normalCount++;
				}

				this.normalContainer.VerifyBounds();
				this.largeContainer.VerifyBounds();

				if ( null != largeTile )
				{
					Rectangle rect = new Rectangle( Point.Empty, this.largeContainer.ClientSize );
					rect.Inflate( -10, -10 );
					largeTile.Bounds = rect;
				}

				if ( normalCount == 0 )
					return;

				// Without a large tile the grid is as square as the count allows; beside one, a column.
				int columns = null != largeTile ? 1 : (int)Math.Ceiling( Math.Sqrt( normalCount ) );
				int rows = (int)Math.Ceiling( normalCount / (double)columns );

				GridLayoutManager layoutManager = new GridLayoutManager();
				layoutManager.ColumnCount = columns;
				layoutManager.RowCount = rows;

				int index = 0;
				foreach ( UltraTile tile in this.tiles )
				{
					if ( tile == largeTile || false == tile.VisibleInternal )
						continue;

					layoutManager.LayoutItems.Add( new TileLayoutItem( tile ), new TileGridPosition( index % columns, index / columns ) );
					index++;
				}

				ContainerLayout normalLayout = new ContainerLayout( this.normalContainer );
				double columnWidth, rowHeight;
				layoutManager.GetCellDimensions( normalLayout.GetBounds( null ), out columnWidth, out rowHeight );
				layoutManager.ActualColumnWidth = columnWidth;
				layoutManager.ActualRowHeight = rowHeight;
				layoutManager.LayoutContainer( normalLayout, null );
			}
			finally
			{
				this.layingOut = false;
			}
		}

		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );
			this.LayoutTiles();
		}

		/// <summary>A container panel's client area as the layout's container.</summary>
		private class ContainerLayout : ILayoutContainer
		{
			private TileContainerPanel panel;

			internal ContainerLayout( TileContainerPanel panel )
			{
				this.panel = panel;
			}

			public Rectangle GetBounds( object containerContext )
			{
				return new Rectangle( Point.Empty, this.panel.ClientSize );
			}

			public void PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext )
			{
				( (TileLayoutItem)item ).Tile.Bounds = itemBounds;
			}
		}

		#endregion Layout

		#region IAutoScrollControl

		Control IAutoScrollControl.Control
		{
			get { return this; }
		}

		bool IAutoScrollControl.HasMultipleScrollRegions
		{
			get { return true; }
		}

		bool IAutoScrollControl.AutoScroll
		{
			get { return false; }
			set { }
		}

		AutoSizeMode IAutoScrollControl.AutoSizeMode
		{
			get { return AutoSizeMode.GrowOnly; }
			set { }
		}

		bool IAutoScrollControl.HasScrollBarLook
		{
			get { return false; }
		}

		ScrollBarLook IAutoScrollControl.ScrollBarLook
		{
			get { return null; }
		}

		ControlUIElementBase IAutoScrollControl.ControlElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>Lays the elements out again and repaints.</summary>
		public void DirtyControlElement()
		{
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion IAutoScrollControl

		/// <summary>The panel's element: its back color behind the container panels.</summary>
		private class TilePanelUIElement : ControlUIElementBase
		{
			internal TilePanelUIElement( UltraTilePanel panel ) : base( panel, panel ) { }
		}
	}

	/// <summary>The element of a tile container panel: the tile panel's colors behind the tiles.</summary>
	public class TileContainerPanelUIElement : ControlUIElementBase
	{
		/// <summary>Creates the element of the container panel.</summary>
		public TileContainerPanelUIElement( TileContainerPanel panel ) : base( panel, panel.OwnerTilePanel ) { }

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = ( (TileContainerPanel)this.Control ).OwnerTilePanel.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
