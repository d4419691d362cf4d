namespace Infragistics.Win.UltraWinSchedule
{
	using System;

	/// <summary>
	/// The arguments of an event about one appointment.
	/// </summary>
	public class AppointmentEventArgs : EventArgs
	{
		private Appointment appointment;

		/// <summary>Creates the arguments for the appointment.</summary>
		public AppointmentEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}

		/// <summary>The appointment.</summary>
		public Appointment Appointment
		{
			get { return this.appointment; }
		}
	}

	/// <summary>Handles an event about one appointment.</summary>
	public delegate void AppointmentEventHandler( object sender, AppointmentEventArgs e );
}
