using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>
	/// A bar of navigation items side by side, each shown as <see cref="NavBarItemSettings.DisplayStyle"/>
	/// says (image and text, image or text); a click on an item, or the Left and Right keys, select
	/// it (<see cref="SelectedItem"/>, <see cref="SelectedItemChanged"/>). The selected item is
	/// drawn in the highlight color with a bar under it.
	/// </summary>
	[ToolboxItem( true )]
	[DefaultEvent( "SelectedItemChanged" )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[Infragistics.Win.UltraLicense( "UltraOfficeNavBar" )]
	public class UltraOfficeNavBar : UltraControlBase, ISupportInitialize
	{
		private const int ItemPadding = 8;
		private const int ImageTextGap = 4;

		private UltraLicense license;
		private NavBarUIElement controlElement;
		private NavBarItemsCollection items;
		private NavBarItemSettings itemSettings;
		private NavBarItem selectedItem;

		/// <summary>Raised when another item is selected.</summary>
		public event EventHandler SelectedItemChanged;

		/// <summary>Creates an office navigation bar.</summary>
		public UltraOfficeNavBar()
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraOfficeNavBar ), this ) as UltraLicense;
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

		/// <summary>The control's main element, which lays out the items.</summary>
		public ControlUIElementBase UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new NavBarUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The items, left to right.</summary>
		public NavBarItemsCollection Items
		{
			get
			{
				if ( null == this.items )
					this.items = new NavBarItemsCollection( this );
				return this.items;
			}
		}

		/// <summary>The settings of all items.</summary>
		public NavBarItemSettings ItemSettings
		{
			get
			{
				if ( null == this.itemSettings )
					this.itemSettings = new NavBarItemSettings( this );
				return this.itemSettings;
			}
		}

		/// <summary>The selected item, else null.</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public NavBarItem SelectedItem
		{
			get { return null != this.selectedItem && this.selectedItem.NavBar == this ? this.selectedItem : null; }
			set
			{
				if ( value == this.SelectedItem )
					return;
				this.selectedItem = value;
				this.Invalidate();

				EventHandler handler = this.SelectedItemChanged;
				if ( null != handler )
					handler( this, EventArgs.Empty );
			}
		}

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

		/// <summary>The width an item takes in the bar for the display style.</summary>
		internal int GetItemWidth( NavBarItem item, Graphics graphics )
		{
			ItemDisplayStyle style = this.ItemSettings.DisplayStyle;
			int width = 2 * ItemPadding;
			bool image = style != ItemDisplayStyle.Text && null != item.Image;
			bool text = style != ItemDisplayStyle.Image || null == item.Image;
			if ( image )
				width += item.Image.Width;
			if ( image && text )
				width += ImageTextGap;
			if ( text )
				width += TextRenderer.MeasureText( graphics, item.Text, this.Font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine ).Width;
			return width;
		}

		/// <summary>The mouse goes down: the bar takes the focus.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( this.CanFocus && !this.Focused )
				this.Focus();
			base.OnMouseDown( e );
		}

		/// <summary>Left and Right select the item before or after the selected one.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( e.Handled || e.Modifiers != Keys.None || 0 == this.Items.Count )
				return;

			int index = null != this.SelectedItem ? this.Items.IndexOf( this.SelectedItem ) : -1;
			if ( e.KeyCode == Keys.Left )
			{
				this.SelectedItem = this.Items[ Math.Max( 0, index - 1 ) ];
				e.Handled = true;
			}
			else if ( e.KeyCode == Keys.Right )
			{
				this.SelectedItem = this.Items[ Math.Min( this.Items.Count - 1, index + 1 ) ];
				e.Handled = true;
			}
		}

		/// <summary>The arrow keys reach <see cref="OnKeyDown"/>.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			if ( keyData == Keys.Left || keyData == Keys.Right )
				return true;
			return base.IsInputKey( keyData );
		}

		#region Elements

		/// <summary>The bar's element: the items left to right, each as wide as it shows.</summary>
		private class NavBarUIElement : ControlUIElementBase
		{
			internal NavBarUIElement( UltraOfficeNavBar bar ) : base( bar, bar ) { }

			protected override void PositionChildElements()
			{
				UltraOfficeNavBar bar = (UltraOfficeNavBar)this.Control;
				this.ChildElements.Clear();

				Rectangle area = this.RectInsideBorders;
				int x = area.Left;
				using ( Graphics g = bar.CreateGraphics() )
				{
					foreach ( NavBarItem item in bar.Items )
					{
						int width = bar.GetItemWidth( item, g );
						this.ChildElements.Add( new NavBarItemUIElement( this, item, new Rectangle( x, area.Top, width, area.Height ) ) );
						x += width;
					}
				}
			}
		}

		/// <summary>An item: its image and/or text; a click selects it.</summary>
		private class NavBarItemUIElement : UIElement
		{
			private NavBarItem item;
			private bool leftButtonDown;

			internal NavBarItemUIElement( UIElement parent, NavBarItem item, Rectangle rect ) : base( parent )
			{
				this.item = item;
				this.Rect = rect;
			}

			public override object GetContext( Type type, bool checkParentElementContexts )
			{
				if ( null != type && type.IsInstanceOfType( this.item ) )
					return this.item;
				return base.GetContext( type, checkParentElementContexts );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = this.item.IsSelected ? SystemColors.Highlight : this.IsMouseOver ? SystemColors.HotTrack : SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				base.InitAppearance( ref appearance, ref requestedProps );
			}

			// The bar's element paints the background.
			protected override void DrawBackColor( ref UIElementDrawParams drawParams ) { }

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraOfficeNavBar bar = (UltraOfficeNavBar)this.Control;
				ItemDisplayStyle style = bar.ItemSettings.DisplayStyle;
				Rectangle rect = this.Rect;
				rect.Inflate( -ItemPadding, 0 );

				Image image = this.item.Image;
				if ( style != ItemDisplayStyle.Text && null != image )
				{
					Rectangle imageRect = new Rectangle( rect.Left, rect.Top + ( rect.Height - image.Height ) / 2, image.Width, image.Height );
					drawParams.DrawImage( image, imageRect, false );
					rect = Rectangle.FromLTRB( imageRect.Right + ImageTextGap, rect.Top, rect.Right, rect.Bottom );
				}
				if ( style != ItemDisplayStyle.Image || null == image )
					UltraLabel.DrawText( ref drawParams, this.item.Text, rect, HAlign.Left, VAlign.Middle, false, HotkeyPrefix.None );

				if ( this.item.IsSelected )
				{
					using ( SolidBrush brush = new SolidBrush( SystemColors.Highlight ) )
						drawParams.Graphics.FillRectangle( brush, this.Rect.Left + 2, this.Rect.Bottom - 3, this.Rect.Width - 4, 3 );
				}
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

				if ( this.Rect.Contains( e.Location ) && null != this.item.NavBar )
					this.item.NavBar.SelectedItem = this.item;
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

		#endregion Elements
	}
}
