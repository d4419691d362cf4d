using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>A customizer told of each tool added while customizing.</summary>
	internal interface IToolAddedNotification
	{
		void OnNewToolAdded( IToolBaseDesignerInfo tool );
	}

	/// <summary>The place holder a customizer shows where a new tool can be added.</summary>
	internal interface INewToolPlaceHolderToolDesignerInfo
	{
	}

	/// <summary>
	/// The in-place customizer's menus and navigation: its tool context menus, the popup menus it
	/// shows, and the Escape and arrow keys while customizing.
	/// </summary>
	internal interface IToolbarCustomizerUIProvider
	{
		void CloseToolContextMenus();
		bool IsPointOverPopupMenu( Point screenPt );
		void ProcessEscapeKey( bool customizing, bool fromMenu );
		bool ProcessNavigationKey( Keys keyCode, bool customizing, bool fromMenu );
	}

	/// <summary>A gallery item as the designer shows it: the item it stands for.</summary>
	internal class GalleryToolItem
	{
		private readonly Infragistics.Win.UltraWinToolbars.GalleryToolItem item;

		internal GalleryToolItem( Infragistics.Win.UltraWinToolbars.GalleryToolItem item )
		{
			this.item = item;
		}

		internal Infragistics.Win.UltraWinToolbars.GalleryToolItem Item
		{
			get { return this.item; }
		}
	}

	/// <summary>A gallery group as the designer shows it: the group it stands for.</summary>
	internal class GalleryToolItemGroup
	{
		private readonly Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group;

		internal GalleryToolItemGroup( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup group )
		{
			this.group = group;
		}

		internal Infragistics.Win.UltraWinToolbars.GalleryToolItemGroup Group
		{
			get { return this.group; }
		}
	}

	/// <summary>A gallery filter as the designer shows it: the filter it stands for.</summary>
	internal class GalleryToolItemGroupFilter
	{
		private readonly Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilter filter;

		internal GalleryToolItemGroupFilter( Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilter filter )
		{
			this.filter = filter;
		}

		internal Infragistics.Win.UltraWinToolbars.GalleryToolItemGroupFilter Filter
		{
			get { return this.filter; }
		}
	}
}
