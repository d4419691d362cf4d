using System;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>
	/// Event handlers by event key, as a dictionary (the base Component's list is a linked list).
	/// </summary>
	public class EventHandlerDictionary
	{
		private readonly Dictionary<object, Delegate> handlers;

		/// <summary>Creates a dictionary sized for the given number of events.</summary>
		public EventHandlerDictionary( int capacity )
		{
			this.handlers = new Dictionary<object, Delegate>( capacity );
		}

		/// <summary>The handler(s) of the event, or null.</summary>
		public Delegate this[ object key ]
		{
			get { Delegate d; return this.handlers.TryGetValue( key, out d ) ? d : null; }
			set { if ( value == null ) this.handlers.Remove( key ); else this.handlers[ key ] = value; }
		}

		/// <summary>Adds a handler to the event.</summary>
		public void AddHandler( object key, Delegate value )
		{
			this[ key ] = Delegate.Combine( this[ key ], value );
		}

		/// <summary>Removes a handler from the event.</summary>
		public void RemoveHandler( object key, Delegate value )
		{
			this[ key ] = Delegate.Remove( this[ key ], value );
		}

		/// <summary>Adds all handlers of the other dictionary.</summary>
		public void AddHandlers( EventHandlerDictionary other )
		{
			if ( other == null )
				return;

			foreach ( KeyValuePair<object, Delegate> pair in other.handlers )
				this.AddHandler( pair.Key, pair.Value );
		}
	}
}
