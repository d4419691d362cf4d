namespace Infragistics.Win.UltraWinGanttView
{
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinSchedule;

	/// <summary>
	/// What the user may do with a task in the Gantt view, as resolved for that task.
	/// </summary>
	public class ResolvedTaskSettings
	{
		private bool enabled;
		private bool allowDelete;

		internal ResolvedTaskSettings( bool enabled, bool allowDelete )
		{
			this.enabled = enabled;
			this.allowDelete = allowDelete;
		}

		/// <summary>True when the task may be edited.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
		}

		/// <summary>True when the task may be removed.</summary>
		public bool AllowDelete
		{
			get { return this.allowDelete; }
		}

		/// <summary>How the task's field takes the user: edited while the task is enabled, else disabled.</summary>
		public Activation GetCellActivation( TaskField field )
		{
			return this.enabled ? Activation.AllowEdit : Activation.Disabled;
		}
	}
}
