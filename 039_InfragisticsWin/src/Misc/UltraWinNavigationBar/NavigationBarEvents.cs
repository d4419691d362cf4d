using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>Handles the InitializeLocations event.</summary>
	public delegate void InitializeLocationsHandler( object sender, InitializeLocationsEventArgs e );

	/// <summary>Handles the LocationExpanding event.</summary>
	public delegate void LocationExpandingHandler( object sender, LocationExpandingEventArgs e );

	/// <summary>Handles the LocationExpanded event.</summary>
	public delegate void LocationExpandedHandler( object sender, LocationExpandedEventArgs e );

	/// <summary>Handles the LocationCollapsed event.</summary>
	public delegate void LocationCollapsedHandler( object sender, LocationCollapsedEventArgs e );

	/// <summary>Handles the SelectedLocationChanged event.</summary>
	public delegate void SelectedLocationChangedHandler( object sender, SelectedLocationChangedEventArgs e );

	/// <summary>
	/// Raised the first time a location's sub-locations are needed, so the handler can add them.
	/// </summary>
	public class InitializeLocationsEventArgs : EventArgs
	{
		private UltraNavigationBarLocation parentLocation;

		public InitializeLocationsEventArgs( UltraNavigationBarLocation parentLocation )
		{
			this.parentLocation = parentLocation;
		}

		/// <summary>The location whose sub-locations are to be added.</summary>
		public UltraNavigationBarLocation ParentLocation { get { return this.parentLocation; } }
	}

	/// <summary>Raised before a location's drop-down list opens; cancelling keeps it closed.</summary>
	public class LocationExpandingEventArgs : CancelEventArgs
	{
		private UltraNavigationBarLocation location;

		public LocationExpandingEventArgs( UltraNavigationBarLocation location )
		{
			this.location = location;
		}

		/// <summary>The location being expanded.</summary>
		public UltraNavigationBarLocation Location { get { return this.location; } }
	}

	/// <summary>Raised after a location's drop-down list opened.</summary>
	public class LocationExpandedEventArgs : EventArgs
	{
		private UltraNavigationBarLocation location;

		public LocationExpandedEventArgs( UltraNavigationBarLocation location )
		{
			this.location = location;
		}

		/// <summary>The expanded location.</summary>
		public UltraNavigationBarLocation Location { get { return this.location; } }
	}

	/// <summary>Raised after a location's drop-down list closed.</summary>
	public class LocationCollapsedEventArgs : EventArgs
	{
		private UltraNavigationBarLocation location;

		public LocationCollapsedEventArgs( UltraNavigationBarLocation location )
		{
			this.location = location;
		}

		/// <summary>The location whose list closed.</summary>
		public UltraNavigationBarLocation Location { get { return this.location; } }
	}

	/// <summary>Raised after the bar's selected location changed.</summary>
	public class SelectedLocationChangedEventArgs : EventArgs
	{
		private UltraNavigationBarLocation previousLocation;
		private SelectedLocationChangeKind changeKind;

		public SelectedLocationChangedEventArgs( UltraNavigationBarLocation previousLocation, SelectedLocationChangeKind changeKind )
		{
			this.previousLocation = previousLocation;
			this.changeKind = changeKind;
		}

		/// <summary>The location selected before.</summary>
		public UltraNavigationBarLocation PreviousSelectedLocation { get { return this.previousLocation; } }

		/// <summary>What selected the location.</summary>
		public SelectedLocationChangeKind ChangeKind { get { return this.changeKind; } }
	}

	/// <summary>Enables, disables and fires the navigation bar's events.</summary>
	public class UltraNavigationBarEventManager : EventManagerBase
	{
		private UltraNavigationBar navigationBar;

		public UltraNavigationBarEventManager( UltraNavigationBar navigationBar )
			: base( Enum.GetValues( typeof( UltraNavigationBarEventIds ) ).Length )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>Whether the event is enabled.</summary>
		public bool IsEnabled( UltraNavigationBarEventIds eventId )
		{
			return this.IsEnabled( (int)eventId );
		}

		/// <summary>Enables or disables the event.</summary>
		public void SetEnabled( UltraNavigationBarEventIds eventId, bool enabled )
		{
			this.SetEnabled( (int)eventId, enabled );
		}

		/// <summary>Raises the event on the bar unless it is disabled.</summary>
		internal void FireEvent( UltraNavigationBarEventIds eventId, EventArgs e )
		{
			if ( !this.IsEnabled( eventId ) )
				return;

			this.IncrementInProgress( (int)eventId );
			try
			{
				this.navigationBar.FireEvent( eventId, e );
			}
			finally
			{
				this.DecrementInProgress( (int)eventId );
			}
		}
	}
}
