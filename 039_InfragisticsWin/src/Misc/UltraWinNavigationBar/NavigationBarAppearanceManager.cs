using System;
using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Resolves the appearances of the navigation bar's parts from their state: the bar's own
	/// colors for normal parts, highlight colors for hot-tracked, pressed and expanded ones.
	/// </summary>
	public class NavigationBarAppearanceManager
	{
		private static readonly Color HotTrackBackColor = Color.FromArgb( 229, 243, 251 );
		private static readonly Color HotTrackBorderColor = Color.FromArgb( 112, 192, 231 );
		private static readonly Color PressedBackColor = Color.FromArgb( 204, 232, 255 );
		private static readonly Color PressedBorderColor = Color.FromArgb( 86, 157, 229 );

		private UltraNavigationBar navigationBar;

		internal NavigationBarAppearanceManager( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// These values apply only to the properties still flagged in requestedProps. A caller that
		/// has already set a property and cleared its flag keeps its own value.
		/// </summary>
		private void MergeDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor, Color borderColor, Color borderColor2 )
		{
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = backColor;
			defaults.ForeColor = this.navigationBar.ForeColor;
			defaults.BorderColor = borderColor;
			defaults.BorderColor2 = borderColor2;
			defaults.ImageVAlign = VAlign.Middle;
			defaults.TextVAlign = VAlign.Middle;
			defaults.TextHAlign = HAlign.Left;
			AppearanceData.Merge( ref appearance, ref defaults, ref requestedProps );
		}

		/// <summary>The drop-down list's appearance: the bar's back color with a dark border.</summary>
		internal void ResolveLocationsDropDownListAppearance( UltraNavigationBarLocation parentLocation, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The list uses the Window system color with a ControlDark border, not the bar's own
			// back color.
			this.MergeDefaults( ref appearance, ref requestedProps, SystemColors.Window, SystemColors.ControlDark, SystemColors.ControlDark );
		}

		internal void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind elementKind, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, LocationUIState state )
		{
			// Without the flag, the defaults are always resolved.
			this.ResolveLocationAppearance( location, elementKind, ref appearance, ref requestedProps, state, true );
		}

		/// <summary>
		/// A location's appearance in one of its parts: highlighted while hot tracked or active,
		/// darker while pressed or expanded; borders only then.
		/// </summary>
		internal void ResolveLocationAppearance( UltraNavigationBarLocation location, LocationElementKind elementKind, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, LocationUIState state, bool resolveDefaults )
		{
			// Expanded counts as pressed, so an open drop-down keeps the pressed colors even while
			// it is also hot tracked.
			bool pressed = 0 != ( state & ( LocationUIState.Pressed | LocationUIState.Expanded ) );
			bool hot = 0 != ( state & ( LocationUIState.TextButtonHotTracked | LocationUIState.DropDownButtonHotTracked
				| LocationUIState.ButtonActive | LocationUIState.ListItemHotTracked | LocationUIState.ListItemActive ) );

			// Bold applies only to the selected list item, and only when FontBold is requested. It
			// is merged before the resolveDefaults check, so it applies even when the defaults are
			// skipped.
			if ( elementKind == LocationElementKind.ListItem && 0 != ( state & LocationUIState.Selected ) && 0 != ( requestedProps & AppearancePropFlags.FontBold ) )
			{
				AppearanceData bold = new AppearanceData();
				bold.FontData.Bold = DefaultableBoolean.True;
				AppearanceData.Merge( ref appearance, ref bold, ref requestedProps );
			}

			if ( !resolveDefaults )
				return;

			// Pressed is checked before hot, so it wins when both are set. The second border color
			// matches the back color.
			if ( pressed )
				this.MergeDefaults( ref appearance, ref requestedProps, PressedBackColor, PressedBorderColor, PressedBackColor );
			else if ( hot )
				this.MergeDefaults( ref appearance, ref requestedProps, HotTrackBackColor, HotTrackBorderColor, HotTrackBackColor );
			else
				this.MergeDefaults( ref appearance, ref requestedProps, elementKind == LocationElementKind.ListItem ? SystemColors.Window : Color.Transparent, Color.Transparent, Color.Transparent );
		}

		/// <summary>The drop-down button's arrow: pointing down while the location is expanded.</summary>
		internal AppearanceData GetLocationDropDownButtonForegroundAppearanceData( UltraNavigationBarLocation location, LocationUIState state, out ImageName imageName )
		{
			// The arrow image depends only on Expanded, not on hot tracking or pressing.
			imageName = 0 != ( state & LocationUIState.Expanded ) ? ImageName.DropDownArrowExpanded : ImageName.DropDownArrow;

			AppearanceData appearance = new AppearanceData();
			appearance.Image = NavigationBarImageManager.GetImage( imageName );
			appearance.ForeColor = this.navigationBar.ForeColor;
			return appearance;
		}

		/// <summary>An action button's appearance: its image, highlighted while hot tracked or pressed.</summary>
		internal void ResolveActionButtonAppearance( UltraNavigationBarActionButton actionButton, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigationBarButtonUIState state, bool resolveDefaults )
		{
			// The button's image is used only when one is set and Image is requested.
			if ( null != actionButton && null != actionButton.Image && 0 != ( requestedProps & AppearancePropFlags.Image ) )
			{
				appearance.Image = actionButton.Image;
				// Clearing the flag keeps the default merge below from replacing the image.
				requestedProps &= ~AppearancePropFlags.Image;
			}

			if ( !resolveDefaults )
				return;

			// As with locations, pressed takes precedence over hot tracked.
			if ( 0 != ( state & NavigationBarButtonUIState.Pressed ) )
				this.MergeDefaults( ref appearance, ref requestedProps, PressedBackColor, PressedBorderColor, PressedBackColor );
			else if ( 0 != ( state & NavigationBarButtonUIState.HotTracked ) )
				this.MergeDefaults( ref appearance, ref requestedProps, HotTrackBackColor, HotTrackBorderColor, HotTrackBackColor );
			else
				this.MergeDefaults( ref appearance, ref requestedProps, Color.Transparent, Color.Transparent, Color.Transparent );
		}
	}
}
