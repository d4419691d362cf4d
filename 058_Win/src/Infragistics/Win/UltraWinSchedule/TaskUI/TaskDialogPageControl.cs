using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>The pages of the task dialog; each name is the key of its tab.</summary>
	public enum TaskDialogPage
	{
		/// <summary>The task's start and finish.</summary>
		General,

		/// <summary>The tasks that must end before the task starts.</summary>
		Predecessors,

		/// <summary>The owners the task is assigned to.</summary>
		Resources,

		/// <summary>The unit the task's duration is shown in.</summary>
		Advanced,

		/// <summary>The task's notes.</summary>
		Notes,
	}

	/// <summary>
	/// A page of the task dialog: it shows fields of the dialog's current task (a copy of the task
	/// being edited, or the new task) and writes them back when the dialog's OK is pressed.
	/// </summary>
	public class TaskDialogPageControl : UserControl
	{
		private TaskDialog dialog;
		private Dictionary<Control, Size> designedSizes;

		/// <summary>The dialog the page is on.</summary>
		internal TaskDialog Dialog
		{
			get { return this.dialog; }
		}

		/// <summary>Shows the fields of the dialog's current task.</summary>
		internal void InitDialog( TaskDialog dialog )
		{
			this.dialog = dialog;
			this.InitializeFromTask( dialog.CurrentTask );
		}

		/// <summary>Shows the fields of the task.</summary>
		protected virtual void InitializeFromTask( Task task )
		{
		}

		/// <summary>The duration was typed in the dialog: pages showing what follows from it show it again.</summary>
		internal virtual void OnDurationValidated()
		{
		}

		/// <summary>Writes the page's fields to the dialog's current task; false (with the reason) when the task refuses one.</summary>
		internal virtual bool UpdateTask( out Exception exception )
		{
			exception = null;
			return true;
		}

		/// <summary>Sizes the page's controls for touch (larger) or back to their designed size.</summary>
		internal void AdjustFormForTouch( bool touchEnabled )
		{
			if ( null == this.designedSizes )
			{
				this.designedSizes = new Dictionary<Control, Size>();
				foreach ( Control control in this.Controls )
					this.designedSizes[ control ] = control.Size;
			}

			foreach ( KeyValuePair<Control, Size> pair in this.designedSizes )
				pair.Key.Size = TouchUtilities.AdjustForTouchMode( this, touchEnabled, pair.Value );
		}

		/// <summary>Adds a label with the text at the point.</summary>
		protected Label AddLabel( string text, int x, int y )
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point( x, y );
			this.Controls.Add( label );
			return label;
		}
	}
}
