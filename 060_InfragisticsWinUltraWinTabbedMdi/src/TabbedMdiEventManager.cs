using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    /// <summary>
	/// Manages the enabled/disabled state of the events of the tabbed MDI manager.
	/// </summary>
	public class TabbedMdiEventManager : Infragistics.Shared.EventManagerBase
	{
		//	---------------------------------------------------------------------------------
		// the UltraTabbedMdiManager is the only member of the EventManagerBase
		// so that we can avoid having our controls be referenced directly by the
		// underlying implementation
		private UltraTabbedMdiManager		manager = null;

		/// <summary>
		/// Initializes a new TabbedMdiEventManager for the specified manager.
		/// </summary>
		/// <param name="manager">The manager whose events are managed.</param>
		public TabbedMdiEventManager( UltraTabbedMdiManager manager )
			: base( Enum.GetValues(typeof(TabbedMdiEventIds)).Length )
		{
			// Rejects a null manager up front, so every later member can use the field without a
			// null check.
			if (manager == null)
				throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_3"),Shared.SR.GetString("LE_V2_Exception_4"));

			this.manager = manager;

		}

		/// <summary>
		/// Indicates if the specified event is currently in the process of being fired.
		/// </summary>
		/// <param name="eventid">Identifies the event to get from (<see cref="TabbedMdiEventIds"/>).</param>
		/// <returns>True if the event is currently being fired.</returns>
		public bool InProgress( TabbedMdiEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Indicates if the specified event has been enabled/disabled.
		/// </summary>
		/// <param name="eventid">Identifies the event to get from (<see cref="TabbedMdiEventIds"/>).</param>
		/// <returns>Indicator representing the enabled state of the event.</returns>
		public bool IsEnabled( TabbedMdiEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Enabled/disables the specified event.
		/// </summary>
		/// <param name="eventid">Identifies the event to set the indicator for (<see cref="TabbedMdiEventIds"/>).</param>
		/// <param name="enabled">Indicator for the enabled state to be set for the specified event.</param>
		public void SetEnabled( TabbedMdiEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Indicates if the specified event group is currently completely enabled.
		/// </summary>
		/// <param name="group">Event group to get (<see cref="TabbedMdiEventGroups"/>).</param>
		/// <returns>Indicator stating if all the events within the event group are enabled/disabled.</returns>
		public bool IsEnabled( TabbedMdiEventGroups group )
		{
			// Any group other than the three handled ones is reported as not enabled.
			switch ( group )
			{
				case TabbedMdiEventGroups.AllEvents:
					return base.AllEventsEnabled;
				case TabbedMdiEventGroups.BeforeEvents:
					// Reports true only when every id in the before list is enabled, going by the
					// summary above.
					return base.IsEnabled( this.BeforeEventIndexes );
				case TabbedMdiEventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEventIndexes );
			}
			return false;
		}
		
		/// <summary>
		/// Enables/disables all events in the specified group.
		/// </summary>
		/// <param name="group">Event group to set (<see cref="TabbedMdiEventGroups"/>).</param>
		/// <param name="enabled">Indicates if the events in the group should be enabled or disabled.</param>
		public void SetEnabled( TabbedMdiEventGroups group, bool enabled )
		{
			// Any group other than the three handled ones is ignored and nothing changes.
			switch ( group )
			{
				case TabbedMdiEventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					return;
				case TabbedMdiEventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEventIndexes, enabled );
					return;
				case TabbedMdiEventGroups.AfterEvents:
					base.SetEnabled( this.AfterEventIndexes, enabled );
					return;
			}
		}
		// -----------------
		// BeforeEvents
		static private int[] beforeEventIndexes = null;

		// AfterEvents
		static private int[] afterEventIndexes = null;
		/// <summary>
		/// The index list is built on first use and shared by all instances through the static
		/// field; it never changes once built, so rebuilding it in a race gives the same contents.
		/// </summary>
		private int[] AfterEventIndexes
		{
			get
			{
				// MdiChildStateChanged is kept in the after group, so disabling after events also
				// silences it.
				if ( null == TabbedMdiEventManager.afterEventIndexes )
					TabbedMdiEventManager.afterEventIndexes = new int[]{ 
                                                                           (int)TabbedMdiEventIds.AfterActivate, 
                                                                           (int)TabbedMdiEventIds.AfterMaximize, 
                                                                           (int)TabbedMdiEventIds.AfterMoveTab, 
                                                                           (int)TabbedMdiEventIds.AfterMoveTabGroup, 
                                                                           (int)TabbedMdiEventIds.AfterTabDrag, 
                                                                           (int)TabbedMdiEventIds.AfterTileHorizontal, 
                                                                           (int)TabbedMdiEventIds.AfterTileVertical,
                                                                           (int)TabbedMdiEventIds.MdiChildStateChanged
                                                                       };

				return TabbedMdiEventManager.afterEventIndexes;
			}
		}
		/// <summary>
		/// Lazily built shared list of the before events; BeforeCloseActiveTab is here with no
		/// matching after event.
		/// </summary>
		private int[] BeforeEventIndexes
		{
			get
			{
				if ( null == TabbedMdiEventManager.beforeEventIndexes )
					TabbedMdiEventManager.beforeEventIndexes = new int[]{ 
                                                                            (int)TabbedMdiEventIds.BeforeActivate, 
                                                                            (int)TabbedMdiEventIds.BeforeCloseActiveTab, 
                                                                            (int)TabbedMdiEventIds.BeforeMaximize, 
                                                                            (int)TabbedMdiEventIds.BeforeMoveTab, 
                                                                            (int)TabbedMdiEventIds.BeforeMoveTabGroup, 
                                                                            (int)TabbedMdiEventIds.BeforeTabDrag, 
                                                                            (int)TabbedMdiEventIds.BeforeTileHorizontal, 
                                                                            (int)TabbedMdiEventIds.BeforeTileVertical,
                                                                        };

				return TabbedMdiEventManager.beforeEventIndexes;
			}
		}

        #region Base Overrides

			#region IncrementInProgress


		/// <summary>
		/// Each increment must be matched by a DecrementInProgress for the same id, otherwise
		/// InProgress keeps reporting the event as being fired.
		/// </summary>
		internal void IncrementInProgress( TabbedMdiEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );

		}

			#endregion //IncrementInProgress

			#region DecrementInProgress


		internal void DecrementInProgress( TabbedMdiEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

			#endregion //DecrementInProgress

			#region CanFireEvent


		/// <summary>
		/// Takes only the per-event flag into account; whether the event is in progress has no
		/// effect on the result.
		/// </summary>
		internal bool CanFireEvent( TabbedMdiEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}

			#endregion //CanFireEvent
		#endregion //Base Overrides



	}
}
