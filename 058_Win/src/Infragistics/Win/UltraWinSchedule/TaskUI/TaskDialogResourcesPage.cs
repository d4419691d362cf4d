using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// The task dialog's Resources page: the owners of the calendar info, checked for those the task
	/// is assigned to.
	/// </summary>
	public class TaskDialogResourcesPage : TaskDialogPageControl
	{
		private CheckedListBox lstResources;
		private List<Owner> owners = new List<Owner>();

		/// <summary>Creates the page.</summary>
		public TaskDialogResourcesPage()
		{
			this.AddLabel( SR.GetString( "TaskDialog_lblResources" ), 17, 10 );
			this.lstResources = new CheckedListBox();
			this.lstResources.Name = "lstResources";
			this.lstResources.CheckOnClick = true;
			this.lstResources.Location = new Point( 17, 30 );
			this.lstResources.Size = new Size( 596, 200 );
			this.Controls.Add( this.lstResources );
		}

		/// <summary>Lists the calendar info's owners, checking the task's resources.</summary>
		protected override void InitializeFromTask( Task task )
		{
			this.owners.Clear();
			this.lstResources.Items.Clear();

			UltraCalendarInfo calendarInfo = this.Dialog.CalendarInfo;
			if ( null == calendarInfo )
				return;

			foreach ( Owner owner in calendarInfo.Owners )
			{
				this.owners.Add( owner );
				this.lstResources.Items.Add( string.IsNullOrEmpty( owner.Name ) ? owner.Key : owner.Name, task.Resources.Contains( owner ) );
			}
		}

		/// <summary>Assigns the task to the checked owners only.</summary>
		internal override bool UpdateTask( out Exception exception )
		{
			exception = null;
			Task task = this.Dialog.CurrentTask;

			for ( int i = 0; i < this.owners.Count; i++ )
			{
				if ( this.lstResources.GetItemChecked( i ) )
					task.AddResource( this.owners[ i ] );
				else
					task.RemoveResource( this.owners[ i ] );
			}

			return true;
		}
	}
}
