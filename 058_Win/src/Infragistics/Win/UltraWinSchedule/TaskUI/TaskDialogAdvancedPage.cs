using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	/// <summary>
	/// The task dialog's Advanced page: the unit the task's duration is shown in, which follows the
	/// unit typed with the duration.
	/// </summary>
	public class TaskDialogAdvancedPage : TaskDialogPageControl
	{
		private ComboBox cboDurationFormat;

		/// <summary>Creates the page.</summary>
		public TaskDialogAdvancedPage()
		{
			this.AddLabel( SR.GetString( "TaskDialog_lblDurationFormat" ), 17, 14 );
			this.cboDurationFormat = new ComboBox();
			this.cboDurationFormat.Name = "cboDurationFormat";
			this.cboDurationFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDurationFormat.Location = new Point( 150, 10 );
			this.cboDurationFormat.Size = new Size( 121, 21 );
			foreach ( TimeSpanFormat format in Enum.GetValues( typeof( TimeSpanFormat ) ) )
				this.cboDurationFormat.Items.Add( format );
			this.Controls.Add( this.cboDurationFormat );
		}

		/// <summary>Shows the task's duration unit.</summary>
		protected override void InitializeFromTask( Task task )
		{
			this.cboDurationFormat.SelectedItem = task.DurationFormat;
		}

		/// <summary>A duration typed with a unit shows that unit.</summary>
		internal override void OnDurationValidated()
		{
			this.cboDurationFormat.SelectedItem = this.Dialog.CurrentTask.DurationFormat;
		}

		/// <summary>Writes the unit.</summary>
		internal override bool UpdateTask( out Exception exception )
		{
			exception = null;
			if ( null != this.cboDurationFormat.SelectedItem )
				this.Dialog.CurrentTask.DurationFormat = (TimeSpanFormat)this.cboDurationFormat.SelectedItem;
			return true;
		}
	}
}
