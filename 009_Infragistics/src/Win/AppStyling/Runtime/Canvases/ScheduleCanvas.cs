using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The schedule canvas: the schedule views and the appointment dialog of ScheduleUC.
	/// </summary>
	public class ScheduleCanvas : CanvasBase
	{
		private ScheduleUC scheduleUC;

		public ScheduleCanvas()
		{
			this.Text = SR.GetString( "Canvases_Schedule_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.scheduleUC == null )
			{
				this.scheduleUC = new ScheduleUC();
				this.scheduleUC.CalendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo();
				this.scheduleUC.Dock = DockStyle.Fill;
				this.pnlMain.Controls.Add( this.scheduleUC );
			}
			return true;
		}

		/// <summary>
		/// Whether the appointment dialog the canvas shows is visible (false before it is loaded).
		/// </summary>
		public bool AppointmentDialogVisible
		{
			get { return this.scheduleUC != null && this.scheduleUC.AppointmentDialogVisible; }
			set
			{
				if ( this.scheduleUC != null )
					this.scheduleUC.AppointmentDialogVisible = value;
			}
		}

		public void CloseAppointmentDialog()
		{
			if ( this.scheduleUC != null )
				this.scheduleUC.CloseAppointmentDialog();
		}
	}
}
