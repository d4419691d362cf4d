/*
 * Opens and closes the drop-down list of a navigation bar location's child locations through
 * DropDownManager, firing the bar's expanding, expanded and collapsed events around it.
 * ExpandLocation resolves a screen position, honors cancellation and collapses any open list. It
 * then shows the bar's LocationsDropDownListControl and confirms it became the current dropdown.
 * Closing runs through CloseDropDown, reached either from Collapse, which also tells
 * DropDownManager to close, or from the close-up callback, which does not. lastExpandedLocation
 * carries the expanded location from opening to the collapsed event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class LocationExpansionManager
	{
		#region Private Vars

		private UltraNavigationBar					navigationBar			= null;
		/// <summary>
		/// Created lazily by CloseUpHandler, so the same delegate instance is handed to
		/// DropDownManager on every expansion.
		/// </summary>
		private EventHandler						closeUpHandler			= null;
		internal static LocationListItemUIElement	hotTrackingItem			= null;
		private bool								isInCloseDropDown		= false;
		private UltraNavigationBarLocation			lastExpandedLocation	= null;
		#endregion Private Vars

		#region Constructor
		public LocationExpansionManager( UltraNavigationBar navigationBar ) 
		{
			this.navigationBar = navigationBar;
		}
		#endregion //Constructor

		#region CloseUpHandler
		public EventHandler CloseUpHandler
		{
			get
			{
				if ( null == this.closeUpHandler )
					this.closeUpHandler = new EventHandler( this.OnCloseUp );

				return this.closeUpHandler;
			}
		}
		#endregion //CloseUpHandler

		#region OnCloseUp
		/// <summary>
		/// Runs when DropDownManager closes the list itself, so the manager is not asked to close
		/// it again.
		/// </summary>
		private void OnCloseUp( object sender, System.EventArgs e )
		{
			this.CloseDropDown( false );
		}
		#endregion //OnCloseUp

		#region ExpandLocation
		public bool ExpandLocation( UltraNavigationBarLocation parentLocation )
		{
			if ( null == parentLocation )
				throw new ArgumentNullException( "parentLocation" );

			LocationUIElement parentLocUIElem = parentLocation.UIElement;

			if ( null == parentLocUIElem )
			{
                // A location without a UIElement is first selected with the Expanded change kind.
                // That may create its element, which is then read again to get the drop-down
                // position.
                this.navigationBar.SetSelectedLocationHelper(parentLocation, SelectedLocationChangeKind.Expanded, true, true); // call on after selected
				parentLocUIElem = parentLocation.UIElement;
			}

			// If the UIElement is still null, return false.
			//
			if ( null == parentLocUIElem )
				return false;

			return this.ExpandLocation( parentLocation, parentLocUIElem.DropDownLocation );
		}

		public bool ExpandLocation( UltraNavigationBarLocation parentLocation, Point screenLocation )
		{
			if ( null == parentLocation )
				throw new ArgumentNullException( "parentLocation" );

			// Expanding the location that is already expanded returns true without firing events
			// or reopening the list.
			if ( this.ExpandedLocation == parentLocation )
				return true;

			this.navigationBar.SetActiveLocationHelper( null, true, true );
			
			// Reset children item hot tracking state
			LocationUIElement.ClearHighlightedLocation();

			LocationExpandingEventArgs locationExpandingEventArgs = new LocationExpandingEventArgs( parentLocation );
			this.navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.LocationExpanding, locationExpandingEventArgs );

			// A cancelled LocationExpanding returns false before anything closes. Past this point,
			// an open list is collapsed even if this location then has no visible children and
			// returns false.
			if ( locationExpandingEventArgs.Cancel )
				return false;

			// if the location is already expanded, close it.
			//
			if ( this.IsExpanded() )
				this.Collapse();

			// Check to make sure that the location has sub locations, if no, just return
			//
			if ( !parentLocation.HasLocations 
				|| 0 == parentLocation.Locations.VisibleCountForDropDownList )
				return false;

			NavigationBarMetrics metrics = this.navigationBar.Metrics;
			UltraLocationsDropDownListControl locationsDropDownListControl = this.navigationBar.GetLocationsDropDownListControl( parentLocation );
			Size locationsDropDownListSize = metrics.GetLocationsDropDownListSize( parentLocation );

			DropDownManagerParameters parameters = new DropDownManagerParameters( this.navigationBar, locationsDropDownListControl, null,
				this.CloseUpHandler, Rectangle.Empty, locationsDropDownListSize, screenLocation, false );

			// DropDown the location's sub-locations.
			//
			DropDownManager.DropDown( parameters );

			// The dropdown manager will disallow showing a second dropdown if there is
			// already one dropped down. So check if the dropdown manager is showing our
			// dropdown control.
			//
			bool success = DropDownManager.GetCurrentDropDownControl( this.navigationBar ) == locationsDropDownListControl;

			// Only a confirmed dropdown records lastExpandedLocation and raises LocationExpanded.
			// A refused dropdown returns false with no event.
			if ( success )
			{
				this.lastExpandedLocation = parentLocation;

				locationsDropDownListControl.ShowShadows();

                // Invalidate the navbar UIElement so that the item highlight indicator
                // is removed
                //
                this.navigationBar.UIElement.DirtyChildElements( true );

				LocationExpandedEventArgs locationExpandedEventArgs = new LocationExpandedEventArgs( parentLocation );
				this.navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.LocationExpanded, locationExpandedEventArgs );

				this.navigationBar.NotifyExpandedLocationChanged( );
			}

			return success;
		}
		#endregion //ExpandLocation

		#region ExpandedLocation
		public UltraNavigationBarLocation ExpandedLocation
		{
			get
			{
				if ( !this.IsExpanded() )
					return null;

				UltraLocationsDropDownListControl ctrl = this.navigationBar.LocationsDropDownListControl;
				return null != ctrl ? ctrl.ParentLocation : null;
			}
		}
		#endregion //ExpandedLocation

		#region IsExpanded

		public bool IsExpanded( UltraNavigationBarLocation location )
		{
			// The null check keeps a null argument from matching the null ExpandedLocation that
			// means nothing is expanded.
			return null != location && this.ExpandedLocation == location;
		}

		public bool IsExpanded( )
		{
			UltraLocationsDropDownListControl lddlc = this.navigationBar.LocationsDropDownListControl;

			// Expanded means the bar's list control exists and is the dropdown DropDownManager
			// currently shows for this bar, not merely that a list was created.
			return null != lddlc && DropDownManager.GetCurrentDropDownControl( this.navigationBar ) == lddlc;
		}
		#endregion //IsExpanded

		#region Dispose
		public void Dispose( )
		{
			// Closes through DropDownManager directly rather than through CloseDropDown, and only
			// when this bar's list is showing.
			if ( this.IsExpanded( ) )
				DropDownManager.CloseDropDown( this.navigationBar );
		}
		#endregion //Dispose

		#region Collapse
		public void Collapse( )
		{
			if ( this.IsExpanded( ) )
				this.CloseDropDown( true );

            // Clears the active location even when nothing was expanded.
            this.navigationBar.SetActiveLocationHelper(null, true, true);
		}
		#endregion //Collapse

		#region CloseDropDown
		public void CloseDropDown( bool closeDropDownManager )
		{
			// If closing re-enters through the close-up handler, the nested call returns here, so
			// the collapsed event fires once.
			if ( this.isInCloseDropDown )
				return;

			try
			{
				this.isInCloseDropDown = true;

				if ( closeDropDownManager )
					DropDownManager.CloseDropDown( this.navigationBar );

				UltraLocationsDropDownListControl ctrl = this.navigationBar.LocationsDropDownListControl;

				// Set the parent location of the drop-down control to null.
				//
				ctrl.SetParentLocation( null );

                // Invalidate the navbar UIElement so that the item highlight indicator
                // is removed
                //
                this.navigationBar.UIElement.DirtyChildElements( true );

				// lastExpandedLocation is still set here, because the finally block clears it only
				// after this event has fired.
				LocationCollapsedEventArgs locationCollapsedEventArgs = new LocationCollapsedEventArgs( this.lastExpandedLocation );
				this.navigationBar.EventManager.FireEvent( UltraNavigationBarEventIds.LocationCollapsed, locationCollapsedEventArgs );

				this.navigationBar.NotifyExpandedLocationChanged( );
			}
			finally
			{
				// The finally block resets both fields even if an event handler throws, so the
				// flag cannot block a later close.
				this.lastExpandedLocation = null;
				this.isInCloseDropDown = false;
			}
		}
		#endregion //CloseDropDown
	}
}
