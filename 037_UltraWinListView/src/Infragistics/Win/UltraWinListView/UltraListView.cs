using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A list of items: each item shows its image and text on a row of its own, top to bottom.
	/// A click on an item makes it the active and the only selected item.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraListView : UltraControlBase
	{
		private const int RowPadding = 4;

		private UltraListViewUIElement controlElement;
		private UltraListViewItemsCollection items;
		private UltraListViewItem activeItem;
		private AppearanceHolder appearanceHolder;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private ImageList imageList;
		private Size imageSize = new Size( 16, 16 );

		/// <summary>Occurs after the selected items changed.</summary>
		public event EventHandler ItemSelectionChanged;

		/// <summary>Creates an empty list view.</summary>
		public UltraListView()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.items = new UltraListViewItemsCollection( this );
		}

		/// <summary>The element that draws the list view.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The element that draws the list view.</summary>
		[Browsable( false )]
		public UltraListViewUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraListViewUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The items, in the order they are shown.</summary>
		[Browsable( false )]
		public UltraListViewItemsCollection Items { get { return this.items; } }

		/// <summary>The appearance of the list view (its back colour shows behind the items).</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder().Appearance; }
			set { this.GetAppearanceHolder().Appearance = value; this.DirtyChildElements(); }
		}

		/// <summary>True when the list view has an appearance.</summary>
		[Browsable( false )]
		public bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		private AppearanceHolder GetAppearanceHolder()
		{
			if ( null == this.appearanceHolder )
			{
				this.appearanceHolder = new AppearanceHolder();
				this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.DirtyChildElements(); };
			}
			return this.appearanceHolder;
		}

		/// <summary>The border of the list view.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.DirtyChildElements(); }
		}

		/// <summary>The image list item images given as indexes or keys come from.</summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; this.DirtyChildElements(); }
		}

		/// <summary>The size the item images are shown at.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.DirtyChildElements(); }
		}

		/// <summary>The height of a row: the font's or the image size's, with some padding.</summary>
		[Browsable( false )]
		public int ItemHeight
		{
			get { return Math.Max( this.Font.Height, this.imageSize.Height ) + RowPadding; }
		}

		/// <summary>The item that has the focus; null when there is none.</summary>
		[Browsable( false )]
		public UltraListViewItem ActiveItem
		{
			get { return this.activeItem; }
			set
			{
				if ( null != value && value.Control != this )
					throw new ArgumentException( "The item does not belong to this list view.", "value" );

				this.activeItem = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Selects the item alone (or, with clearOthers false, adds it to the selection) and makes it
		/// the active item.
		/// </summary>
		internal void SelectItem( UltraListViewItem item, bool clearOthers )
		{
			if ( clearOthers )
			{
				foreach ( UltraListViewItem other in this.items )
					if ( other != item )
						other.InternalSetSelected( false );
			}

			item.InternalSetSelected( true );
			this.activeItem = item;
			this.DirtyChildElements();

			if ( null != this.ItemSelectionChanged )
				this.ItemSelectionChanged( this, EventArgs.Empty );
		}

		/// <summary>Items were added or removed: the rows are laid out again.</summary>
		internal void OnItemsChanged()
		{
			if ( null != this.activeItem && this.activeItem.Control != this )
				this.activeItem = null;
			this.DirtyChildElements();
		}

		internal void DirtyChildElements()
		{
			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>The rows are measured with the new font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.DirtyChildElements();
		}
	}
}
