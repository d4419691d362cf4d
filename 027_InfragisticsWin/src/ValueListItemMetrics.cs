using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The sizes of a value list's rows in its drop-down: each row is the item's text (and check box) in the list's item height.</summary>
	internal class ValueListItemMetrics
	{
		internal const int TextPadding = 2;

		private ValueList valueList;
		private int cachedItemHeight = -1;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;

		internal ValueListItemMetrics( ValueList valueList )
		{
			this.valueList = valueList;
		}

		/// <summary>Whether the owner's display style differs from the one the sizes were taken for (and notes the new one).</summary>
		internal bool HasDisplayStyleChanged( EmbeddableElementDisplayStyle displayStyle )
		{
			if ( this.displayStyle == displayStyle )
				return false;
			this.displayStyle = displayStyle;
			return true;
		}

		/// <summary>Forgets the item height taken.</summary>
		internal void ResetCachedItemHeightInfo()
		{
			this.cachedItemHeight = -1;
		}

		/// <summary>The item height taken before (heightChanged false when none was).</summary>
		internal void GetItemHeightInfo( out bool heightChanged, out int oldHeight )
		{
			heightChanged = this.cachedItemHeight > 0;
			oldHeight = this.cachedItemHeight;
		}

		internal Size GetItemSize( ValueListItem item )
		{
			return this.GetItemSize( item, -1, true, null );
		}

		/// <summary>The size of the item's row: its text's width with padding (and check box), the list's item height.</summary>
		internal Size GetItemSize( ValueListItem item, int index, bool includeCheckBox, Graphics graphics )
		{
			ValueListDropDown dropDown = this.valueList.DropDown;
			if ( this.cachedItemHeight <= 0 )
				this.cachedItemHeight = dropDown.GetItemHeight();

			int width = 0;
			if ( null != item )
			{
				Graphics g = null != graphics ? graphics : DrawUtility.GetCachedGraphics( dropDown );
				try
				{
					width = Size.Ceiling( DrawUtility.MeasureString( g, item.DisplayString, dropDown.Font, DrawUtility.GetGdiDrawStringFlags( this.valueList.Owner ) ) ).Width;
				}
				finally
				{
					if ( null == graphics )
						DrawUtility.ReleaseCachedGraphics( g );
				}
			}
			width += 2 * TextPadding;

			ValueListDropDown.CheckBoxInfo checkInfo = this.valueList.CheckBoxInfo;
			if ( includeCheckBox && null != checkInfo )
				width += checkInfo.Size.Width + checkInfo.Padding.Left + checkInfo.Padding.Right;

			return new Size( width, this.cachedItemHeight );
		}

		/// <summary>The room inside the drop-down's borders that rows are laid out in.</summary>
		internal static Size GetItemAreaSize( ValueListDropDown dropDown )
		{
			return dropDown.UIElement.RectInsideBorders.Size;
		}

		/// <summary>The height of the line between the most recently used items and the rest (0 without such items).</summary>
		internal static int GetMruDividerHeight( ValueListDropDown dropDown )
		{
			return dropDown.HasMRUItems ? 3 : 0;
		}

		/// <summary>The drop-down's borders: one pixel each side.</summary>
		internal static Size GetBorderSize( ValueListDropDown dropDown )
		{
			return new Size( 2, 2 );
		}
	}
}
