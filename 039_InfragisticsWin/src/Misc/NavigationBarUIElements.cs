using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	#region NavigationBarUIElementBase

	/// <summary>The base of the navigation bar's elements that are no buttons.</summary>
	public abstract class NavigationBarUIElementBase : UIElement
	{
		protected NavigationBarUIElementBase( UIElement parentElement )
			: base( parentElement )
		{
		}

		/// <summary>The navigation bar the element belongs to.</summary>
		public abstract UltraNavigationBar NavigationBar { get; }

		internal abstract UltraNavigationBarApplicationStylingRole RoleId { get; }

		public override UIRole UIRole
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				// This is null when the bar is missing or its component role is not an
				// UltraNavigationBarRole. In that case the element gets no UI role.
				UltraNavigationBarRole role = null != navigationBar ? navigationBar.ComponentRole as UltraNavigationBarRole : null;
				return null != role ? role.FromRoleId( this.RoleId ) : null;
			}
		}
	}

	#endregion //NavigationBarUIElementBase

	#region UltraNavigationBarUIElement

	/// <summary>
	/// The main element of an <see cref="UltraNavigationBar"/>: a location element for each
	/// location from the root to the selected one, left to right, and the action buttons at the
	/// right end.
	/// </summary>
	public class UltraNavigationBarUIElement : ControlUIElementBase
	{
		public UltraNavigationBarUIElement( UltraNavigationBar navigationBar )
			: base( navigationBar, navigationBar )
		{
		}

		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// These defaults only fill properties still requested after the merge, so any
			// appearance resolved earlier wins.
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = SystemColors.Window;
			defaults.ForeColor = this.NavigationBar.ForeColor;
			defaults.BorderColor = SystemColors.ControlDark;
			AppearanceData.Merge( ref appearance, ref defaults, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			UltraNavigationBar navigationBar = this.NavigationBar;
			UIElementsCollection oldElements = this.ChildElements;
			// The previous children are kept in oldElements for reuse by type. The field is
			// cleared so the adds below build a new list.
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			NavigationBarMetrics metrics = navigationBar.Metrics;

			// The action buttons, square, from the right end.
			List<UltraNavigationBarActionButton> buttons = navigationBar.ActionButtons.VisibleButtons;
			int right = rect.Right;
			// Buttons are laid out last to first, so the last visible button is rightmost. Each is
			// a square the height of the bar. For example, with a 300-wide rect of height 22 and
			// two buttons, they sit at x 278 and 256, and right ends at 256.
			for ( int i = buttons.Count - 1; i >= 0; i-- )
			{
				ActionButtonUIElement buttonElement = UIElement.ExtractExistingElement( oldElements, typeof( ActionButtonUIElement ), true ) as ActionButtonUIElement;
				if ( null == buttonElement )
					buttonElement = new ActionButtonUIElement( this, buttons[i] );
				else
					buttonElement.Initialize( buttons[i] );

				buttonElement.Rect = new Rectangle( right - rect.Height, rect.Y, rect.Height, rect.Height );
				right -= rect.Height;
				this.ChildElements.Add( buttonElement );
			}

			// The path from the root to the selected location; locations that do not fit are
			// left out from the root side and listed first in the root's drop-down list.
			List<UltraNavigationBarLocation> path = new List<UltraNavigationBarLocation>();
			// Walking up from the selected location and inserting at 0 gives root-first order.
			// Invisible ancestors are skipped, but the walk continues through them.
			for ( UltraNavigationBarLocation location = navigationBar.SelectedLocation; null != location; location = location.Parent )
			{
				if ( location.VisibleResolved )
					path.Insert( 0, location );
			}

			List<int> widths = new List<int>();
			int total = 0;
			foreach ( UltraNavigationBarLocation location in path )
			{
				int width = metrics.GetLocationTextButtonWidth( location );
				// This width must match the one LocationUIElement gives its text and drop-down
				// buttons.
				if ( location.HasLocations )
					width += NavigationBarMetrics.LocationDropDownButtonWidth;
				widths.Add( width );
				total += width;
			}

			metrics.NonVisibleSelectedLocations.Clear();
			int available = right - rect.X;
			int first = 0;
			// Locations are dropped from the root side until the rest fits. The last (selected)
			// location is always kept, even when it is too wide. The root is never listed, and
			// Insert(0) puts deeper hidden locations first. For example, with root 60, A 80, B 90
			// and 150 available: both root and A are dropped, only A is listed, and first is 2.
			while ( total > available && first < path.Count - 1 )
			{
				if ( !path[first].IsRootLocation )
					metrics.NonVisibleSelectedLocations.Insert( 0, path[first] );
				total -= widths[first];
				first++;
			}

			int x = rect.X;
			for ( int i = first; i < path.Count; i++ )
			{
				LocationUIElement locationElement = UIElement.ExtractExistingElement( oldElements, typeof( LocationUIElement ), true ) as LocationUIElement;
				if ( null == locationElement )
					locationElement = new LocationUIElement( this, path[i] );
				else
					locationElement.Initialize( path[i] );

				// The last shown location is clipped to the space left. Its rect width becomes 0
				// when the action buttons leave no room.
				int width = Math.Min( widths[i], right - x );
				locationElement.Rect = new Rectangle( x, rect.Y, Math.Max( 0, width ), rect.Height );
				x += width;
				this.ChildElements.Add( locationElement );
			}
		}

		/// <summary>The bar's buttons in order, for accessible navigation.</summary>
		internal List<UIElement> AccessibleElements
		{
			get
			{
				List<UIElement> list = new List<UIElement>();
				// The layout is verified first so the list matches what is drawn. The order
				// follows ChildElements: the action buttons (rightmost first) come before the
				// locations' buttons.
				this.VerifyChildElements( false );
				foreach ( UIElement child in this.ChildElements )
				{
					if ( child is LocationUIElement )
					{
						foreach ( UIElement button in child.ChildElements )
						{
							if ( button.IsAccessibleElement )
								list.Add( button );
						}
					}
					else if ( child.IsAccessibleElement )
						list.Add( child );
				}
				return list;
			}
		}

		/// <summary>The location button under the point (client coordinates); null when none is.</summary>
		internal LocationButtonUIElementBase LocationButtonElementFromPoint( Point point )
		{
			// This walks up the parents, so a hit on an element inside a button still returns the
			// button.
			for ( UIElement element = this.ElementFromPoint( point ); null != element; element = element.Parent )
			{
				LocationButtonUIElementBase button = element as LocationButtonUIElementBase;
				if ( null != button )
					return button;
			}
			return null;
		}
	}

	#endregion //UltraNavigationBarUIElement

	#region LocationUIElement

	/// <summary>
	/// A location in the bar's path: its text button, and its drop-down button when it has
	/// sub-locations.
	/// </summary>
	public class LocationUIElement : NavigationBarUIElementBase
	{
		/// <summary>The location button under the mouse, in any bar.</summary>
		internal static LocationButtonUIElementBase hotTrackingButton;

		public LocationUIElement( UIElement parentElement, UltraNavigationBarLocation location )
			: base( parentElement )
		{
			this.Initialize( location );
		}

		public void Initialize( UltraNavigationBarLocation location )
		{
			this.PrimaryContext = location;
		}

		public UltraNavigationBarLocation Location
		{
			get { return this.PrimaryContext as UltraNavigationBarLocation; }
		}

		public override UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton; }
		}

		/// <summary>Which of the location's buttons is hot tracked.</summary>
		internal LocationUIState HotTrackingState
		{
			get
			{
				LocationButtonUIElementBase button = LocationElementHotTrackingButton;
				// The hot-tracked button is static and shared by all bars. It counts only when it
				// is one of this location's own buttons.
				if ( null == button || button.Parent != this )
					return LocationUIState.Normal;

				return button.ButtonKind == LocationButtonKind.Text ? LocationUIState.TextButtonHotTracked : LocationUIState.DropDownButtonHotTracked;
			}
		}

		private static LocationButtonUIElementBase LocationElementHotTrackingButton
		{
			get { return LocationUIElement.hotTrackingButton; }
		}

		/// <summary>Pressed while one of the location's buttons is held down.</summary>
		internal LocationUIState PressedState
		{
			get
			{
				// The field is read directly, so a location that has not been laid out yet reports
				// Normal.
				if ( null != this.childElementsCollection )
				{
					foreach ( UIElement child in this.childElementsCollection )
					{
						ButtonUIElementBase button = child as ButtonUIElementBase;
						// Both bits are required. A button held down while the mouse is off it
						// does not count as pressed.
						if ( null != button && ( button.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
							return LocationUIState.Pressed;
					}
				}
				return LocationUIState.Normal;
			}
		}

		/// <summary>The screen point the location's drop-down list opens at: below its drop-down button.</summary>
		internal Point DropDownLocation
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				UIElement dropDownButton = this.GetDescendant( typeof( LocationDropDownButtonUIElement ) );
				// Without a drop-down button, the location's own left edge is used. The vertical
				// position is always the location's bottom, converted to screen coordinates.
				Rectangle rect = null != dropDownButton ? dropDownButton.Rect : this.Rect;
				return navigationBar.PointToScreen( new Point( rect.X, this.Rect.Bottom ) );
			}
		}

		/// <summary>Forgets the hot-tracked location button.</summary>
		internal static void ClearHighlightedLocation()
		{
			LocationButtonUIElementBase button = LocationUIElement.hotTrackingButton;
			// The field is cleared before the redraw, so the button repaints as not hot.
			LocationUIElement.hotTrackingButton = null;
			if ( null != button )
				button.DirtyChildElements( true );
		}

		/// <summary>The mouse moved from one location button to another (either may be null).</summary>
		internal void OnMouseEnterOrLeave( LocationButtonUIElementBase entering, LocationButtonUIElementBase leaving )
		{
			LocationUIElement.hotTrackingButton = entering;
			this.DirtyChildElements( true );

			// The button that was left may belong to another location, or to another bar, so its
			// location is redrawn as well.
			if ( null != leaving && null != leaving.Parent && leaving.Parent != this )
				leaving.Parent.DirtyChildElements( true );
		}

		/// <summary>A button's pressed or hot state changed: both buttons are redrawn.</summary>
		internal void OnButtonStateChange( LocationButtonUIElementBase button )
		{
			this.DirtyChildElements( true );
		}

		protected override void PositionChildElements()
		{
			UltraNavigationBar navigationBar = this.NavigationBar;
			UltraNavigationBarLocation location = this.Location;
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			Rectangle textRect = rect;
			// The text button gives up exactly the drop-down width that the bar's layout added for
			// this location. Together, the two buttons fill the location's rect.
			if ( location.HasLocations )
				textRect.Width -= NavigationBarMetrics.LocationDropDownButtonWidth;

			LocationTextButtonUIElement textButton = UIElement.ExtractExistingElement( oldElements, typeof( LocationTextButtonUIElement ), true ) as LocationTextButtonUIElement;
			if ( null == textButton )
				textButton = new LocationTextButtonUIElement( this );
			textButton.Rect = textRect;
			this.ChildElements.Add( textButton );

			if ( location.HasLocations )
			{
				LocationDropDownButtonUIElement dropDownButton = UIElement.ExtractExistingElement( oldElements, typeof( LocationDropDownButtonUIElement ), true ) as LocationDropDownButtonUIElement;
				if ( null == dropDownButton )
					dropDownButton = new LocationDropDownButtonUIElement( this );
				dropDownButton.Rect = new Rectangle( textRect.Right, rect.Y, NavigationBarMetrics.LocationDropDownButtonWidth, rect.Height );
				this.ChildElements.Add( dropDownButton );
			}
		}

		/// <summary>
		/// This is left empty, so the location paints no background of its own. Its buttons cover
		/// its whole rect.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
	}

	#endregion //LocationUIElement

	#region LocationTextButtonUIElement

	/// <summary>A location's text button in the bar: clicking it navigates to the location.</summary>
	public class LocationTextButtonUIElement : LocationButtonUIElementBase
	{
		private bool textIsFullyVisible = true;

		public LocationTextButtonUIElement( LocationUIElement parentElement )
			: base( parentElement )
		{
		}

		internal override LocationButtonKind ButtonKind { get { return LocationButtonKind.Text; } }

		internal override bool DrawsOuterRightBorder
		{
			// The text button draws the outer right border only when no drop-down button follows
			// it.
			get { return null == this.Location || !this.Location.HasLocations; }
		}

		internal override bool IsTextFullyVisible
		{
			get { return this.textIsFullyVisible; }
		}

		internal override void PositionChildElements( UIElementsCollection oldElements, Rectangle rectInsideBorders )
		{
			UltraNavigationBarLocation location = this.Location;
			string text = location.DisplayTextResolved;

			TextUIElement textElement = UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true ) as TextUIElement;
			if ( null == textElement )
				textElement = new TextUIElement( this, text );
			else
				textElement.Text = text;

			Rectangle textRect = rectInsideBorders;
			// A 2-pixel left inset is applied. Full visibility is measured against the narrowed
			// rect, so a 50-wide inside area leaves 48 for the text.
			textRect.X += 2;
			textRect.Width -= 2;
			this.textIsFullyVisible = this.NavigationBar.Metrics.GetTextWidth( text ) <= textRect.Width;
			textElement.Rect = textRect;
			this.ChildElements.Add( textElement );
		}

		protected internal override void OnClick()
		{
			base.OnClick();

			// base.OnClick runs for every mouse button, but only the left button navigates.
			if ( this.LastMouseButtonDown == MouseButtons.Left )
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null != navigationBar )
					navigationBar.OnLocationElementClick( this.Location, LocationElementKind.TextButton, this );
			}
		}
	}

	#endregion //LocationTextButtonUIElement

	#region NavigationBarImageUIElement

	/// <summary>An image of the navigation bar, drawn at its size with optional recoloring.</summary>
	public class NavigationBarImageUIElement : UIElement
	{
		private Image image;
		private Size imageSize;
		private ColorMap[] colorMaps;

		public NavigationBarImageUIElement( UIElement parentElement, Image image, Size imageSize )
			: base( parentElement )
		{
			this.Initialize( image, imageSize );
		}

		public void Initialize( Image image, Size imageSize )
		{
			this.image = image;
			this.imageSize = imageSize;
			// Initialize drops any colour maps, so a reused element needs ColorMaps set again
			// afterwards.
			this.colorMaps = null;
		}

		public Image Image { get { return this.image; } }

		/// <summary>The colors the image is drawn with in place of its own.</summary>
		public ColorMap[] ColorMaps
		{
			get { return this.colorMaps; }
			set { this.colorMaps = value; }
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>A click on the image is a click on the element showing it.</summary>
		protected internal override void OnClick()
		{
			// Forwarding the click lets a click on the image act like a click on the element
			// showing it.
			if ( null != this.parentElement )
				this.parentElement.OnClick();
		}

		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.image )
				return;

			Rectangle rect = this.Rect;
			// The image is drawn from the rect's top-left, no larger than imageSize or the rect.
			// For example, a 20×20 rect with a 16×16 imageSize draws 16×16.
			rect.Size = new Size( Math.Min( rect.Width, this.imageSize.Width ), Math.Min( rect.Height, this.imageSize.Height ) );

			if ( null == this.colorMaps )
			{
				drawParams.Graphics.DrawImage( this.image, rect );
				return;
			}

			// With colour maps, the whole source image is remapped into that same rect. The
			// attributes are disposed after the single draw.
			using ( ImageAttributes attributes = new ImageAttributes() )
			{
				attributes.SetRemapTable( this.colorMaps );
				drawParams.Graphics.DrawImage( this.image, rect, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, attributes );
			}
		}
	}

	#endregion //NavigationBarImageUIElement
}
