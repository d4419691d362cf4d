using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the event managers of the controls: keeps, per event id, whether the event is
	/// enabled and how many times it is in the process of being fired, plus one switch that
	/// covers every event. Derived managers map their event id enums and groups onto it.
	/// </summary>
	public abstract class EventManagerBase
	{
		private bool allEventsEnabled = true;
		private bool[] disabled;
		private int[] inProgress;

		/// <summary>
		/// Initializes the manager for <paramref name="eventCount"/> events, all of them enabled.
		/// </summary>
		/// <param name="eventCount">Number of event ids (the values of the derived manager's id enum).</param>
		protected EventManagerBase( int eventCount )
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		/// <summary>
		/// The single switch that covers every event, independent of the per-event flags: while
		/// false, no event is enabled.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		/// <summary>
		/// True when all events are enabled and the event's own flag is set.
		/// </summary>
		protected bool IsEnabled( int eventIndex )
		{
			return this.allEventsEnabled && !this.disabled[eventIndex];
		}

		/// <summary>
		/// True only when every event in <paramref name="eventIndexes"/> is enabled.
		/// </summary>
		protected bool IsEnabled( int[] eventIndexes )
		{
			foreach ( int eventIndex in eventIndexes )
			{
				if ( !this.IsEnabled( eventIndex ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the event's own flag.
		/// </summary>
		protected void SetEnabled( int eventIndex, bool enabled )
		{
			this.disabled[eventIndex] = !enabled;
		}

		/// <summary>
		/// Sets the own flag of every event in <paramref name="eventIndexes"/>.
		/// </summary>
		protected void SetEnabled( int[] eventIndexes, bool enabled )
		{
			foreach ( int eventIndex in eventIndexes )
				this.SetEnabled( eventIndex, enabled );
		}

		/// <summary>
		/// True while the event is being fired (more increments than decrements).
		/// </summary>
		protected bool InProgress( int eventIndex )
		{
			return this.inProgress[eventIndex] > 0;
		}

		/// <summary>
		/// Marks the start of firing the event.
		/// </summary>
		protected void IncrementInProgress( int eventIndex )
		{
			this.inProgress[eventIndex]++;
		}

		/// <summary>
		/// Marks the end of firing the event.
		/// </summary>
		protected void DecrementInProgress( int eventIndex )
		{
			if ( this.inProgress[eventIndex] > 0 )
				this.inProgress[eventIndex]--;
		}
	}
}
