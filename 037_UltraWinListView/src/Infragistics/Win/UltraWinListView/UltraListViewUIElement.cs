using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The element of the list view: its back colour and border, and a row element for each item,
	/// top to bottom as far as the view goes.
	/// </summary>
	public class UltraListViewUIElement : ControlUIElementBase
	{
		/// <summary>Creates the element of the list view.</summary>
		public UltraListViewUIElement( UltraListView listView )
			: base( listView, listView )
		{
		}

		private UltraListView ListView { get { return (UltraListView)this.Control; } }

		/// <summary>The list view's border style.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle style = this.ListView.BorderStyle;
				return style == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : style;
			}
		}

		/// <summary>The list view's appearance, on the window colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraListView listView = this.ListView;
			if ( listView.HasAppearance )
				listView.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = listView.Enabled ? listView.ForeColor : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Lays out a row element for each item that fits.</summary>
		protected override void PositionChildElements()
		{
			UltraListView listView = this.ListView;
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle area = this.RectInsideBorders;
			int height = listView.ItemHeight;
			int y = area.Top;

			foreach ( UltraListViewItem item in listView.Items )
			{
				if ( y >= area.Bottom )
					break;

				UltraListViewItemUIElement element = (UltraListViewItemUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraListViewItemUIElement ), true )
					?? new UltraListViewItemUIElement( this );
				element.Initialize( item );
				element.Rect = new Rectangle( area.Left, y, area.Width, height );
				this.ChildElements.Add( element );
				y += height;
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>
		/// A left click selects the item of the element under the mouse: the first element, from
		/// there out, that stands for an item.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			for ( UIElement element = this.ElementFromPoint( e.Location ); null != element; element = element.Parent )
			{
				UltraListViewItem item = element.SelectableItem as UltraListViewItem;
				if ( null != item )
				{
					this.ListView.SelectItem( item, true );
					return true;
				}
			}
			return false;
		}
	}
}
