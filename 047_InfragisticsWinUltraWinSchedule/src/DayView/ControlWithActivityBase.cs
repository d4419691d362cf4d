namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.ComponentModel;

	using Infragistics.Shared;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// The base of the schedule controls that show activities (appointments and holidays) and let
	/// them be edited and resized: the events they share, the edit appearance, and the resolution
	/// of the control's own appearance under the activities' appearances.
	/// </summary>
	public abstract class ControlWithActivityBase : UltraScheduleControlBase
	{
		private Appearance editAppearance;
		private bool hideSelection;

		/// <summary>Raised while an appointment is resized by dragging one of its edges; cancelling refuses the step.</summary>
		public event EventHandler<AppointmentResizingEventArgs> AppointmentResizing;

		/// <summary>Raises the event with the given id.</summary>
		internal void FireEvent( ControlWithActivityBaseEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case ControlWithActivityBaseEventIds.AppointmentResizing:
					if ( null != this.AppointmentResizing )
						this.AppointmentResizing( this, (AppointmentResizingEventArgs)e );
					break;
			}
		}

		/// <summary>True when selected activities are drawn as not selected while the control has no focus.</summary>
		public bool HideSelection
		{
			get { return this.hideSelection && ! this.Focused; }
			set { this.hideSelection = value; this.Invalidate( ); }
		}

		/// <summary>The appearance of the activity being edited.</summary>
		public Appearance EditAppearance
		{
			get
			{
				if ( null == this.editAppearance )
					this.editAppearance = new Appearance( );

				return this.editAppearance;
			}
		}

		/// <summary>True when the edit appearance has been made.</summary>
		internal bool HasEditAppearance
		{
			get { return null != this.editAppearance; }
		}

		/// <summary>True while the control is drawn for printing (never here: the controls do not print).</summary>
		internal bool IsPrint
		{
			get { return false; }
		}

		/// <summary>What edits the control's activities in place.</summary>
		internal abstract IEmbeddableEditorOwner EditorInfoProvider { get; }

		/// <summary>Resolves an appointment's appearance.</summary>
		protected internal abstract void ResolveAppointmentAppearance( Appointment appointment,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isClickToAddIndicator );

		/// <summary>Selects the appointment whose resizing begins, as the event's selection action says.</summary>
		internal abstract void SelectOnAppointmentResizingHelper( Appointment appointment, AppointmentResizeSelectionAction action );

		/// <summary>
		/// Resolves what is still requested from the control's own appearance (its back and fore
		/// colours and its font), between the app style's settings as the role orders them.
		/// </summary>
		internal void ResolveControlAppearanceHelper( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraScheduleControlRoleBase role )
		{
			UIRole uiRole = null;
			ResolutionOrderInfo orderInfo = new ResolutionOrderInfo( );
			bool useControlInfo = true;

			if ( null != role )
			{
				orderInfo = role.GetResolutionOrderInfo( );
				useControlInfo = orderInfo.UseControlInfo;
				uiRole = role.GetRole( role.Name );
			}

			StyleUtilities.ResolveAppearance( true, orderInfo, uiRole, ref appearance, ref requestedProps, RoleState.Normal );

			if ( useControlInfo )
			{
				AppearancePropFlags flag = AppearancePropFlags.BackColor;
				if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) && this.BackColor != System.Drawing.SystemColors.Window )
				{
					appearance.BackColor = this.BackColor;
					requestedProps &= ~flag;
				}

				flag = AppearancePropFlags.ForeColor;
				if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) && this.ForeColor != System.Drawing.SystemColors.ControlText )
				{
					appearance.ForeColor = this.ForeColor;
					requestedProps &= ~flag;
				}
			}

			StyleUtilities.ResolveAppearance( false, orderInfo, uiRole, ref appearance, ref requestedProps, RoleState.Normal );
		}
	}

	/// <summary>
	/// The events of <see cref="ControlWithActivityBase"/>.
	/// </summary>
	public enum ControlWithActivityBaseEventIds
	{
		/// <summary>An appointment is being resized.</summary>
		AppointmentResizing,
	}

	/// <summary>
	/// Which edge of an appointment a resize drags: its start or its end.
	/// </summary>
	public enum AppointmentResizeType
	{
		/// <summary>The start (top edge, or left edge of an all-day event) is dragged.</summary>
		StartTimeSlotKey,

		/// <summary>The end (bottom edge, or right edge of an all-day event) is dragged.</summary>
		EndTimeSlotKey,
	}

	/// <summary>
	/// The step of an appointment resize the AppointmentResizing event is raised for.
	/// </summary>
	public enum AppointmentResizePhase
	{
		/// <summary>The edge was grabbed.</summary>
		Beginning,

		/// <summary>The edge was dragged to another time.</summary>
		Moving,

		/// <summary>The edge was let go.</summary>
		Ending,
	}

	/// <summary>
	/// What a resize that begins does to the selection.
	/// </summary>
	public enum AppointmentResizeSelectionAction
	{
		/// <summary>The resized appointment becomes the only one selected.</summary>
		SelectAppointment,

		/// <summary>The selection stays as it is.</summary>
		None,
	}

	/// <summary>
	/// The arguments of the AppointmentResizing event.
	/// </summary>
	public class AppointmentResizingEventArgs : CancelEventArgs
	{
		private AppointmentResizePhase phase;
		private Appointment appointment;
		private AppointmentResizeType resizeType;
		private DateTime originalDateTime;
		private DateTime newDateTime;
		private AppointmentResizeSelectionAction selectionAction = AppointmentResizeSelectionAction.SelectAppointment;

		/// <summary>Creates the arguments.</summary>
		public AppointmentResizingEventArgs( AppointmentResizePhase phase, Appointment appointment, AppointmentResizeType resizeType, DateTime originalDateTime, DateTime newDateTime )
		{
			this.phase = phase;
			this.appointment = appointment;
			this.resizeType = resizeType;
			this.originalDateTime = originalDateTime;
			this.newDateTime = newDateTime;
		}

		/// <summary>The step of the resize.</summary>
		public AppointmentResizePhase Phase { get { return this.phase; } }

		/// <summary>The appointment resized.</summary>
		public Appointment Appointment { get { return this.appointment; } }

		/// <summary>The edge dragged.</summary>
		public AppointmentResizeType ResizeType { get { return this.resizeType; } }

		/// <summary>The start or end (as the edge) before the resize.</summary>
		public DateTime OriginalDateTime { get { return this.originalDateTime; } }

		/// <summary>The start or end the edge is dragged to.</summary>
		public DateTime NewDateTime { get { return this.newDateTime; } }

		/// <summary>What the beginning of the resize does to the selection.</summary>
		public AppointmentResizeSelectionAction SelectionAction
		{
			get { return this.selectionAction; }
			set { this.selectionAction = value; }
		}
	}
}
