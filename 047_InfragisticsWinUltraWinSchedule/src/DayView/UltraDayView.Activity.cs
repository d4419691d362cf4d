namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.Touch;
	using Infragistics.Win.UltraWinSchedule.DayView;

	/// <summary>
	/// The day view's share of the activity controls: resizing an appointment by dragging its top
	/// or bottom edge, the in-place edit of a new appointment's subject, owner grouping with its
	/// column scrolling, the time slot descriptors' appearance, its app-styling role and gestures.
	/// </summary>
	public partial class UltraDayView
	{
		#region Member Variables

		private AppointmentResizeData appointmentResizeData = new AppointmentResizeData( );
		private AllDayEventResizeInfo allDayEventResizeInfo;
		private InPlaceAppointmentEditManager inPlaceApptEditManager = new InPlaceAppointmentEditManager( );
		private AppearanceHolder timeSlotDescriptorAppearanceHolder;
		private DayViewGroupingStyle groupingStyle = DayViewGroupingStyle.SingleGroup;
		private DayViewColumnScrolling columnScrolling = DayViewColumnScrolling.Default;
		private int groupScrollPosition;
		private int columnScrollPosition;
		private float printTimeSlotFontSize;
		private Owner selectedTimeSlotOwner;

		#endregion //Member Variables

		#region Resizing

		/// <summary>The timed appointment resize in progress (its Appointment is null when none is).</summary>
		internal AppointmentResizeData AppointmentResizeData
		{
			get { return this.appointmentResizeData; }
		}

		/// <summary>True while a timed appointment is being resized.</summary>
		internal bool IsResizingAppointment
		{
			get { return null != this.appointmentResizeData.Appointment; }
		}

		/// <summary>
		/// Starts resizing the appointment by its bottom (end) or top (start) edge; false when the
		/// AppointmentResizing event cancels it.
		/// </summary>
		internal bool BeginAppointmentResize( Appointment appointment, bool fromBottom )
		{
			this.EndAppointmentCreation( false );
			this.appointmentResizeData.BeginResize( appointment, fromBottom );

			DateTime edge = fromBottom ? appointment.EndDateTime : appointment.StartDateTime;
			if ( ! this.FireAppointmentResizingHelper( edge, AppointmentResizePhase.Beginning, false ) )
			{
				this.appointmentResizeData.EndResize( );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Drags the resized edge to the time slot under the point: the end to the slot's end, or
		/// the start to the slot's start, leaving at least one slot between them.
		/// </summary>
		internal void ResizeAppointmentToPoint( Point point )
		{
			AppointmentResizeData ard = this.appointmentResizeData;
			Appointment appt = ard.Appointment;
			TimeSlotUIElement slot = this.TimeSlotFromPoint( point );
			if ( null == appt || null == slot )
				return;

			DateTime newTime;
			if ( ard.ResizingFromBottom )
			{
				newTime = slot.EndDateTime;
				if ( newTime <= appt.StartDateTime || newTime == appt.EndDateTime )
					return;
			}
			else
			{
				newTime = slot.StartDateTime;
				if ( newTime >= appt.EndDateTime || newTime == appt.StartDateTime )
					return;
			}

			if ( ! this.FireAppointmentResizingHelper( newTime, AppointmentResizePhase.Moving, false ) )
				return;

			if ( ard.ResizingFromBottom )
				appt.EndDateTime = newTime;
			else
				appt.StartDateTime = newTime;
		}

		/// <summary>Ends the resize; when the Ending step is cancelled the appointment gets its times back.</summary>
		internal void EndAppointmentResize( )
		{
			AppointmentResizeData ard = this.appointmentResizeData;
			Appointment appt = ard.Appointment;
			if ( null == appt )
				return;

			DateTime edge = ard.ResizingFromBottom ? appt.EndDateTime : appt.StartDateTime;
			if ( ! this.FireAppointmentResizingHelper( edge, AppointmentResizePhase.Ending, false ) )
				this.CancelAppointmentResize( );
			else
				ard.EndResize( );
		}

		/// <summary>Escape during a resize puts the appointment's times back.</summary>
		internal void CancelAppointmentResizeInProgress( )
		{
			if ( this.IsResizingAppointment )
				this.CancelAppointmentResize( );
		}

		/// <summary>
		/// Starts resizing the all-day event by its right (end) or left (start) edge; false when the
		/// AppointmentResizing event cancels it.
		/// </summary>
		internal bool BeginAllDayEventResize( Appointment appointment, bool rightEdge )
		{
			this.EndAppointmentCreation( false );
			this.allDayEventResizeInfo = new AllDayEventResizeInfo( appointment, rightEdge );

			DateTime edge = rightEdge ? appointment.EndDateTime : appointment.StartDateTime;
			if ( ! this.FireAppointmentResizingHelper( edge, AppointmentResizePhase.Beginning, true ) )
			{
				this.allDayEventResizeInfo = null;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Drags the resized edge of the all-day event to the day column under the point: the end to
		/// that day (at the event's time of day, or its end), or the start to that day.
		/// </summary>
		internal void ResizeAllDayEventToPoint( Point point )
		{
			AllDayEventResizeInfo info = this.allDayEventResizeInfo;
			if ( null == info )
				return;

			DateTime day = DateTime.MinValue;
			foreach ( UIElement elem in this.ControlUIElement.ChildElements )
			{
				DayAreaUIElement area = elem as DayAreaUIElement;
				if ( null != area && point.X >= area.Rect.Left && point.X < area.Rect.Right )
				{
					day = area.Day;
					break;
				}
			}

			if ( DateTime.MinValue == day )
				return;

			Appointment appt = info.AppointmentBeingResized;
			DateTime newTime;
			if ( info.IsRightResize )
			{
				TimeSpan timeOfDay = info.originalEndDateTime.TimeOfDay;
				newTime = TimeSpan.Zero == timeOfDay ? day.AddDays( 1 ) : day + timeOfDay;
				if ( newTime <= appt.StartDateTime || newTime == appt.EndDateTime )
					return;
			}
			else
			{
				newTime = day + info.originalStartDateTime.TimeOfDay;
				if ( newTime >= appt.EndDateTime || newTime == appt.StartDateTime )
					return;
			}

			if ( ! this.FireAppointmentResizingHelper( newTime, AppointmentResizePhase.Moving, true ) )
				return;

			if ( info.IsRightResize )
				appt.EndDateTime = newTime;
			else
				appt.StartDateTime = newTime;
		}

		/// <summary>Ends the all-day event's resize; when the Ending step is cancelled the event gets its times back.</summary>
		internal void EndAllDayEventResize( )
		{
			AllDayEventResizeInfo info = this.allDayEventResizeInfo;
			if ( null == info )
				return;

			Appointment appt = info.AppointmentBeingResized;
			DateTime edge = info.IsRightResize ? appt.EndDateTime : appt.StartDateTime;
			if ( ! this.FireAppointmentResizingHelper( edge, AppointmentResizePhase.Ending, true ) )
			{
				appt.StartDateTime = info.originalStartDateTime;
				appt.EndDateTime = info.originalEndDateTime;
			}

			this.allDayEventResizeInfo = null;
		}

		/// <summary>Selects the appointment whose resize begins unless the event said otherwise.</summary>
		internal override void SelectOnAppointmentResizingHelper( Appointment appointment, AppointmentResizeSelectionAction action )
		{
			if ( AppointmentResizeSelectionAction.SelectAppointment == action )
				this.SelectAppointment( appointment, false );
		}

		#endregion //Resizing

		#region In-place editing

		/// <summary>The view edits its new appointments' subjects itself.</summary>
		internal override IEmbeddableEditorOwner EditorInfoProvider
		{
			get { return this; }
		}

		/// <summary>Fits an edited appointment's font to its editor.</summary>
		internal InPlaceAppointmentEditManager InPlaceApptEditManager
		{
			get { return this.inPlaceApptEditManager; }
		}

		/// <summary>True for the new appointment whose subject is being typed.</summary>
		bool IEmbeddableEditorOwner.IsActivityInEditMode( ActivityBase activity )
		{
			return null != activity && activity == this.appointmentBeingCreated;
		}

		/// <summary>None: the subject is typed straight into the appointment.</summary>
		EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor( ActivityBase activity )
		{
			return null;
		}

		#endregion //In-place editing

		#region Grouping and column scrolling

		/// <summary>How the day columns are grouped by owner.</summary>
		public DayViewGroupingStyle GroupingStyle
		{
			get { return this.groupingStyle; }
			set
			{
				this.groupingStyle = value;
				this.VerifyColumnGroupScrollPositions( );
				this.DirtyControlElement( );
			}
		}

		/// <summary>How the columns scroll when they do not all fit.</summary>
		public DayViewColumnScrolling ColumnScrolling
		{
			get { return this.columnScrolling; }
			set { this.columnScrolling = value; this.VerifyColumnGroupScrollPositions( ); }
		}

		/// <summary>The column scrolling in effect: across groups (whole columns) unless set to within groups.</summary>
		internal DayViewColumnScrolling ColumnScrollingResolved
		{
			get { return DayViewColumnScrolling.Default == this.columnScrolling || DayViewColumnScrolling.DisplayWholeColumns == this.columnScrolling ? DayViewColumnScrolling.ColumnsAcrossGroups : this.columnScrolling; }
		}

		/// <summary>
		/// The owners of the groups side by side: the unassigned owner (when visible) and the visible
		/// owners when grouped by owner; a single null (every owner) in a single group.
		/// </summary>
		internal List<Owner> GroupOwners
		{
			get
			{
				List<Owner> owners = new List<Owner>( );

				if ( DayViewGroupingStyle.SingleGroup != this.groupingStyle )
				{
					if ( this.CalendarInfo.Owners.UnassignedOwner.Visible )
						owners.Add( this.CalendarInfo.Owners.UnassignedOwner );

					foreach ( Owner owner in this.CalendarInfo.Owners )
					{
						if ( owner.Visible )
							owners.Add( owner );
					}
				}

				if ( 0 == owners.Count )
					owners.Add( null );

				return owners;
			}
		}

		/// <summary>True when the appointment shows in the group of the owner (null: the single group of every owner).</summary>
		internal bool IsInGroup( Appointment appointment, Owner groupOwner )
		{
			if ( null == groupOwner )
				return true;

			Owner owner = appointment.Owner;
			return groupOwner == ( null != owner ? owner : this.CalendarInfo.Owners.UnassignedOwner );
		}

		/// <summary>The owner of the group whose time slots are selected (null in a single group).</summary>
		internal Owner SelectedTimeSlotOwner
		{
			get { return this.selectedTimeSlotOwner; }
			set { this.selectedTimeSlotOwner = value; }
		}

		/// <summary>The number of groups: one, or one per visible owner when grouped by owner.</summary>
		internal int LogicalGroupCount
		{
			get { return this.GroupOwners.Count; }
		}

		/// <summary>The number of day columns over all groups.</summary>
		internal int LogicalColumnCount
		{
			get { return this.visibleDayCount * this.LogicalGroupCount; }
		}

		/// <summary>The groups in view (all of them: the columns narrow to fit).</summary>
		internal int InViewGroupCount
		{
			get { return this.LogicalGroupCount; }
		}

		/// <summary>The columns in view (all of them: the columns narrow to fit).</summary>
		internal int InViewColumnCount
		{
			get { return this.LogicalColumnCount; }
		}

		#endregion //Grouping and column scrolling

		#region Appearances

		/// <summary>The appearance of the time slot descriptors (the hours).</summary>
		public AppearanceBase TimeSlotDescriptorAppearance
		{
			get
			{
				if ( null == this.timeSlotDescriptorAppearanceHolder )
					this.timeSlotDescriptorAppearanceHolder = new AppearanceHolder( );

				return this.timeSlotDescriptorAppearanceHolder.Appearance;
			}
		}

		/// <summary>True when the time slot descriptor appearance has been made.</summary>
		internal bool HasTimeSlotDescriptorAppearance
		{
			get { return null != this.timeSlotDescriptorAppearanceHolder; }
		}

		/// <summary>
		/// Resolves the all-day area's appearance: the look's all-day event appearance when asked for,
		/// then the control's, then the view style's defaults when asked for.
		/// </summary>
		internal void ResolveAllDayEventAreaAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, bool includeAllDayEventAppearance, bool resolveDefaults )
		{
			if ( includeAllDayEventAppearance && this.CalendarLook.HasAllDayEventAppearance )
				this.CalendarLook.AllDayEventAppearance.MergeData( ref appearance, ref requestedProps );

			this.ResolveControlAppearanceHelper( ref appearance, ref requestedProps, this.ComponentRole as UltraDayViewRole );

			if ( ! resolveDefaults )
				return;

			AppearancePropFlags flag = AppearancePropFlags.BackColor;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.BackColor = ViewStyle.Office2007 == this.ViewStyleResolved
					? this.CalendarLook.Outlook2007ColorSchemes.DefaultScheme.HolidayBackColor
					: SystemColors.ControlDark;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BorderColor;
			if ( ( requestedProps & flag ) == flag && ! appearance.HasPropertyBeenSet( flag ) )
			{
				appearance.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~flag;
			}
		}

		/// <summary>The view's app-styling role.</summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new UltraDayViewRole( this );
		}

		#endregion //Appearances

		#region IGestureConsumer

		void IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs args )
		{
			UltraControlBase.RaiseGestureEvent( this, eventId, args );
		}

		bool IGestureConsumer.GesturesEnabled
		{
			get { return this.Enabled && UltraControlBase.GesturesEnabled; }
		}

		// A gesture scrolls by time slots.
		int IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items )
		{
			return items;
		}

		int IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels )
		{
			return pixels / Math.Max( 1, this.TimeSlotHeight );
		}

		GestureInfo IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			UIElement container = null;
			for ( UIElement elem = this.ControlUIElement.ElementFromPoint( clientPos ); null != elem && null == container; elem = elem.Parent )
			{
				if ( elem is DayAreaUIElement )
					container = elem;
			}

			return new GestureInfo( null, null, null != container ? GestureModes.All : GestureModes.None, container );
		}

		bool IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType )
		{
			initialSelection = null;
			selectableItemType = null;
			return false;
		}

		bool IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return false;
		}

		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			return null != containerElement ? SupportedPanningActions.VerticalScrolling : SupportedPanningActions.None;
		}

		bool IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return false;
		}

		void IGestureConsumer.StartGesture( Gesture gesture )
		{
		}

		#endregion //IGestureConsumer
	}
}
