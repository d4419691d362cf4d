using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The element of an item: its editor area fills it, with the image and the text of the main
	/// column and, in the details view, the sub-items' cells.
	/// </summary>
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

		/// <summary>The item, which a click on its element selects.</summary>
		public override ISelectableItem SelectableItem { get { return this.item; } }

		/// <summary>The item is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.item ) )
				return this.item;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The item's appearance gives the background under its areas (they are transparent in the default state).</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags backgroundProps = requestedProps & UltraListViewItemAppearanceManager.BackgroundProperties;
			if ( null != this.item && this.item.HasAppearance )
				this.item.Appearance.MergeData( ref appearance, ref backgroundProps );
			requestedProps = requestedProps & ~UltraListViewItemAppearanceManager.BackgroundProperties | backgroundProps;
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The item's editor area, inside a pixel's margin.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			// The area is kept only while it shows the same item: its text area and editor
			// elements hold the item they were laid out for.
			UltraListViewItemEditorAreaUIElement area = (UltraListViewItemEditorAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewItemEditorAreaUIElement ), true );
			if ( null != area && area.Item != this.item )
			{
				area.Dispose();
				area = null;
			}
			if ( null == area )
				area = new UltraListViewItemEditorAreaUIElement( this );
			area.DirtyChildElements( true );
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( 0, -1 );
			area.Rect = rect;
			this.ChildElements.Add( area );
			Infragistics.Win.Notifications.NotificationBadgeUIElement.AddBadge( this, existing, this.item.NotificationBadgeText, rect, null != this.item.Control ? this.item.Control.Font : null );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>Places rect in container horizontally as the alignment says.</summary>
		internal static void AdjustRectHorizontal( Rectangle container, ref Rectangle rect, HAlign hAlign )
		{
			switch ( hAlign )
			{
				case HAlign.Center:
					rect.X = container.X + ( container.Width - rect.Width ) / 2;
					break;
				case HAlign.Right:
					rect.X = container.Right - rect.Width;
					break;
				default:
					rect.X = container.X;
					break;
			}
		}

		/// <summary>Places rect in container vertically as the alignment says.</summary>
		internal static void AdjustRectVertical( Rectangle container, ref Rectangle rect, VAlign vAlign )
		{
			switch ( vAlign )
			{
				case VAlign.Top:
					rect.Y = container.Y;
					break;
				case VAlign.Bottom:
					rect.Y = container.Bottom - rect.Height;
					break;
				default:
					rect.Y = container.Y + ( container.Height - rect.Height ) / 2;
					break;
			}
		}

		/// <summary>The mouse entered or left a part of the item: it is hot tracked while the mouse is over it.</summary>
		internal void OnMouseEnterOrLeave()
		{
			UltraListView listView = this.item.Control;
			if ( null != listView )
			{
				bool over = false;
				foreach ( UIElement child in this.ChildElements )
				{
					UltraListViewItemConstituentUIElementBase part = child as UltraListViewItemConstituentUIElementBase;
					if ( null != part && part.IsMouseOver )
						over = true;
				}
				if ( over )
					listView.HotTrackedItem = this.item;
				else if ( listView.HotTrackedItem == this.item )
					listView.HotTrackedItem = null;
			}
			this.Invalidate();
		}
	}
}
