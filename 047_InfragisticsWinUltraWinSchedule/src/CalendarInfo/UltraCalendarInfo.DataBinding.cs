namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinSpellChecker;

	/// <summary>
	/// The calendar info's data bindings: its owners, appointments and tasks are loaded from the rows of
	/// bound lists (e.g. the tables of a DataSet), one field of each row per bound member.
	/// </summary>
	public partial class UltraCalendarInfo
	{
		private AppointmentsDataBinding dataBindingsForAppointments;
		private OwnersDataBinding dataBindingsForOwners;
		private TasksDataBinding dataBindingsForTasks;
		private bool allowRecurringAppointments;
		private IWin32Window dialogOwner;
		private IUltraSpellChecker spellCheckerForActivityDescription;
		private IUltraSpellChecker spellCheckerForAppointmentSubject;

		/// <summary>The binding of the appointments to a list.</summary>
		public AppointmentsDataBinding DataBindingsForAppointments
		{
			get { return this.dataBindingsForAppointments ?? ( this.dataBindingsForAppointments = new AppointmentsDataBinding( this ) ); }
		}

		/// <summary>The binding of the owners to a list.</summary>
		public OwnersDataBinding DataBindingsForOwners
		{
			get { return this.dataBindingsForOwners ?? ( this.dataBindingsForOwners = new OwnersDataBinding( this ) ); }
		}

		/// <summary>The binding of the tasks to a list.</summary>
		public TasksDataBinding DataBindingsForTasks
		{
			get { return this.dataBindingsForTasks ?? ( this.dataBindingsForTasks = new TasksDataBinding( this ) ); }
		}

		/// <summary>True when appointments may recur (kept for the appointment dialog).</summary>
		public bool AllowRecurringAppointments
		{
			get { return this.allowRecurringAppointments; }
			set { this.allowRecurringAppointments = value; }
		}

		/// <summary>The window that owns the calendar info's dialogs.</summary>
		public IWin32Window DialogOwner
		{
			get { return this.dialogOwner; }
			set { this.dialogOwner = value; }
		}

		/// <summary>The spell checker of the description of activities in the calendar info's dialogs.</summary>
		public IUltraSpellChecker SpellCheckerForActivityDescription
		{
			get { return this.spellCheckerForActivityDescription; }
			set { this.spellCheckerForActivityDescription = value; }
		}

		/// <summary>The spell checker of the subject of appointments in the calendar info's dialogs.</summary>
		public IUltraSpellChecker SpellCheckerForAppointmentSubject
		{
			get { return this.spellCheckerForAppointmentSubject; }
			set { this.spellCheckerForAppointmentSubject = value; }
		}

		/// <summary>Raised after the appointment dialog of an appointment is closed.</summary>
		public event AppointmentEventHandler AfterCloseAppointmentDialog;

		/// <summary>Raises <see cref="AfterCloseAppointmentDialog"/>.</summary>
		protected internal virtual void OnAfterCloseAppointmentDialog( AppointmentEventArgs e )
		{
			if ( null != this.AfterCloseAppointmentDialog )
				this.AfterCloseAppointmentDialog( this, e );
		}

		// Reloads every bound collection, owners first so the appointments find their owners and the
		// tasks their projects.
		internal void RefreshBindings( )
		{
			if ( null != this.dataBindingsForOwners )
				this.dataBindingsForOwners.Load( );
			if ( null != this.dataBindingsForAppointments )
				this.dataBindingsForAppointments.Load( );
			if ( null != this.dataBindingsForTasks )
				this.dataBindingsForTasks.Load( );
			this.OnChanged( );
		}
	}

	/// <summary>
	/// The list a collection of the calendar info is bound to. Setting the data source or a member
	/// reloads the bound collections.
	/// </summary>
	public abstract class CalendarInfoDataBindingBase
	{
		private UltraCalendarInfo calendarInfo;
		private object dataSource;
		private string dataMember = string.Empty;
		private Control bindingContextControl;
		private string allPropertiesMember = string.Empty;

		internal CalendarInfoDataBindingBase( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		/// <summary>The calendar info.</summary>
		protected UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		/// <summary>The bound data source.</summary>
		public object DataSource
		{
			get { return this.dataSource; }
		}

		/// <summary>The list of the data source that is bound.</summary>
		public string DataMember
		{
			get { return this.dataMember; }
		}

		/// <summary>The control whose binding context gives the bound list.</summary>
		public Control BindingContextControl
		{
			get { return this.bindingContextControl; }
			set { this.bindingContextControl = value; this.OnMemberChanged( ); }
		}

		/// <summary>The field that holds the serialized properties that have no field of their own.</summary>
		public string AllPropertiesMember
		{
			get { return this.allPropertiesMember; }
			set { this.SetMember( ref this.allPropertiesMember, value ); }
		}

		/// <summary>Binds to the given list of the given data source.</summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;
			this.OnMemberChanged( );
		}

		/// <summary>Sets a member name and reloads.</summary>
		protected void SetMember( ref string member, string value )
		{
			member = value ?? string.Empty;
			this.OnMemberChanged( );
		}

		private void OnMemberChanged( )
		{
			if ( null != this.dataSource )
				this.calendarInfo.RefreshBindings( );
		}

		// The bound list: through the binding context control when there is one.
		private IList GetList( )
		{
			if ( null == this.dataSource )
				return null;

			if ( null != this.bindingContextControl && null != this.bindingContextControl.BindingContext )
				return ( (CurrencyManager)this.bindingContextControl.BindingContext[ this.dataSource, this.dataMember ] ).List;

			return ListBindingHelper.GetList( this.dataSource, this.dataMember ) as IList;
		}

		/// <summary>Clears the bound collection and adds an item for every row of the bound list.</summary>
		internal void Load( )
		{
			IList list = this.GetList( );
			if ( null == list )
				return;

			PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties( list );
			this.Clear( );

			foreach ( object row in list )
				this.AddRow( new BoundRow( row, props ) );
		}

		/// <summary>Removes the items of the bound collection.</summary>
		internal abstract void Clear( );

		/// <summary>Adds the item of one row.</summary>
		internal abstract void AddRow( BoundRow row );

		/// <summary>The fields of one row of the bound list, read by member name.</summary>
		internal struct BoundRow
		{
			private object row;
			private PropertyDescriptorCollection props;

			internal BoundRow( object row, PropertyDescriptorCollection props )
			{
				this.row = row;
				this.props = props;
			}

			/// <summary>The value of the member, or null when the member is unset, unknown or DBNull.</summary>
			internal object this[ string member ]
			{
				get
				{
					if ( string.IsNullOrEmpty( member ) )
						return null;

					PropertyDescriptor prop = this.props.Find( member, true );
					object value = null != prop ? prop.GetValue( this.row ) : null;
					return value is DBNull ? null : value;
				}
			}
		}
	}

	/// <summary>The binding of the owners: each row an owner.</summary>
	public class OwnersDataBinding : CalendarInfoDataBindingBase
	{
		private string keyMember = string.Empty;
		private string nameMember = string.Empty;
		private string emailAddressMember = string.Empty;
		private string visibleMember = string.Empty;

		internal OwnersDataBinding( UltraCalendarInfo calendarInfo ) : base( calendarInfo )
		{
		}

		/// <summary>The field of the owner's key.</summary>
		public string KeyMember { get { return this.keyMember; } set { this.SetMember( ref this.keyMember, value ); } }

		/// <summary>The field of the owner's name.</summary>
		public string NameMember { get { return this.nameMember; } set { this.SetMember( ref this.nameMember, value ); } }

		/// <summary>The field of the owner's e-mail address (no view shows it).</summary>
		public string EmailAddressMember { get { return this.emailAddressMember; } set { this.SetMember( ref this.emailAddressMember, value ); } }

		/// <summary>The field that says whether the views show the owner.</summary>
		public string VisibleMember { get { return this.visibleMember; } set { this.SetMember( ref this.visibleMember, value ); } }

		internal override void Clear( )
		{
			this.CalendarInfo.Owners.ClearOwners( );
		}

		internal override void AddRow( BoundRow row )
		{
			string key = row[ this.keyMember ] as string;
			if ( string.IsNullOrEmpty( key ) || this.CalendarInfo.Owners.Exists( key ) )
				return;

			Owner owner = this.CalendarInfo.Owners.Add( key, row[ this.nameMember ] as string );
			object visible = row[ this.visibleMember ];
			if ( visible is bool )
				owner.Visible = (bool)visible;
		}
	}

	/// <summary>The binding of the appointments: each row an appointment.</summary>
	public class AppointmentsDataBinding : CalendarInfoDataBindingBase
	{
		private string subjectMember = string.Empty;
		private string descriptionMember = string.Empty;
		private string startDateTimeMember = string.Empty;
		private string endDateTimeMember = string.Empty;
		private string allDayEventMember = string.Empty;
		private string reminderEnabledMember = string.Empty;
		private string reminderIntervalMember = string.Empty;
		private string reminderUnitsMember = string.Empty;
		private string ownerKeyMember = string.Empty;
		private string recurrenceIdMember = string.Empty;
		private string recurrenceMember = string.Empty;
		private string originalStartDateTimeMember = string.Empty;
		private string dataKeyMember = string.Empty;

		internal AppointmentsDataBinding( UltraCalendarInfo calendarInfo ) : base( calendarInfo )
		{
		}

		/// <summary>The field of the subject.</summary>
		public string SubjectMember { get { return this.subjectMember; } set { this.SetMember( ref this.subjectMember, value ); } }

		/// <summary>The field of the description.</summary>
		public string DescriptionMember { get { return this.descriptionMember; } set { this.SetMember( ref this.descriptionMember, value ); } }

		/// <summary>The field of the start.</summary>
		public string StartDateTimeMember { get { return this.startDateTimeMember; } set { this.SetMember( ref this.startDateTimeMember, value ); } }

		/// <summary>The field of the end.</summary>
		public string EndDateTimeMember { get { return this.endDateTimeMember; } set { this.SetMember( ref this.endDateTimeMember, value ); } }

		/// <summary>The field that says whether the appointment lasts whole days.</summary>
		public string AllDayEventMember { get { return this.allDayEventMember; } set { this.SetMember( ref this.allDayEventMember, value ); } }

		/// <summary>The field of the reminder's on/off state (kept; there are no reminders yet).</summary>
		public string ReminderEnabledMember { get { return this.reminderEnabledMember; } set { this.SetMember( ref this.reminderEnabledMember, value ); } }

		/// <summary>The field of the reminder's interval (kept; there are no reminders yet).</summary>
		public string ReminderIntervalMember { get { return this.reminderIntervalMember; } set { this.SetMember( ref this.reminderIntervalMember, value ); } }

		/// <summary>The field of the reminder's units (kept; there are no reminders yet).</summary>
		public string ReminderUnitsMember { get { return this.reminderUnitsMember; } set { this.SetMember( ref this.reminderUnitsMember, value ); } }

		/// <summary>The field of the key of the appointment's owner.</summary>
		public string OwnerKeyMember { get { return this.ownerKeyMember; } set { this.SetMember( ref this.ownerKeyMember, value ); } }

		/// <summary>The field of the id of the recurrence an occurrence belongs to (kept).</summary>
		public string RecurrenceIdMember { get { return this.recurrenceIdMember; } set { this.SetMember( ref this.recurrenceIdMember, value ); } }

		/// <summary>The field of the serialized recurrence (kept).</summary>
		public string RecurrenceMember { get { return this.recurrenceMember; } set { this.SetMember( ref this.recurrenceMember, value ); } }

		/// <summary>The field of an occurrence's original start (kept).</summary>
		public string OriginalStartDateTimeMember { get { return this.originalStartDateTimeMember; } set { this.SetMember( ref this.originalStartDateTimeMember, value ); } }

		/// <summary>The field of the appointment's data key.</summary>
		public string DataKeyMember { get { return this.dataKeyMember; } set { this.SetMember( ref this.dataKeyMember, value ); } }

		internal override void Clear( )
		{
			this.CalendarInfo.Appointments.Clear( );
		}

		internal override void AddRow( BoundRow row )
		{
			object start = row[ this.startDateTimeMember ];
			object end = row[ this.endDateTimeMember ];
			if ( !( start is DateTime ) )
				return;

			DateTime startDateTime = (DateTime)start;
			Appointment appt = new Appointment( startDateTime, end is DateTime ? (DateTime)end : startDateTime );
			appt.Subject = row[ this.subjectMember ] as string ?? string.Empty;
			appt.Description = row[ this.descriptionMember ] as string ?? string.Empty;

			object allDay = row[ this.allDayEventMember ];
			if ( allDay is bool )
				appt.AllDayEvent = (bool)allDay;

			string ownerKey = row[ this.ownerKeyMember ] as string;
			if ( !string.IsNullOrEmpty( ownerKey ) && this.CalendarInfo.Owners.Exists( ownerKey ) )
				appt.Owner = this.CalendarInfo.Owners[ ownerKey ];

			appt.DataKey = row[ this.dataKeyMember ];
			this.CalendarInfo.Appointments.Add( appt );
		}
	}

	/// <summary>The binding of the tasks: each row a task, under the task its parent id names.</summary>
	public class TasksDataBinding : CalendarInfoDataBindingBase
	{
		private string nameMember = string.Empty;
		private string idMember = string.Empty;
		private string projectKeyMember = string.Empty;
		private string startDateTimeMember = string.Empty;
		private string durationMember = string.Empty;
		private string deadlineMember = string.Empty;
		private string milestoneMember = string.Empty;
		private string notesMember = string.Empty;
		private string parentTaskIdMember = string.Empty;
		private string percentCompleteMember = string.Empty;
		private Dictionary<object, Task> tasksById = new Dictionary<object, Task>( );

		internal TasksDataBinding( UltraCalendarInfo calendarInfo ) : base( calendarInfo )
		{
		}

		/// <summary>The field of the name.</summary>
		public string NameMember { get { return this.nameMember; } set { this.SetMember( ref this.nameMember, value ); } }

		/// <summary>The field of the id that subtasks name as their parent.</summary>
		public string IdMember { get { return this.idMember; } set { this.SetMember( ref this.idMember, value ); } }

		/// <summary>The field of the key of the task's project.</summary>
		public string ProjectKeyMember { get { return this.projectKeyMember; } set { this.SetMember( ref this.projectKeyMember, value ); } }

		/// <summary>The field of the start.</summary>
		public string StartDateTimeMember { get { return this.startDateTimeMember; } set { this.SetMember( ref this.startDateTimeMember, value ); } }

		/// <summary>The field of the duration.</summary>
		public string DurationMember { get { return this.durationMember; } set { this.SetMember( ref this.durationMember, value ); } }

		/// <summary>The field of the deadline (kept; the Gantt view draws no deadlines yet).</summary>
		public string DeadlineMember { get { return this.deadlineMember; } set { this.SetMember( ref this.deadlineMember, value ); } }

		/// <summary>The field that marks a milestone (kept; the Gantt view draws no milestones yet).</summary>
		public string MilestoneMember { get { return this.milestoneMember; } set { this.SetMember( ref this.milestoneMember, value ); } }

		/// <summary>The field of the notes.</summary>
		public string NotesMember { get { return this.notesMember; } set { this.SetMember( ref this.notesMember, value ); } }

		/// <summary>The field of the id of the parent task.</summary>
		public string ParentTaskIdMember { get { return this.parentTaskIdMember; } set { this.SetMember( ref this.parentTaskIdMember, value ); } }

		/// <summary>The field of the percent complete (kept; the Gantt view draws no progress yet).</summary>
		public string PercentCompleteMember { get { return this.percentCompleteMember; } set { this.SetMember( ref this.percentCompleteMember, value ); } }

		internal override void Clear( )
		{
			this.tasksById.Clear( );
			this.CalendarInfo.Tasks.Clear( );
		}

		internal override void AddRow( BoundRow row )
		{
			object start = row[ this.startDateTimeMember ];
			if ( !( start is DateTime ) )
				return;

			object duration = row[ this.durationMember ];
			string name = row[ this.nameMember ] as string ?? string.Empty;
			string projectKey = row[ this.projectKeyMember ] as string;
			Project project = !string.IsNullOrEmpty( projectKey ) && this.CalendarInfo.Projects.Exists( projectKey ) ? this.CalendarInfo.Projects[ projectKey ] : null;

			// A subtask is added to the tasks of its parent, which comes before it in the list.
			Task parent;
			object parentId = row[ this.parentTaskIdMember ];
			TasksCollection tasks = null != parentId && this.tasksById.TryGetValue( parentId, out parent ) ? parent.Tasks : this.CalendarInfo.Tasks;

			Task task = tasks.Add( (DateTime)start, duration is TimeSpan ? (TimeSpan)duration : TimeSpan.Zero, name, project );
			task.Notes = row[ this.notesMember ] as string ?? string.Empty;

			object id = row[ this.idMember ];
			if ( null != id )
				this.tasksById[ id ] = task;
		}
	}
}
