namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.AppStyling;

	/// <summary>
	/// The state of a timed appointment's resize in the day view: the appointment, the edge
	/// dragged and its times before the resize, so that a cancelled resize puts them back.
	/// </summary>
	internal class AppointmentResizeData
	{
		private Appointment appointment;
		private bool resizingFromBottom;
		private DateTime originalAppointmentStartTime;
		private DateTime originalAppointmentEndTime;
		private bool wasMoved;

		/// <summary>Starts the resize of the appointment by its bottom (end) or top (start) edge.</summary>
		internal void BeginResize( Appointment appointment, bool fromBottom )
		{
			this.appointment = appointment;
			this.resizingFromBottom = fromBottom;
			this.originalAppointmentStartTime = appointment.StartDateTime;
			this.originalAppointmentEndTime = appointment.EndDateTime;
			this.wasMoved = false;
		}

		/// <summary>Ends the resize.</summary>
		internal void EndResize( )
		{
			this.appointment = null;
			this.wasMoved = false;
		}

		/// <summary>The appointment being resized, or null when none is.</summary>
		internal Appointment Appointment { get { return this.appointment; } }

		/// <summary>True when the bottom edge (the end) is dragged.</summary>
		internal bool ResizingFromBottom { get { return this.resizingFromBottom; } }

		/// <summary>The appointment's start before the resize.</summary>
		internal DateTime OriginalAppointmentStartTime { get { return this.originalAppointmentStartTime; } }

		/// <summary>The appointment's end before the resize.</summary>
		internal DateTime OriginalAppointmentEndTime { get { return this.originalAppointmentEndTime; } }

		/// <summary>True once an accepted move changed the appointment.</summary>
		internal bool WasMoved
		{
			get { return this.wasMoved; }
			set { this.wasMoved = value; }
		}
	}

	/// <summary>
	/// The state of an all-day event's resize: the appointment, the edge dragged and its times
	/// before the resize.
	/// </summary>
	internal class AllDayEventResizeInfo
	{
		internal DateTime originalStartDateTime;
		internal DateTime originalEndDateTime;
		internal bool wasMoved;
		private Appointment appointment;
		private bool isRightResize;

		/// <summary>Starts the resize of the all-day event by its right (end) or left (start) edge.</summary>
		internal AllDayEventResizeInfo( Appointment appointment, bool isRightResize )
		{
			this.appointment = appointment;
			this.isRightResize = isRightResize;
			this.originalStartDateTime = appointment.StartDateTime;
			this.originalEndDateTime = appointment.EndDateTime;
		}

		/// <summary>The appointment resized.</summary>
		internal Appointment AppointmentBeingResized { get { return this.appointment; } }

		/// <summary>True when the right edge (the end) is dragged.</summary>
		internal bool IsRightResize { get { return this.isRightResize; } }
	}

	/// <summary>
	/// The owner of an in-place edit of the control's activities: says which activity is in edit
	/// and gives the editor editing it.
	/// </summary>
	internal interface IEmbeddableEditorOwner
	{
		/// <summary>True when the activity is being edited.</summary>
		bool IsActivityInEditMode( ActivityBase activity );

		/// <summary>The embeddable editor editing the activity, or null.</summary>
		EmbeddableEditorBase GetEditor( ActivityBase activity );
	}

	/// <summary>
	/// The owner of the text box the control types new appointments' subjects in without showing it.
	/// </summary>
	internal interface ISilentTextBoxOwner
	{
	}

	/// <summary>
	/// Fits the font of an appointment in edit to the editor element editing it.
	/// </summary>
	internal class InPlaceAppointmentEditManager
	{
		/// <summary>Makes the font no taller than the editor element (nothing when there is no element).</summary>
		internal void EnsureFontFitsInEditor( ref AppearanceData appearance, EmbeddableUIElementBase editorElement )
		{
			if ( null == editorElement || editorElement.Rect.Height <= 0 )
				return;

			float size = appearance.FontData.SizeInPoints;
			if ( size <= 0 )
				return;

			// A point is 4/3 of a pixel at 96 dpi; the text gets the element's height less its border.
			float maxSize = ( editorElement.Rect.Height - 4 ) * 0.75f;
			if ( maxSize > 0 && size > maxSize )
				appearance.FontData.SizeInPoints = maxSize;
		}
	}

	/// <summary>
	/// Merges an app-styling role's appearance for a state.
	/// </summary>
	internal static class ApplicationStylingUtilities
	{
		/// <summary>Merges the role's appearance for the state into what is still requested (nothing when there is no role).</summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
		}
	}

	/// <summary>
	/// The app-styling role of the day view.
	/// </summary>
	public class UltraDayViewRole : UltraScheduleControlRoleBase
	{
		/// <summary>Creates the role of the given day view.</summary>
		public UltraDayViewRole( Control control )
			: base( control, "UltraDayView" )
		{
		}

		/// <summary>The role of one of the day view's own elements.</summary>
		public UIRole GetRole( DayViewApplicationStylingRole role )
		{
			return this.GetRole( role.ToString( ) );
		}
	}

	/// <summary>
	/// The app-styling roles of the day view's own elements.
	/// </summary>
	public enum DayViewApplicationStylingRole
	{
		/// <summary>The time slot descriptors (the hours beside the slots).</summary>
		DayViewTimeSlotDescriptor,
	}

	/// <summary>
	/// How the day view groups its day columns by owner.
	/// </summary>
	public enum DayViewGroupingStyle
	{
		/// <summary>One group: the days of all owners together.</summary>
		SingleGroup,

		/// <summary>A group of days for each visible owner, the groups side by side.</summary>
		SplitGroupedDaysHorizontally,
	}

	/// <summary>
	/// How the day view's columns scroll when they do not all fit.
	/// </summary>
	public enum DayViewColumnScrolling
	{
		/// <summary>The resolved default (columns across groups).</summary>
		Default,

		/// <summary>The columns scroll across the groups as one row of columns.</summary>
		ColumnsAcrossGroups,

		/// <summary>The groups scroll, and the columns within each group.</summary>
		ColumnsWithinGroups,

		/// <summary>The columns scroll across the groups a whole column at a time, as ColumnsAcrossGroups does.</summary>
		DisplayWholeColumns,
	}
}
