using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>The task dialog's Notes page: the task's notes.</summary>
	public class TaskDialogNotesPage : TaskDialogPageControl
	{
		private TextBox txtNotes;

		/// <summary>Creates the page.</summary>
		public TaskDialogNotesPage()
		{
			// The label and the text box share the left edge of 17.
			this.AddLabel( SR.GetString( "TaskDialog_lblNotes" ), 17, 10 );
			this.txtNotes = new TextBox();
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Multiline = true;
			// With AcceptsReturn, Enter starts a new line instead of pressing the dialog's accept
			// button.
			this.txtNotes.AcceptsReturn = true;
			this.txtNotes.ScrollBars = ScrollBars.Vertical;
			this.txtNotes.Location = new Point( 17, 30 );
			this.txtNotes.Size = new Size( 596, 200 );
			this.Controls.Add( this.txtNotes );
		}

		/// <summary>Shows the task's notes.</summary>
		protected override void InitializeFromTask( Task task )
		{
			this.txtNotes.Text = task.Notes;
		}

		/// <summary>Writes the notes.</summary>
		internal override bool UpdateTask( out Exception exception )
		{
			// This page never fails: there is no exception and the result is always true.
			exception = null;
			// Writes to the dialog's current task, not to the task passed to InitializeFromTask.
			this.Dialog.CurrentTask.Notes = this.txtNotes.Text;
			return true;
		}
	}
}
