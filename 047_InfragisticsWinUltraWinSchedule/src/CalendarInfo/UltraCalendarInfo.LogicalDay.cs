namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public partial class UltraCalendarInfo
	{
		/// <summary>The length of a logical day when none is set: a whole day.</summary>
		internal static readonly TimeSpan defaultLogicalDayDuration = TimeSpan.FromDays( 1 );

		private TimeSpan logicalDayOffset = TimeSpan.Zero;
		private TimeSpan logicalDayDuration = defaultLogicalDayDuration;

		/// <summary>Where the logical day starts from midnight (negative: on the day before).</summary>
		public TimeSpan LogicalDayOffset
		{
			get { return this.logicalDayOffset; }
			set { this.logicalDayOffset = value; this.OnChanged( ); }
		}

		/// <summary>How long the logical day lasts; a whole day when none is set.</summary>
		public TimeSpan LogicalDayDuration
		{
			get { return this.logicalDayDuration; }
			set { this.logicalDayDuration = value; this.OnChanged( ); }
		}

		/// <summary>The owners the views show: the visible owners in their order.</summary>
		public VisibleOwnersCollection VisibleOwners
		{
			get { return new VisibleOwnersCollection( this.Owners ); }
		}
	}

	/// <summary>The visible owners of a calendar info, in the owners' order.</summary>
	public class VisibleOwnersCollection : IEnumerable<Owner>
	{
		private List<Owner> owners = new List<Owner>( );

		internal VisibleOwnersCollection( OwnersCollection owners )
		{
			for ( int i = 0; i < owners.Count; i++ )
			{
				if ( owners[ i ].Visible )
					this.owners.Add( owners[ i ] );
			}
		}

		/// <summary>The number of visible owners.</summary>
		public int Count
		{
			get { return this.owners.Count; }
		}

		/// <summary>The visible owner at the index.</summary>
		public Owner this[ int index ]
		{
			get { return this.owners[ index ]; }
		}

		/// <summary>Walks the visible owners.</summary>
		public IEnumerator<Owner> GetEnumerator( )
		{
			return this.owners.GetEnumerator( );
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			return this.GetEnumerator( );
		}
	}
}
