using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>The widths of the four sides of a border or padding.</summary>
	public struct Margins
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public Margins( int left, int top, int right, int bottom )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		/// <summary>Left plus right.</summary>
		public int Width { get { return this.Left + this.Right; } }

		/// <summary>Top plus bottom.</summary>
		public int Height { get { return this.Top + this.Bottom; } }
	}

	/// <summary>
	/// The sizes the navigation bar lays out its locations and drop-down list with, measured from
	/// its font.
	/// </summary>
	public class NavigationBarMetrics
	{
		internal static readonly Size LocationsDropDownListPadding = new Size( 1, 1 );
		internal static readonly Margins LocationsDropDownListHorizontalSeparatorPadding = new Margins( 0, 1, 0, 1 );
		internal static readonly Margins LocationListItemTextPadding = new Margins( 2, 2, 4, 2 );
		internal static readonly Margins LocationListItemImagePadding = new Margins( 2, 0, 2, 0 );
		internal static readonly Margins LocationListItemBorders = new Margins( 2, 2, 2, 2 );
		internal static readonly Margins LocationButtonBordersHotTracked = new Margins( 2, 2, 2, 2 );
		internal static readonly Margins LocationButtonBordersPressed = new Margins( 3, 3, 2, 2 );
		internal static readonly Margins ActionButtonBorders = new Margins( 2, 2, 2, 2 );
		internal static readonly Margins ActionButtonBordersPressed = new Margins( 3, 3, 2, 2 );
		internal const int LocationDropDownButtonWidth = 15;
		internal const int MaximumDropDownItemsDefault = 20;

		private UltraNavigationBar navigationBar;
		private List<UltraNavigationBarLocation> nonVisibleSelectedLocations = new List<UltraNavigationBarLocation>();

		internal NavigationBarMetrics( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>The height of a line of the bar's text.</summary>
		internal int LocationListItemTextHeight
		{
			get { return this.navigationBar.Font.Height; }
		}

		/// <summary>The height of a drop-down list item: the text, its padding and the item's borders.</summary>
		internal int LocationListItemHeight
		{
			get
			{
				int textHeight = this.LocationListItemTextHeight + NavigationBarMetrics.LocationListItemTextPadding.Height;
				int imageHeight = this.navigationBar.ImageSizeResolved.Height + NavigationBarMetrics.LocationListItemImagePadding.Height;
				return Math.Max( textHeight, imageHeight ) + NavigationBarMetrics.LocationListItemBorders.Height;
			}
		}

		/// <summary>Where the drop-down list's vertical separator (right of the images) starts.</summary>
		internal int LocationsListItemContainerVerticalSeparatorOffset
		{
			get
			{
				return NavigationBarMetrics.LocationListItemBorders.Left + this.navigationBar.ImageSizeResolved.Width
					+ NavigationBarMetrics.LocationListItemImagePadding.Width;
			}
		}

		/// <summary>
		/// The selected locations whose buttons did not fit in the bar; the root's drop-down list
		/// shows them first.
		/// </summary>
		internal List<UltraNavigationBarLocation> NonVisibleSelectedLocations
		{
			get { return this.nonVisibleSelectedLocations; }
		}

		/// <summary>The width of a location's text on the bar's font.</summary>
		internal int GetTextWidth( string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return 0;

			return TextRenderer.MeasureText( text, this.navigationBar.Font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine ).Width;
		}

		/// <summary>The width of the location's text button in the bar.</summary>
		internal int GetLocationTextButtonWidth( UltraNavigationBarLocation location )
		{
			return this.GetTextWidth( location.DisplayTextResolved ) + NavigationBarMetrics.LocationButtonBordersPressed.Width + 4;
		}

		/// <summary>
		/// The size of a location's drop-down list: as wide as its widest item (and the scroll bar
		/// when the items do not fit), as high as its visible items up to the location's maximum.
		/// </summary>
		internal Size GetLocationsDropDownListSize( UltraNavigationBarLocation parentLocation )
		{
			List<UltraNavigationBarLocation> locations = parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList;
			int maxItems = parentLocation.MaximumDropDownItemsResolved;
			int itemCount = Math.Min( locations.Count, maxItems );

			int width = 0;
			foreach ( UltraNavigationBarLocation location in locations )
			{
				int contentWidth;
				width = Math.Max( width, location.GetListItemSize( out contentWidth ).Width );
			}

			if ( locations.Count > maxItems )
				width += SystemInformation.VerticalScrollBarWidth;

			Size padding = NavigationBarMetrics.LocationsDropDownListPadding;

			// The list element's solid border is one pixel on each side.
			width += 2 * padding.Width + 2;
			int height = itemCount * this.LocationListItemHeight + 2 * padding.Height + 2;

			return new Size( Math.Max( width, 100 ), height );
		}

		/// <summary>The borders of an action button, wider while it is pressed.</summary>
		internal Margins GetPreviousLocationsDropDownButtonBorders( bool pressed )
		{
			return pressed ? NavigationBarMetrics.ActionButtonBordersPressed : NavigationBarMetrics.ActionButtonBorders;
		}
	}
}
