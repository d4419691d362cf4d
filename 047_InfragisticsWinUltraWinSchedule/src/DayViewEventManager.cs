#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

#region Infragistics Namespaces
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;

#endregion // Infragistics Namespaces

#endregion // Using directives
namespace Infragistics.Win.UltraWinSchedule
{
	#region DayViewEventManager class

	/// <summary>
	/// Used to control the firing of events.
	/// </summary>
	public class DayViewEventManager : EventManagerBase
	{
		#region Fields

		/// <summary>
		/// The control passed to the constructor. It is returned as is by DayView.
		/// </summary>
		private UltraDayView dayView;
	
		/// <summary>
		/// Shared by all instances and built lazily on first use. Each array holds DayViewEventIds
		/// values as ints.
		/// </summary>
		static int[] beforeEventIndexes = null;
		/// <summary>
		/// Built lazily in the same way as beforeEventIndexes and shared by all instances.
		/// </summary>
		static int[] afterEventIndexes = null;
		
		#endregion //Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the DayViewEventManager class.
		/// </summary>
		/// <param name="owningControl">The UltraDayView instance managed by this manager.</param>
		public DayViewEventManager( UltraDayView owningControl )
			: base( Enum.GetValues( typeof( DayViewEventIds ) ).Length )
		{
			// Stored without a null check, so DayView returns whatever was passed in.
			this.dayView = owningControl;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets the UltraDayView instance managed by this manager.
		/// </summary>
		[Browsable( false )]
		public UltraDayView DayView
		{
			get
			{
				return this.dayView;
			}
		}

		#endregion //Properties

        #region Methods

        #region InProgress

        /// <summary>
		/// Returns true if an event is in progress.
		/// </summary>
		/// <param name="eventid">The id of the event to check.</param>
		/// <returns>Returns true if an event is in progress.</returns>
		public bool InProgress( DayViewEventIds eventid )
		{
			// Converts the event id to its int value for the base class, which tracks events by
			// index.
			return base.InProgress( (int)eventid );
		}

        #endregion //InProgress

        #region IsEnabled

        /// <summary>
        /// Returns true if the specified event is enabled.
        /// </summary>
        /// <param name="eventid">The id of the event to check.</param>
        /// <returns>Returns true if the specified event is enabled.</returns>
        public bool IsEnabled( DayViewEventIds eventid )
        {
            // The base class stores enabled state by index, so this relies on DayViewEventIds
            // values matching those indexes.
            return base.IsEnabled((int)eventid );
        }

        #endregion //IsEnabled

        #region SetEnabled

        /// <summary>
        /// Enables or disables an event.
        /// </summary>
        /// <param name="eventid">The id of the event.</param>
        /// <param name="enabled">Indicates whether to enable the event.</param>
        public void SetEnabled( DayViewEventIds eventid, bool enabled )
        {
			// Changes only the one event. Group changes go through the DayViewEventGroups
			// overload.
			base.SetEnabled( (int)eventid, enabled );
        }

        #endregion //SetEnabled

        #region IsEnabled

        /// <summary>
		/// Returns the status of a group of events.
		/// </summary>
		/// <param name="group">The event group.</param>
		/// <returns>Returns true if all events in the group are currently enabled.</returns>
		public bool IsEnabled( DayViewEventGroups group )
		{
			// A group is reported as enabled only when every one of its events is enabled.
			switch ( group )
			{
				case DayViewEventGroups.AllEvents:
					return this.AllEventsEnabled;

				case DayViewEventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEventIndexes );

				case DayViewEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
				
				default:
					// Any other group value returns false instead of throwing.
					return false;
			}
		}

        #endregion //IsEnabled

        #region SetEnabled

        /// <summary>
		/// Enables or disables a group of events.
		/// </summary>
		/// <param name="group">The event group.</param>
		/// <param name="enabled">Whether the group is enabled.</param>
		public void SetEnabled( DayViewEventGroups group, bool enabled )
		{
			// Any group value not listed below is ignored, and nothing is changed.
			switch ( group )
			{
				case DayViewEventGroups.AllEvents:
					// AllEventsEnabled is a single switch that covers every event, independent of
					// the per-group index arrays.
					this.AllEventsEnabled = enabled;
					break;

				case DayViewEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;

				case DayViewEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

        #endregion //SetEnabled

        #endregion //Methods

        #region Protected

        #region AfterEventIndexes

        /// <summary>
		/// Returns an array of indexes representing the events that are fires after their action.
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				// The array is created once and then reused by every instance.
				if ( DayViewEventManager.afterEventIndexes == null )
				{
					// These are event indexes, not counts. Adding an after-event to
					// DayViewEventIds needs a matching entry here, or group toggling will skip it.
					DayViewEventManager.afterEventIndexes = new int[]
					{
						5,
						1,
						7,
						9,
						14,
						19,
						17
					};
				}

				// The shared array itself is returned, so a caller that changes its contents
				// changes it for every instance.
				return DayViewEventManager.afterEventIndexes;
			}
		}

		#endregion AfterEventIndexes

		#region BeforeEventIndexes

		/// <summary>
		/// Returns an array of indexes representing the events that are fires before their action.
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				// Created lazily, the same way as AfterEventIndexes.
				if ( DayViewEventManager.beforeEventIndexes == null )
				{
					// Adding a before-event to DayViewEventIds needs a matching entry here, or
					// group toggling will skip it.
					DayViewEventManager.beforeEventIndexes = new int[]
					{
						4,
						0,
						6,
						8,
						10,
						13,
						18,
						16
					};
				}

				return DayViewEventManager.beforeEventIndexes;
			}
		}

        #endregion //BeforeEventIndexes 
        
        #region IncrementInProgress

        /// <summary>
		/// Indicates that an event (which will be limited to calling a virtual method) is in progress.
		/// </summary>
		/// <param name="eventid">Identifier of the event that is about to be fired.</param>
		internal void IncrementInProgress( DayViewEventIds eventid )
		{
			// Marks the start of an event. It must be paired with DecrementInProgress, or
			// InProgress keeps reporting true.
			base.IncrementInProgress( (int)eventid );
		}

		#endregion //IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Indicates that an event (which will be limited to calling a virtual method) has completed.
		/// </summary>
		/// <param name="eventid">Identifier of the event that has just fired.</param>
		internal void DecrementInProgress( DayViewEventIds eventid )
		{
			// Call this once for each IncrementInProgress, after the event has finished.
			base.DecrementInProgress( (int)eventid );
		}

		#endregion //DecrementInProgress
		
		#endregion //Protected

        #region CanFireEvent

        /// <summary>
        /// Determines if an event can be fired.
        /// </summary>
        /// <param name="eventid">Specifies an event</param>
        /// <returns>True if the event can be fired</returns>
        public bool CanFireEvent( DayViewEventIds eventid )
        {
            // Only checks the enabled state. It does not check whether the event is already in
            // progress.
            return this.IsEnabled(eventid);
        }

        #endregion //CanFireEvent

    }

	#endregion //DayViewEventManager class
}
