using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// The task dialog's General page: the task's start (a calendar combo; a summary task's start
	/// follows its subtasks) and its finish, the start plus the duration typed in the dialog.
	/// </summary>
	public class TaskDialogGeneralPage : TaskDialogPageControl
	{
		private UltraCalendarCombo cboStart;
		private UltraCalendarCombo cboFinish;

		/// <summary>Creates the page.</summary>
		public TaskDialogGeneralPage()
		{
			this.AddLabel( SR.GetString( "TaskDialog_lblStart" ), 17, 14 );
			this.cboStart = new UltraCalendarCombo();
			this.cboStart.Name = "cboStart";
			this.cboStart.Location = new Point( 80, 10 );
			this.cboStart.ValueChanged += new EventHandler( this.cboStart_ValueChanged );
			this.Controls.Add( this.cboStart );

			this.AddLabel( SR.GetString( "TaskDialog_lblFinish" ), 240, 14 );
			this.cboFinish = new UltraCalendarCombo();
			this.cboFinish.Name = "cboFinish";
			this.cboFinish.Location = new Point( 300, 10 );
			this.cboFinish.ReadOnly = true;
			this.Controls.Add( this.cboFinish );
		}

		/// <summary>The start box.</summary>
		internal UltraCalendarCombo StartCombo
		{
			get { return this.cboStart; }
		}

		/// <summary>Shows the task's start and finish.</summary>
		protected override void InitializeFromTask( Task task )
		{
			this.cboStart.Value = task.StartDateTime;
			this.cboStart.Enabled = !( null != this.Dialog.ExistingTask && this.Dialog.ExistingTask.IsSummary );
			this.ShowFinish();
		}

		/// <summary>The finish follows the new duration.</summary>
		internal override void OnDurationValidated()
		{
			this.ShowFinish();
		}

		/// <summary>Writes the start; a start that is no date is refused.</summary>
		internal override bool UpdateTask( out Exception exception )
		{
			exception = null;
			if ( !this.cboStart.Enabled )
				return true;

			DateTime start = TaskDialog.GetValue( this.cboStart );
			if ( start == DateTime.MinValue )
			{
				exception = new TaskException( SR.GetString( "TaskDialog_InvalidStart", this.cboStart.Text ) );
				return false;
			}

			this.Dialog.CurrentTask.StartDateTime = start;
			return true;
		}

		private void cboStart_ValueChanged( object sender, EventArgs e )
		{
			this.ShowFinish();
		}

		private void ShowFinish()
		{
			if ( null == this.Dialog )
				return;

			DateTime start = TaskDialog.GetValue( this.cboStart );
			TimeSpan duration = this.Dialog.CurrentTask.Duration;
			this.cboFinish.Value = start == DateTime.MinValue || start > DateTime.MaxValue - duration ? null : (object)( start + duration );
		}
	}
}
