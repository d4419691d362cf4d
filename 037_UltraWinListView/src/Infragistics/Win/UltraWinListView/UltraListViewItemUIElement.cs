using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The row of an item: its image, then its text.</summary>
	public class UltraListViewItemUIElement : UIElement
	{
		private UltraListViewItem item;

		/// <summary>Creates the element of an item.</summary>
		public UltraListViewItemUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraListViewItem item )
		{
			this.item = item;
			this.DirtyChildElements( false );
		}

		/// <summary>The item.</summary>
		public UltraListViewItem Item { get { return this.item; } }

		/// <summary>The item, which a click on its row selects.</summary>
		public override ISelectableItem SelectableItem { get { return this.item; } }

		/// <summary>The item is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.item ) )
				return this.item;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The active item shows a focus rectangle while the list view has the focus.</summary>
		protected override bool DrawsFocusRect { get { return this.item.IsActive; } }

		/// <summary>The highlight colours when the item is selected, then the item's appearance.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.item.IsSelected )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( this.item.HasAppearance )
				this.item.Appearance.MergeData( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The image of the item's appearance at the list view's image size, then the text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			UltraListView listView = this.item.Control;
			Rectangle rect = this.RectInsideBorders;
			int left = rect.Left + 2;

			Image image = null;
			if ( this.item.HasAppearance )
			{
				AppearanceData data = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;
				this.item.Appearance.MergeData( ref data, ref flags );
				image = data.GetImage( listView.ImageList );
			}

			if ( null != image )
			{
				Size size = listView.ImageSize;
				UltraListViewImageUIElement imageElement = (UltraListViewImageUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewImageUIElement ), true );
				if ( null == imageElement )
					imageElement = new UltraListViewImageUIElement( this, image, size != image.Size );
				else
					imageElement.Initialize( image, size != image.Size );
				imageElement.Rect = new Rectangle( left, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				this.ChildElements.Add( imageElement );
				left += size.Width + 2;
			}

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			text.Text = this.item.Text;
			text.TextHAlign = HAlign.Left;
			text.TextVAlign = VAlign.Middle;
			text.Rect = new Rectangle( left, rect.Top, Math.Max( 0, rect.Right - left ), rect.Height );
			this.ChildElements.Add( text );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>The mouse entered or left a part of the row: the row is painted again.</summary>
		internal void OnMouseEnterOrLeave()
		{
			this.Invalidate();
		}
	}
}
