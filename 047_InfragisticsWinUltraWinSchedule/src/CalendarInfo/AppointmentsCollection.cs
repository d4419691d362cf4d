namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	using Infragistics.Shared;

	/// <summary>
	/// The appointments of a calendar info.
	/// </summary>
	public class AppointmentsCollection : SubObjectsCollectionBase
	{
		private UltraCalendarInfo calendarInfo;

		internal AppointmentsCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 20; }
		}

		/// <summary>Appointments may be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The appointment at the given index.</summary>
		public Appointment this[ int index ]
		{
			get { return (Appointment)this.GetItem( index ); }
		}

		/// <summary>Adds an appointment from start to end with the given subject.</summary>
		public Appointment Add( DateTime startDateTime, DateTime endDateTime, string subject )
		{
			Appointment appt = new Appointment( startDateTime, endDateTime );
			appt.Subject = subject;
			this.Add( appt );
			return appt;
		}

		/// <summary>Adds the appointment.</summary>
		public int Add( Appointment appointment )
		{
			appointment.calendarInfo = this.calendarInfo;
			int index = this.InternalAdd( appointment );
			this.calendarInfo.OnChanged( );
			return index;
		}

		/// <summary>Removes the appointment.</summary>
		public void Remove( Appointment appointment )
		{
			if ( ! this.Contains( appointment ) )
				return;

			this.InternalRemove( appointment );
			appointment.calendarInfo = null;
			this.calendarInfo.OnChanged( );
		}

		/// <summary>Removes every appointment.</summary>
		public void Clear( )
		{
			foreach ( Appointment appointment in this )
				appointment.calendarInfo = null;

			this.InternalClear( );
			this.calendarInfo.OnChanged( );
		}
	}
}
