using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// Items on a path (<see cref="Path"/>): the path shows <see cref="CarouselPath.ItemSlots"/>
	/// items at a time, starting at <see cref="FirstVisibleIndex"/>, scaled and faded by the path's
	/// stops. The scroll buttons (<see cref="ScrollButtons"/>, placed at
	/// <see cref="ScrollButtonsAlignment"/>) and the arrow, Page and Home/End keys turn the items
	/// round the path; a click on an item selects it, and with <see cref="SelectionType.SingleOrNone"/>
	/// a click on the selected item selects none.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "SelectedItemChanged" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.UltraLicense( "UltraCarousel" )]
	public class UltraCarousel : UltraControlBase, ISupportInitialize
	{
		private const int ButtonExtent = 20;

		private UltraLicense license;
		private CarouselUIElement controlElement;
		private CarouselItemsCollection items;
		private CarouselPath path;
		private Size itemSize = new Size( 64, 64 );
		private CarouselScrollButtonTypes scrollButtons = CarouselScrollButtonTypes.NextAndPrevious;
		private ContentAlignment scrollButtonsAlignment = ContentAlignment.BottomRight;
		private Orientation scrollingOrientation = Orientation.Horizontal;
		private SelectionType selectionType = SelectionType.Default;
		private CarouselItem selectedItem;
		private int firstVisibleIndex;

		/// <summary>Raised when another item (or none) is selected.</summary>
		public event EventHandler SelectedItemChanged;

		/// <summary>Raised when the items have turned round the path.</summary>
		public event EventHandler Scrolled;

		/// <summary>Creates a carousel.</summary>
		public UltraCarousel()
		{
			try
			{
				// Only a missing licence file is caught here; any other validation failure
				// propagates out of the constructor.
				this.license = LicenseManager.Validate( typeof( UltraCarousel ), this ) as UltraLicense;
			}
			catch ( FileNotFoundException )
			{
				// No saved licence key at run time; the license stays null.
			}

			// Selectable lets the control take focus, so the scrolling keys reach it. The paint
			// styles give double-buffered, owner-drawn painting that is redrawn on resize.
			this.SetStyle( ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = SystemColors.Window;
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The control's main element, which places the items and scroll buttons.</summary>
		public ControlUIElementBase UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new CarouselUIElement( this );
				return this.controlElement;
			}
		}

		#region Properties

		/// <summary>The items.</summary>
		public CarouselItemsCollection Items
		{
			get
			{
				if ( null == this.items )
					this.items = new CarouselItemsCollection( this );
				return this.items;
			}
		}

		/// <summary>The path the items sit on.</summary>
		public CarouselPath Path
		{
			get
			{
				if ( null == this.path )
					this.path = new CarouselPath( this );
				return this.path;
			}
		}

		/// <summary>The size of an item at scale 1.</summary>
		public Size ItemSize
		{
			get { return this.itemSize; }
			set
			{
				this.itemSize = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>Which scroll buttons show.</summary>
		[DefaultValue( CarouselScrollButtonTypes.NextAndPrevious )]
		public CarouselScrollButtonTypes ScrollButtons
		{
			get { return this.scrollButtons; }
			set
			{
				this.scrollButtons = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>Where the scroll buttons are placed.</summary>
		[DefaultValue( ContentAlignment.BottomRight )]
		public ContentAlignment ScrollButtonsAlignment
		{
			get { return this.scrollButtonsAlignment; }
			set
			{
				this.scrollButtonsAlignment = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The direction of the scroll buttons' arrows and of the arrow keys that scroll.</summary>
		[DefaultValue( Orientation.Horizontal )]
		public Orientation ScrollingOrientation
		{
			get { return this.scrollingOrientation; }
			set
			{
				this.scrollingOrientation = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>How a click selects items.</summary>
		[DefaultValue( SelectionType.Default )]
		public SelectionType SelectionType
		{
			get { return this.selectionType; }
			set { this.selectionType = value; }
		}

		/// <summary>The selected item, else null.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CarouselItem SelectedItem
		{
			// An item that now belongs to another carousel, or to none, reads as no selection,
			// although the field still holds it.
			get { return null != this.selectedItem && this.selectedItem.Carousel == this ? this.selectedItem : null; }
			set
			{
				// Setting the current selection again raises no event. The comparison is made
				// against the getter, so a stale item equals null.
				if ( value == this.SelectedItem )
					return;
				this.selectedItem = value;
				this.Invalidate();

				EventHandler handler = this.SelectedItemChanged;
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}
		}

		/// <summary>The index of the item on the path's first slot.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int FirstVisibleIndex
		{
			// The stored index can exceed a count that has since shrunk, so it is wrapped on read.
			// For example, 5 with 3 items reads as 2. With no items it reads as 0.
			get { return this.Items.Count > 0 ? this.firstVisibleIndex % this.Items.Count : 0; }
			set
			{
				int count = this.Items.Count;
				// The double modulo wraps negative values too. For example, -1 with 5 items gives
				// ((-1 % 5) + 5) % 5 = 4. With no items the index is 0.
				int index = count > 0 ? ( ( value % count ) + count ) % count : 0;
				if ( index == this.firstVisibleIndex )
					return;
				this.firstVisibleIndex = index;
				// The layout is updated before Scrolled is raised, so handlers see the new
				// position.
				this.OnLayoutChanged();

				EventHandler handler = this.Scrolled;
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}
		}

		/// <summary>How many items show: the path's slots, or all items when there are fewer.</summary>
		public int VisibleItemCount
		{
			// This is 0 when there are no items.
			get { return Math.Min( this.Path.ItemSlots, this.Items.Count ); }
		}

		#endregion Properties

		#region Scrolling and selection

		/// <summary>Turns the items round the path by the number of places (negative: backwards).</summary>
		public void Scroll( int places )
		{
			// The setter wraps the sum. For example, with 5 items, first 4 and places 2, the
			// result is 6 % 5 = 1.
			this.FirstVisibleIndex = this.FirstVisibleIndex + places;
		}

		internal void PerformScroll( ScrollButton button )
		{
			// A page is at least one place, so page scrolling still moves when nothing is visible.
			int page = Math.Max( 1, this.VisibleItemCount );
			switch ( button )
			{
				case ScrollButton.First: this.FirstVisibleIndex = 0; break;
				case ScrollButton.PreviousPage: this.Scroll( -page ); break;
				case ScrollButton.Previous: this.Scroll( -1 ); break;
				case ScrollButton.Next: this.Scroll( 1 ); break;
				case ScrollButton.NextPage: this.Scroll( page ); break;
				// This puts the last item on the last slot. With 10 items and 4 visible it gives
				// 6. With no items, -1 wraps to 0.
				case ScrollButton.Last: this.FirstVisibleIndex = this.Items.Count - page; break;
			}
		}

		/// <summary>A click on an item: selects it, or none for a click on the selected item with SingleOrNone.</summary>
		internal void OnItemClick( CarouselItem item )
		{
			// A click on the selected item changes nothing unless the selection type is
			// SingleOrNone.
			if ( item == this.SelectedItem )
			{
				if ( this.selectionType == SelectionType.SingleOrNone )
					this.SelectedItem = null;
			}
			else
				this.SelectedItem = item;
		}

		internal void OnLayoutChanged()
		{
			// Dirtying the children makes PositionChildElements run again on the next paint.
			this.UIElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			// BeginInit does nothing, so property setters still lay out during initialization;
			// EndInit lays out once more at the end.
			this.OnLayoutChanged();
		}

		/// <summary>The mouse goes down: the carousel takes the focus.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Taking focus on a click lets the scrolling keys reach OnKeyDown afterwards.
			if ( this.CanFocus && !this.Focused )
				this.Focus();
			base.OnMouseDown( e );
		}

		/// <summary>
		/// The arrow keys of the scrolling orientation scroll by an item, Page Up and Page Down by
		/// the visible items, Home and End to the first and last items.
		/// </summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The base runs first, so a KeyDown handler that sets Handled stops the scrolling.
			// Keys pressed with modifiers never scroll.
			base.OnKeyDown( e );
			if ( e.Handled || e.Modifiers != Keys.None )
				return;

			bool horizontal = this.scrollingOrientation == Orientation.Horizontal;
			switch ( e.KeyCode )
			{
				// An arrow across the scrolling orientation returns without setting Handled.
				case Keys.Left: if ( horizontal ) this.PerformScroll( ScrollButton.Previous ); else return; break;
				case Keys.Right: if ( horizontal ) this.PerformScroll( ScrollButton.Next ); else return; break;
				case Keys.Up: if ( !horizontal ) this.PerformScroll( ScrollButton.Previous ); else return; break;
				case Keys.Down: if ( !horizontal ) this.PerformScroll( ScrollButton.Next ); else return; break;
				case Keys.PageUp: this.PerformScroll( ScrollButton.PreviousPage ); break;
				case Keys.PageDown: this.PerformScroll( ScrollButton.NextPage ); break;
				case Keys.Home: this.PerformScroll( ScrollButton.First ); break;
				case Keys.End: this.PerformScroll( ScrollButton.Last ); break;
				default: return;
			}
			e.Handled = true;
		}

		/// <summary>The arrow keys reach <see cref="OnKeyDown"/>.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			// keyData includes the modifiers, so only plain arrows are claimed here. Arrows with
			// modifiers go to the base.
			switch ( keyData )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		#endregion Scrolling and selection

		#region Elements

		internal enum ScrollButton { First, PreviousPage, Previous, Next, NextPage, Last }

		/// <summary>The carousel's element: the items on their slots, back to front, and the scroll buttons.</summary>
		private class CarouselUIElement : ControlUIElementBase
		{
			internal CarouselUIElement( UltraCarousel carousel ) : base( carousel, carousel ) { }

			protected override void PositionChildElements()
			{
				UltraCarousel carousel = (UltraCarousel)this.Control;
				// All children are rebuilt on each layout.
				this.ChildElements.Clear();

				Rectangle client = this.RectInsideBorders;
				Size size = carousel.ItemSize;
				// The path area is inset by half an item on each side, so an item centred on the
				// path stays inside the client area. For example, a 300x200 client with 64x64
				// items gives an area at (32,32) of 236x136.
				RectangleF area = new RectangleF( client.Left + size.Width / 2f, client.Top + size.Height / 2f,
					Math.Max( 0, client.Width - size.Width ), Math.Max( 0, client.Height - size.Height ) );

				int visible = carousel.VisibleItemCount;
				if ( visible > 0 )
				{
					bool closed;
					PointF[] polyline = carousel.Path.GetPolyline( area, out closed );
					List<CarouselItemUIElement> placed = new List<CarouselItemUIElement>();
					for ( int slot = 0; slot < visible; slot++ )
					{
						// On a closed path the slots sit half a step from the seam so the first
						// and last do not meet. For example, 4 slots give 0.125, 0.375, 0.625 and
						// 0.875. On an open path the slots reach both ends: 3 slots give 0, 0.5
						// and 1, and a single item sits at 0.5.
						float offset = closed ? ( slot + 0.5f ) / visible : visible > 1 ? (float)slot / ( visible - 1 ) : 0.5f;
						PointF at = CarouselPath.PointAt( polyline, closed, offset );
						float scale = carousel.Path.ScalingStops.GetValue( offset );
						// The opacity is clamped to 0..1 because it becomes an alpha of 255 *
						// opacity and an image color matrix value.
						float opacity = Math.Max( 0f, Math.Min( 1f, carousel.Path.OpacityStops.GetValue( offset ) ) );
						int width = (int)Math.Round( size.Width * scale ), height = (int)Math.Round( size.Height * scale );
						// The index wraps round to the first items. Count is above 0 here because
						// visible is above 0.
						CarouselItem item = carousel.Items[ ( carousel.FirstVisibleIndex + slot ) % carousel.Items.Count ];
						Rectangle rect = new Rectangle( (int)Math.Round( at.X - width / 2f ), (int)Math.Round( at.Y - height / 2f ), width, height );
						placed.Add( new CarouselItemUIElement( this, item, rect, scale, opacity ) );
					}

					// The smaller (further) items first, so the nearer ones are drawn over them and hit first.
					placed.Sort( delegate( CarouselItemUIElement a, CarouselItemUIElement b ) { return a.Scale.CompareTo( b.Scale ); } );
					foreach ( CarouselItemUIElement element in placed )
						this.ChildElements.Add( element );
				}

				// The scroll buttons, in a row (a column when scrolling vertically) at the alignment.
				List<ScrollButton> buttons = new List<ScrollButton>();
				CarouselScrollButtonTypes types = carousel.ScrollButtons;
				// The strip runs First, PreviousPage, Previous, Next, NextPage, Last in adding
				// order, one button per set flag.
				if ( 0 != ( types & CarouselScrollButtonTypes.FirstLast ) ) buttons.Add( ScrollButton.First );
				if ( 0 != ( types & CarouselScrollButtonTypes.NextPreviousPage ) ) buttons.Add( ScrollButton.PreviousPage );
				if ( 0 != ( types & CarouselScrollButtonTypes.NextPreviousItem ) ) buttons.Add( ScrollButton.Previous );
				if ( 0 != ( types & CarouselScrollButtonTypes.NextPreviousItem ) ) buttons.Add( ScrollButton.Next );
				if ( 0 != ( types & CarouselScrollButtonTypes.NextPreviousPage ) ) buttons.Add( ScrollButton.NextPage );
				if ( 0 != ( types & CarouselScrollButtonTypes.FirstLast ) ) buttons.Add( ScrollButton.Last );
				// With no buttons the layout ends after the items.
				if ( 0 == buttons.Count )
					return;

				bool horizontal = carousel.ScrollingOrientation == Orientation.Horizontal;
				Size strip = horizontal ? new Size( buttons.Count * ButtonExtent, ButtonExtent ) : new Size( ButtonExtent, buttons.Count * ButtonExtent );
				// The strip keeps a 4-pixel margin from the client edge.
				Rectangle inner = Rectangle.Inflate( client, -4, -4 );
				ContentAlignment align = carousel.ScrollButtonsAlignment;
				// For example, with inner.Right at 296 and two buttons (strip 40 wide), a right
				// alignment gives x = 256.
				int x = 0 != ( align & ( ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft ) ) ? inner.Left
					: 0 != ( align & ( ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight ) ) ? inner.Right - strip.Width
					: inner.Left + ( inner.Width - strip.Width ) / 2;
				int y = 0 != ( align & ( ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight ) ) ? inner.Top
					: 0 != ( align & ( ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight ) ) ? inner.Bottom - strip.Height
					: inner.Top + ( inner.Height - strip.Height ) / 2;

				foreach ( ScrollButton button in buttons )
				{
					this.ChildElements.Add( new CarouselScrollButtonUIElement( this, button, new Rectangle( x, y, ButtonExtent, ButtonExtent ) ) );
					if ( horizontal )
						x += ButtonExtent;
					else
						y += ButtonExtent;
				}
			}
		}

		/// <summary>An item on its slot: its image (or a box) faded by the slot's opacity, and its text; a click selects it.</summary>
		private class CarouselItemUIElement : UIElement
		{
			private CarouselItem item;
			private float scale;
			private float opacity;
			private bool leftButtonDown;

			internal CarouselItemUIElement( UIElement parent, CarouselItem item, Rectangle rect, float scale, float opacity ) : base( parent )
			{
				this.item = item;
				this.scale = scale;
				this.opacity = opacity;
				this.Rect = rect;
			}

			internal float Scale
			{
				get { return this.scale; }
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.item ) )
					return this.item;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void DrawBackColor( ref UIElementDrawParams drawParams )
			{
				Color back = this.item.IsSelected ? SystemColors.Highlight : SystemColors.ControlDark;
				// The alpha follows the slot's opacity. For example, opacity 0.5 gives an alpha of
				// 127.
				using ( SolidBrush brush = new SolidBrush( Color.FromArgb( (int)( 255 * this.opacity ), back ) ) )
					drawParams.Graphics.FillRectangle( brush, this.Rect );
			}

			protected override void DrawImage( ref UIElementDrawParams drawParams )
			{
				Image image = this.item.Image;
				if ( null == image )
					return;

				Rectangle rect = Rectangle.Inflate( this.Rect, -2, -2 );
				using ( ImageAttributes attributes = new ImageAttributes() )
				{
					ColorMatrix matrix = new ColorMatrix();
					// Matrix33 scales the image's alpha channel, so the image fades like the box
					// behind it.
					matrix.Matrix33 = this.opacity;
					attributes.SetColorMatrix( matrix );
					drawParams.Graphics.DrawImage( image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes );
				}
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				Color color = this.item.IsSelected ? SystemColors.HotTrack : SystemColors.ControlDarkDark;
				// The selected item gets a 2-pixel border.
				using ( Pen pen = new Pen( Color.FromArgb( (int)( 255 * this.opacity ), color ), this.item.IsSelected ? 2 : 1 ) )
					drawParams.Graphics.DrawRectangle( pen, this.Rect.X, this.Rect.Y, this.Rect.Width - 1, this.Rect.Height - 1 );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				// The text is drawn only for items without an image.
				if ( null != this.item.Image )
					return;

				drawParams.AppearanceData.ForeColor = Color.FromArgb( (int)( 255 * this.opacity ), this.item.IsSelected ? SystemColors.HighlightText : SystemColors.ControlLightLight );
				UltraLabel.DrawText( ref drawParams, this.item.Text, Rectangle.Inflate( this.Rect, -2, -2 ), HAlign.Center, VAlign.Middle, true, HotkeyPrefix.None );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				// Only the left button starts a click. Capturing the mouse sends the release here
				// even when it happens outside the item.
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

				// It counts as a click only when released over the item, and only while the item
				// still belongs to a carousel.
				if ( this.Rect.Contains( e.Location ) && null != this.item.Carousel )
					this.item.Carousel.OnItemClick( this.item );
				return true;
			}
		}

		/// <summary>A scroll button: an arrow (doubled for a page, with a bar for first and last); a click scrolls.</summary>
		private class CarouselScrollButtonUIElement : ButtonUIElementBase
		{
			private ScrollButton button;

			internal CarouselScrollButtonUIElement( UIElement parent, ScrollButton button, Rectangle rect ) : base( parent )
			{
				this.button = button;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( type == typeof( ScrollButton ) )
					return this.button;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				// Only the requested colors are set, and their flags are cleared so the base
				// leaves them alone.
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraCarousel carousel = (UltraCarousel)this.Control;
				bool horizontal = carousel.ScrollingOrientation == Orientation.Horizontal;
				bool forward = this.button == ScrollButton.Next || this.button == ScrollButton.NextPage || this.button == ScrollButton.Last;
				int arrows = this.button == ScrollButton.PreviousPage || this.button == ScrollButton.NextPage ? 2 : 1;
				bool bar = this.button == ScrollButton.First || this.button == ScrollButton.Last;

				Rectangle rect = this.RectInsideButtonBorders;
				Point center = new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
				int half = 3;
				using ( SolidBrush brush = new SolidBrush( drawParams.AppearanceData.ForeColor ) )
				{
					for ( int i = 0; i < arrows; i++ )
					{
						// The two page arrows are shifted by half (3 pixels) either side of the
						// centre.
						int shift = arrows == 2 ? ( i == 0 ? -half : half ) : 0;
						int dir = forward ? 1 : -1;
						// Each triangle is 2 * half long and 4 * half wide (6 by 12 pixels),
						// pointing forward or back.
						Point[] triangle = horizontal
							? new Point[] { new Point( center.X + shift - dir * half, center.Y - 2 * half ), new Point( center.X + shift + dir * half, center.Y ), new Point( center.X + shift - dir * half, center.Y + 2 * half ) }
							: new Point[] { new Point( center.X - 2 * half, center.Y + shift - dir * half ), new Point( center.X, center.Y + shift + dir * half ), new Point( center.X + 2 * half, center.Y + shift - dir * half ) };
						drawParams.Graphics.FillPolygon( brush, triangle );
					}
					if ( bar )
					{
						int dir = forward ? 1 : -1;
						// The 2-pixel bar sits at the arrow's tip: just past it when going
						// forward, and just before it when going back.
						if ( horizontal )
							drawParams.Graphics.FillRectangle( brush, center.X + dir * half + ( forward ? 0 : -2 ), center.Y - 2 * half, 2, 4 * half );
						else
							drawParams.Graphics.FillRectangle( brush, center.X - 2 * half, center.Y + dir * half + ( forward ? 0 : -2 ), 4 * half, 2 );
					}
				}
			}

			protected override bool OnMouseUp( MouseEventArgs e )
			{
				// This is read before the base handles the release, so it sees the press state as
				// it was.
				bool click = this.leftButtonDown && this.Rect.Contains( e.Location );
				bool handled = base.OnMouseUp( e );
				if ( click )
					( (UltraCarousel)this.Control ).PerformScroll( this.button );
				return handled;
			}
		}

		#endregion Elements
	}
}
