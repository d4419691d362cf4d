using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// The stops of a value along the carousel's path; between two stops the value goes linearly
	/// from one to the other, before the first and after the last it stays.
	/// </summary>
	public class CarouselPathStopsCollection : IEnumerable
	{
		private List<CarouselPathStop> stops = new List<CarouselPathStop>();
		private CarouselPath path;

		internal CarouselPathStopsCollection( CarouselPath path )
		{
			this.path = path;
		}

		/// <summary>The number of stops.</summary>
		public int Count
		{
			get { return this.stops.Count; }
		}

		/// <summary>The stop at the index, in offset order.</summary>
		public CarouselPathStop this[ int index ]
		{
			get { return this.stops[ index ]; }
		}

		/// <summary>Adds the value at the offset (0 to 1) and returns the stop.</summary>
		public CarouselPathStop Add( float offset, float value )
		{
			CarouselPathStop stop = new CarouselPathStop( offset, value );
			int index = 0;
			while ( index < this.stops.Count && this.stops[ index ].Offset <= offset )
				index++;
			this.stops.Insert( index, stop );
			this.path.OnChanged();
			return stop;
		}

		/// <summary>Removes all stops (the value is then 1 all along).</summary>
		public void Clear()
		{
			this.stops.Clear();
			this.path.OnChanged();
		}

		/// <summary>The value at the offset; 1 with no stops.</summary>
		public float GetValue( float offset )
		{
			if ( 0 == this.stops.Count )
				return 1f;
			if ( offset <= this.stops[ 0 ].Offset )
				return this.stops[ 0 ].Value;

			for ( int i = 1; i < this.stops.Count; i++ )
			{
				CarouselPathStop before = this.stops[ i - 1 ], after = this.stops[ i ];
				if ( offset <= after.Offset )
				{
					float span = after.Offset - before.Offset;
					return span <= 0 ? after.Value : before.Value + ( after.Value - before.Value ) * ( offset - before.Offset ) / span;
				}
			}
			return this.stops[ this.stops.Count - 1 ].Value;
		}

		/// <summary>Enumerates the stops in offset order.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.stops.GetEnumerator();
		}
	}
}
