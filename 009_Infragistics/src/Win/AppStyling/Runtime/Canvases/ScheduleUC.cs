/*
 * Hosts four tab pages of schedule views (day and week, single and multi month, timeline, Gantt)
 * that all share one calendar info and one calendar look, and fills them with generated sample
 * data. The Load handler does the real setup, and it runs only once: it wires every view to the
 * shared objects, creates one project, builds an in-memory DataSet with owners, appointments and
 * tasks, and binds those tables to the calendar info. After binding, it adds recurrences and task
 * dependencies through the calendar objects. It also tracks the appointment dialog among the forms
 * owned by the top-level form, so a host can show, hide or close it.
 */
namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    #region Using Directives
    
    using System.Windows.Forms;
    using System;
    using System.Drawing;
    using System.ComponentModel;

	using System.Data;
	using System.Collections.Generic;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Win.UltraWinSpellChecker;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinGanttView;
    #endregion //Using Directives

	/// <summary>
	/// Summary description for ScheduleUC.
	/// </summary>
	[ToolboxItem(false)]		// this is needed for the AppStylist Canvas/SampleSet
	public class ScheduleUC : System.Windows.Forms.UserControl
	{
        #region Private Data Members

        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraDayView ultraDayView1;
        private UltraWeekView ultraWeekView1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraMonthViewSingle ultraMonthViewSingle1;
        private UltraMonthViewMulti ultraMonthViewMulti1;
		private Infragistics.Win.Misc.UltraGridBagLayoutManager ultraGridBagLayoutManager1;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fixed seed for the shared Random, so the generated appointment offsets follow the same
        /// sequence each time the process starts.
        /// </summary>
        private const int randomSeed = 0;
        /// <summary>
        /// Number of timed appointments generated; also the offset that numbers the all-day events
        /// that follow them (15 through 24).
        /// </summary>
        private const int initialAppointmentCount = 15;
        /// <summary>
        /// Static, so every instance draws from one sequence; a second control created in the same
        /// process continues where the first stopped rather than repeating its values.
        /// </summary>
        private static Random rnd = new Random(randomSeed);
        /// <summary>
        /// Owner keys, used both as the Key column of the owners table and as the OwnerKey of
        /// appointments; index 0 also receives the default color scheme and all the all-day events.
        /// </summary>
        private static string[] Owners = new string[] { "Morgan", "Riley" };
        private UltraSpellChecker ultraSpellChecker1;
        private UltraCalendarInfo ultraCalendarInfo1;
        private UltraCalendarLook ultraCalendarLook1;
        /// <summary>
        /// Cached appointment dialog; it is cleared when the calendar info reports the dialog
        /// closed, so the next lookup scans the owned forms again.
        /// </summary>
        private Form appointmentDialog;
		private UltraTabPageControl ultraTabPageControl3;
		private UltraTimelineView ultraTimeLineView;
		private UltraTabPageControl ultraTabPageControl4;
		private UltraGanttView ultraGanttView1;
		/// <summary>
		/// Set at the end of Load so that a repeated Load does not rebuild data, re-add projects or
		/// subscribe the static color event a second time.
		/// </summary>
		private bool hasLoadedData;

        // this function is called by ScheduleCanvas before closing
        public void CloseAppointmentDialog()
        {
            // Without a window handle there is no dialog to close yet, so the owned-form lookup is
            // skipped.
            if (!IsHandleCreated)
                return;

            Form dialog = GetAppointmentDialog();
			if (dialog != null)
				dialog.Close();
        }
		
		/// <summary>
		/// Starts empty and is replaced in Load; bindings are set only after the replacement, so
		/// they point at the filled set.
		/// </summary>
		private DataSet scheduleData = new DataSet();
	
        #endregion //Private Data Members

        #region Constructor

        public ScheduleUC()
        {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            InitializeUI();
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Returns the cached dialog while it is not disposed; otherwise scans the top-level form's
        /// owned forms for the first AppointmentDialog and caches it. Returns null when the control
        /// has no form or no such dialog is open. Load assigns the same top-level form as the
        /// calendar info's DialogOwner.
        /// </summary>
        private Form GetAppointmentDialog()
        {
            if (appointmentDialog != null && !appointmentDialog.IsDisposed)
                return appointmentDialog;

            Form toplevel = this.FindForm();
            if (toplevel != null)
            {
                foreach (Form owned in toplevel.OwnedForms)
                {
                    if (owned is Infragistics.Win.UltraWinSchedule.AppointmentDialog)
                    {
                        appointmentDialog = owned;
                        return owned;
                    }
                }
            }

            return null;
        }

		/// <summary>
        /// Initialize UI strings on the tab controls.
        /// DayWeek/Month tabs
        /// </summary>
		private void InitializeUI()
		{
			// Tab indexes follow the AddRange order in InitializeComponent: day/week, month,
			// timeline, Gantt; only the first three are captioned here.
			ultraTabControl1.Tabs[0].Text = Shared.SR.GetString("Canvases_Schedule_DayWeekTab_Caption");
			ultraTabControl1.Tabs[1].Text = Shared.SR.GetString("Canvases_Schedule_MonthTab_Caption");
			ultraTabControl1.Tabs[2].Text = Shared.SR.GetString("Canvases_Schedule_TimelineViewTab_Caption");
		}

        public UltraCalendarInfo CalendarInfo
        {
            get
            {
                return ultraCalendarInfo1;
            }
            set
            {
                // Unhooks the old instance first, so a replaced calendar info no longer clears
                // this control's dialog cache.
                if (ultraCalendarInfo1 != null)
                    ultraCalendarInfo1.AfterCloseAppointmentDialog -= new AppointmentEventHandler(ultraCalendarInfo1_AfterCloseAppointmentDialog);
                ultraCalendarInfo1 = value;
                // The handler is attached without a null check, so the setter expects a non-null
                // instance. The setter touches only this subscription; Load is what assigns the
                // instance to each view.
                ultraCalendarInfo1.AfterCloseAppointmentDialog += new AppointmentEventHandler(ultraCalendarInfo1_AfterCloseAppointmentDialog);
            }
        }

        public bool AppointmentDialogVisible
        {
            get
            {
                Form appointmentForm = GetAppointmentDialog();

                // False both when no dialog can be found and when one exists but is hidden.
                return appointmentForm != null && appointmentForm.Visible;
            }
            set
            {
                Form appointmentForm = GetAppointmentDialog();

                // Does nothing when no dialog exists or when it is already in the requested state.
                if (appointmentForm != null && appointmentForm.Visible != value)
                    appointmentForm.Visible = value;
            }
        }

        #endregion //Properties

		#region Data Population

		#region CreateAppointmentsDataTable

		/// <summary>
		/// Builds the empty appointments schema. Column names must match the members set in
		/// SetAppointmentBindings. The first five columns are also filled by position in
		/// CreateAppointments, so their order matters.
		/// </summary>
		private DataTable CreateAppointmentsDataTable()
		{
			DataTable appointmentTable = new DataTable();

			appointmentTable.Columns.Add("Subject", typeof(string));
			appointmentTable.Columns["Subject"].DefaultValue = "New Appointment";

			appointmentTable.Columns.Add("StartDateTime", typeof(DateTime));
			// DateTime.Now is read once, when the table is created, so every defaulted row gets
			// that same moment rather than its own time of insertion.
			appointmentTable.Columns["StartDateTime"].DefaultValue = DateTime.Now;

			appointmentTable.Columns.Add("EndDateTime", typeof(DateTime));
			// The default end is one hour after the default start, read from a second call to
			// DateTime.Now.
			appointmentTable.Columns["EndDateTime"].DefaultValue = DateTime.Now.AddHours(1);

			appointmentTable.Columns.Add("Description", typeof(string));

			appointmentTable.Columns.Add("AllDayEvent", typeof(bool));
			appointmentTable.Columns["AllDayEvent"].DefaultValue = false;

			appointmentTable.Columns.Add("ReminderEnabled", typeof(bool));
			appointmentTable.Columns["ReminderEnabled"].DefaultValue = false;

			appointmentTable.Columns.Add("ReminderInterval", typeof(int));
			appointmentTable.Columns.Add("ReminderUnits", typeof(int));

			appointmentTable.Columns.Add("OwnerKey", typeof(string));
			appointmentTable.Columns.Add("RecurrenceId", typeof(Guid));
			appointmentTable.Columns.Add("Recurrence", typeof(byte[]));
			appointmentTable.Columns.Add("OriginalStartDateTime", typeof(DateTime));

			appointmentTable.Columns.Add("DataKey", typeof(string));
			appointmentTable.Columns.Add("AllProperties", typeof(byte[]));

			return appointmentTable;
		}
		#endregion CreateAppointmentsDataTable

		#region CreateOwnersDataTable

		/// <summary>
		/// Owners schema; CreateOwners fills Key, Name, EmailAddress and Visible by position, and
		/// SetOwnerBindings binds all five columns by name.
		/// </summary>
		private DataTable CreateOwnersDataTable()
		{
			DataTable ownerTable = new DataTable();

			ownerTable.Columns.Add("Key", typeof(string));
			ownerTable.Columns.Add("Name", typeof(string));
			ownerTable.Columns.Add("EmailAddress", typeof(string));
			ownerTable.Columns.Add("Visible", typeof(bool));
			ownerTable.Columns.Add("AllProperties", typeof(byte[]));

			return ownerTable;
		}
		#endregion //CreateOwnersDataTable

		#region CreateTasksDataTable

		/// <summary>
		/// Tasks schema; CreateTasks supplies all eleven values by position in exactly this column
		/// order, so inserting or reordering a column shifts every value in those rows.
		/// </summary>
		private DataTable CreateTasksDataTable()
		{
			DataTable tasksTable = new DataTable();

			tasksTable.Columns.Add("Name", typeof(string));
			tasksTable.Columns.Add("Id", typeof(Guid));
			tasksTable.Columns.Add("ProjectKey", typeof(string));
			tasksTable.Columns.Add("StartDateTime", typeof(DateTime));
			tasksTable.Columns.Add("Duration", typeof(TimeSpan));
			tasksTable.Columns.Add("Deadline", typeof(DateTime));
			tasksTable.Columns.Add("MileStone", typeof(bool));
			tasksTable.Columns.Add("Notes", typeof(string));

			tasksTable.Columns.Add("ParentTaskId", typeof(Guid));
			tasksTable.Columns.Add("PercentComplete", typeof(float));
			tasksTable.Columns.Add("AllProperties", typeof(byte[]));
			return tasksTable;
		}

		#endregion //CreateTasksDataTable

		#region CreateScheduleData

		/// <summary>
		/// Builds owners, then appointments, then tasks. Table names must match the strings passed
		/// to SetDataBinding. CreateTasks reads the calendar info's project at index 1, so this
		/// must run after Load has added that project.
		/// </summary>
		private DataSet CreateScheduleData()
		{
			DataSet ds = new DataSet();

			DataTable ownerTable = CreateOwnersDataTable();
			ownerTable.TableName = "Owners";
			CreateOwners(ownerTable);
			ds.Tables.Add(ownerTable);

			DataTable appointmentTable = CreateAppointmentsDataTable();
			appointmentTable.TableName = "Appointments";
			CreateAppointments(appointmentTable);
			ds.Tables.Add(appointmentTable);

			DataTable tasksTable = CreateTasksDataTable();
			tasksTable.TableName = "Tasks";
			CreateTasks(tasksTable);
			ds.Tables.Add(tasksTable);
			return ds;
		}

		#endregion //CreateScheduleData

		#region CreateOwners

		private void CreateOwners(DataTable ownerTable)
		{
			// BeginInit and EndInit bracket the fill; AcceptChanges marks the new rows as
			// unchanged, so the bound calendar sees them as existing data rather than pending
			// inserts.
			ownerTable.BeginInit();

			ownerTable.Rows.Clear();

			// Each owner row gets its key, empty name and email, and Visible set to true;
			// AllProperties is left at its default.
			foreach (string name in Owners)
				ownerTable.Rows.Add(new object[] {name,
												  System.DBNull.Value,
												  System.DBNull.Value,
												  true });

            ownerTable.AcceptChanges();
            ownerTable.EndInit();
		}

		#endregion //CreateOwners

		#region CreateAppointments

		private void CreateAppointments(DataTable appointmentTable)
		{
            // When you are adding rows do NOT modify the datatable
            // since that will send off row change events caching
            // all the latest values. Then when we read from the 
            // row we'll get all those values from the cache.
            //
            appointmentTable.BeginInit();
			// Clearing first makes a repeat call replace rows instead of duplicating them.
			appointmentTable.Rows.Clear();

            for (int i = 0; i < initialAppointmentCount; i++)
            {
                DataRow dataRow = appointmentTable.NewRow();

                // The localized caption is used as a format string with the index as its argument.
                string caption = Shared.SR.GetString("Canvases_Schedule_Appointment_Caption");

                dataRow["Subject"] = string.Format(caption, i.ToString());

				// Next(-10, 10) excludes its upper bound, so starts fall from 10 days before to 9
				// days after now, then move 5 to 179 minutes later. Example: draws of 3 and 60
				// give now plus 3 days and 1 hour.
				DateTime newStart = DateTime.Now.AddDays(rnd.Next(-10, 10));
				newStart = newStart.AddMinutes(rnd.Next(5, 180));

				dataRow["StartDateTime"] = newStart;
				// The duration is a separate draw of 5 to 179 minutes; a draw of 45 gives an end
				// 45 minutes after the start above.
				DateTime newEnd = newStart.AddMinutes(rnd.Next(5, 180));

				dataRow["StartDateTime"] = newStart;
				dataRow["EndDateTime"] = newEnd;

				// Alternates owners: even indexes get the first key and odd indexes the second, so
				// 8 timed appointments go to the first owner and 7 to the second.
				int ownerInd = i % 2;
				dataRow["OwnerKey"] = Owners[ownerInd];

				appointmentTable.Rows.Add(dataRow);
            }

			// 10 all day events from today to tomorrow
			DateTime start = DateTime.Today;
			// Runs from midnight today to midnight tomorrow, so each event spans exactly one day.
			DateTime end = start.AddDays(1);

			string appointmentCaption = Shared.SR.GetString("Canvases_Schedule_Appointment_Caption");

			for (int i = 0; i < 10; i++)
			{            
				string subject = string.Format(appointmentCaption, i + initialAppointmentCount);
				// The values fill Subject, StartDateTime, EndDateTime, Description (null) and
				// AllDayEvent (true) by position; the remaining columns keep their defaults, so
				// ReminderEnabled is false.
				DataRow dataRow = appointmentTable.Rows.Add(new object[] {	subject, start, end, null, true });
				dataRow["OwnerKey"] = Owners[0];
			}

			// As in CreateOwners, the rows are marked unchanged before EndInit.
			appointmentTable.AcceptChanges();
            appointmentTable.EndInit();
		}
		#endregion //CreateAppointments

		#region AddAppointmentRecurrences
		/// <summary>
		/// Works on the calendar info's appointments rather than on the table, so it must run after
		/// SetDataBindings has populated them. It needs at least five appointments; the 25
		/// generated rows cover that.
		/// </summary>
		private void AddAppointmentRecurrances()
		{
			for (int i = 0; i < 5; i++)
			{
				Appointment appt = ultraCalendarInfo1.Appointments[i];
				appt.Recurrence = new AppointmentRecurrence();
				appt.Recurrence.PatternFrequency = RecurrencePatternFrequency.Weekly;
				appt.Recurrence.RangeLimit = RecurrenceRangeLimit.MaximumOccurrenceCount;
				// Each of the five becomes weekly, ending after 5 occurrences, and gets a green
				// bar so it stands out from the others.
				appt.Recurrence.RangeMaxOccurrences = 5;

				appt.BarColor = Color.Green;
			}
		}
		#endregion

		#region CreateTasks

		private void CreateTasks(DataTable tasksTable)
		{
            // Load clears the projects, adds one, and hands index 1 to the Gantt view; reading the
            // same index here puts these tasks in that project.
            string projectKey = ((KeyedSubObjectBase) CalendarInfo.Projects[1]).Key;
			DateTime projectStartDateTime = DateTime.Today.AddDays(1);
			
			string rootTask = Shared.SR.GetString("Canvases_Schedule_GanttView_RootTask");
			string childTask = Shared.SR.GetString("Canvases_Schedule_GanttView_ChildTask");
			string subTask = Shared.SR.GetString("Canvases_Schedule_GanttView_SubTask");
			string mileStone = Shared.SR.GetString("Canvases_Schedule_GanttView_Milestone");
			string projectTaskURL = Shared.SR.GetString("Canvas_Schedule_GanttView_Notes");

			// The two ids are kept so later rows can name them as ParentTaskId, forming a tree:
			// root 1 with children child 1, child 2 and milestone 1, and subtasks 1 and 2 under
			// child 1.
			Guid id1 = Guid.NewGuid(),
				id2 = Guid.NewGuid();
		    tasksTable.Rows.Add(new object[]
				{
					rootTask	+ " 1", id1, projectKey,
					projectStartDateTime, TimeSpan.FromDays(10), projectStartDateTime.AddDays(10), false, projectTaskURL, null, null, null
				});
			tasksTable.Rows.Add(new object[]
				{
					childTask	+ " 1", id2, projectKey,
					projectStartDateTime, TimeSpan.FromDays(5), projectStartDateTime.AddDays(10), false, projectTaskURL, id1, null, null
				});
			// Null entries leave columns empty; here Deadline is empty and PercentComplete is 75.
			tasksTable.Rows.Add(new object[]
				{
					subTask		+ " 1", Guid.NewGuid(), projectKey,
					projectStartDateTime, TimeSpan.FromDays(3), null, false, projectTaskURL, id2, 75f, null
				});
			// Starts two days into the project and lasts two days, so it ends with subtask 1 on
			// day 4.
			tasksTable.Rows.Add(new object[]
				{
					subTask		+ " 2", Guid.NewGuid(), projectKey,
					projectStartDateTime.AddDays(2), TimeSpan.FromDays(2), null, false, projectTaskURL, id2, 50f, null
				});
			tasksTable.Rows.Add(new object[]
				{
					childTask	+ " 2", Guid.NewGuid(), projectKey,
					projectStartDateTime.AddDays(5), TimeSpan.FromDays(1), projectStartDateTime.AddDays(12), false, projectTaskURL, id1, null, null
				});
			tasksTable.Rows.Add(new object[]
				{
					mileStone	+ " 1", Guid.NewGuid(), projectKey,
					projectStartDateTime.AddDays(10), TimeSpan.FromDays(5), null, true, projectTaskURL, id1, null, null
				});

			// The second tree starts a week from today; id1 is reused for its root, so the rows
			// that follow hang under root 2, not root 1.
			projectStartDateTime = DateTime.Today.AddDays(7);
			id1 = Guid.NewGuid();
			tasksTable.Rows.Add(new object[]
				{
					rootTask	+ " 2", id1, projectKey,
					projectStartDateTime, TimeSpan.FromDays(10), projectStartDateTime.AddDays(10), true, projectTaskURL, null, null, null
				});
			tasksTable.Rows.Add(new object[]
				{
					childTask	+ " 3", Guid.NewGuid(), projectKey,
					projectStartDateTime, TimeSpan.FromDays(7), projectStartDateTime.AddDays(10), false, projectTaskURL, id1, 30f, null
				});
			tasksTable.Rows.Add(new object[]
				{
					childTask	+ " 4", Guid.NewGuid(), projectKey,
					projectStartDateTime.AddDays(3), TimeSpan.FromDays(5), projectStartDateTime.AddDays(10), false, projectTaskURL, id1, null, null
				});
			// Duration is left empty for this milestone, unlike milestone 1, which has five days.
			tasksTable.Rows.Add(new object[]
				{
					mileStone	+ " 2", Guid.NewGuid(), projectKey,
					projectStartDateTime.AddDays(10), null, null, true, projectTaskURL, id1, null, null
				});
		}

		#endregion //CreateTasks

		#region AddTaskPredecessors
		/// <summary>
		/// Reads tasks through the Gantt view's project, so it needs the project assigned and the
		/// task bindings in place, which Load provides before calling it.
		/// </summary>
		private void AddTaskPredecessors()
		{
			Project project = this.ultraGanttView1.Project;

			Task task3 = project.TaskFromRowNumber(3);
			Task task4 = project.TaskFromRowNumber(4);
			Task task5 = project.TaskFromRowNumber(5);

			// If any of the three rows is missing, no dependency is added at all.
			if (task3 != null && task4 != null && task5 != null)
			{
				// Adds task 4 to the dependencies of task 3 with a start-to-start link, and to
				// those of task 5 with a finish-to-start link.
				task3.Dependencies.Add(task4, TaskDependencyType.StartStart);
				task5.Dependencies.Add(task4, TaskDependencyType.FinishStart);
			}
		}
		#endregion //AddTaskPredecessors

		#endregion Data Population

		#region Data Binding

		/// <summary>
		/// Appointments, then owners, then tasks; the owner step also assigns the color scheme once
		/// the bound owners exist.
		/// </summary>
		private void SetDataBindings()
		{
			SetAppointmentBindings();
            SetOwnerBindings();
			SetTaskBindings();
		}

		private void SetAppointmentBindings()
		{
            ultraCalendarInfo1.DataBindingsForAppointments.SetDataBinding(this.scheduleData, "Appointments");
            // Each binding uses this control as its binding context, so all three share one
            // context and one position per table.
            ultraCalendarInfo1.DataBindingsForAppointments.BindingContextControl = this;

			ultraCalendarInfo1.DataBindingsForAppointments.SubjectMember = "Subject";
			ultraCalendarInfo1.DataBindingsForAppointments.DescriptionMember = "Description";
			
			ultraCalendarInfo1.DataBindingsForAppointments.StartDateTimeMember = "StartDateTime";
			ultraCalendarInfo1.DataBindingsForAppointments.EndDateTimeMember = "EndDateTime";

			ultraCalendarInfo1.DataBindingsForAppointments.AllDayEventMember = "AllDayEvent";

			ultraCalendarInfo1.DataBindingsForAppointments.ReminderEnabledMember = "ReminderEnabled";
			ultraCalendarInfo1.DataBindingsForAppointments.ReminderIntervalMember = "ReminderInterval";
			ultraCalendarInfo1.DataBindingsForAppointments.ReminderUnitsMember = "ReminderUnits";

			ultraCalendarInfo1.DataBindingsForAppointments.OwnerKeyMember = "OwnerKey";
			ultraCalendarInfo1.DataBindingsForAppointments.RecurrenceIdMember = "RecurrenceId";
			ultraCalendarInfo1.DataBindingsForAppointments.RecurrenceMember = "Recurrence";
			ultraCalendarInfo1.DataBindingsForAppointments.OriginalStartDateTimeMember = "OriginalStartDateTime";
			ultraCalendarInfo1.DataBindingsForAppointments.AllPropertiesMember = "AllProperties";
			ultraCalendarInfo1.DataBindingsForAppointments.DataKeyMember = "DataKey";
		}

		private void SetOwnerBindings()
		{
			ultraCalendarInfo1.DataBindingsForOwners.SetDataBinding(this.scheduleData, "Owners");
			ultraCalendarInfo1.DataBindingsForOwners.BindingContextControl = this;

			ultraCalendarInfo1.DataBindingsForOwners.KeyMember = "Key";
			ultraCalendarInfo1.DataBindingsForOwners.NameMember = "Name";
			ultraCalendarInfo1.DataBindingsForOwners.EmailAddressMember = "EmailAddress";
			ultraCalendarInfo1.DataBindingsForOwners.VisibleMember = "Visible";
			ultraCalendarInfo1.DataBindingsForOwners.AllPropertiesMember = "AllProperties";

            // The owner can be looked up by key only after the owners table is bound. Passing true
            // reserves the blue and black schemes before the default is assigned.
            if (this.ultraCalendarInfo1 != null && this.ultraCalendarInfo1.Owners.Exists("Morgan"))
                AssignDefaultColorScheme(ultraCalendarInfo1.Owners["Morgan"],
                                            ultraCalendarLook1, 
                                            true);

		}

		private void SetTaskBindings()
		{
			CalendarInfo.DataBindingsForTasks.SetDataBinding(scheduleData, "Tasks");
			CalendarInfo.DataBindingsForTasks.BindingContextControl = this;

			CalendarInfo.DataBindingsForTasks.NameMember = "Name";
			CalendarInfo.DataBindingsForTasks.IdMember = "Id";
			CalendarInfo.DataBindingsForTasks.ProjectKeyMember = "ProjectKey";
			CalendarInfo.DataBindingsForTasks.StartDateTimeMember = "StartDateTime";
			CalendarInfo.DataBindingsForTasks.DurationMember = "Duration";
			CalendarInfo.DataBindingsForTasks.DeadlineMember = "Deadline";
			CalendarInfo.DataBindingsForTasks.MilestoneMember = "MileStone";
			CalendarInfo.DataBindingsForTasks.NotesMember = "Notes";

			CalendarInfo.DataBindingsForTasks.ParentTaskIdMember = "ParentTaskId";
			CalendarInfo.DataBindingsForTasks.PercentCompleteMember = "PercentComplete";

			CalendarInfo.DataBindingsForTasks.AllPropertiesMember = "AllProperties";
		}
		#endregion Data Binding

		#region Initialize Schedule Runtime Properties

		/// <summary>
		/// Sets view behaviour after the views share the calendar info, and before data is bound.
		/// </summary>
		private void InitializeScheduleProperties()
		{
			this.ultraCalendarInfo1.AllowRecurringAppointments = true;
			this.ultraCalendarInfo1.Owners.UnassignedOwner.Visible = false;

			this.ultraDayView1.GroupingStyle = DayViewGroupingStyle.SplitGroupedDaysHorizontally;
			this.ultraDayView1.ColumnScrolling = DayViewColumnScrolling.DisplayWholeColumns;
			// Owners are split horizontally and two columns are kept in view, one per generated
			// owner.
			this.ultraDayView1.PreferredInViewColumnCount = 2;

			// Increase the size of the all days area and limit it's height
			this.ultraDayView1.AllDayEventAreaPreferredMaxHeight = 100;
			this.ultraDayView1.AllDayEventAreaScrolling = AllDayEventAreaScrolling.Always;

            // Add Owner name to bar 
            this.ultraWeekView1.OwnerDisplayStyle = OwnerDisplayStyle.SingleOwner;
            this.ultraMonthViewSingle1.OwnerDisplayStyle = OwnerDisplayStyle.SingleOwner;

			this.ultraDayView1.CalendarLook.SelectedAppointmentAppearance.BackColor = SystemColors.Highlight;

			// Initialize Timeline tab
			// Set the caption of the primary interval
			this.ultraTimeLineView.PrimaryInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_PrimaryIntervalCaption");

			// Each interval gets a localized label; the hour, day, week, month and year intervals
			// are added after the primary interval.
			DateTimeInterval minuteInterval = new TimeInterval(30, TimeIntervalUnits.Minutes);
			minuteInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_MinuteCaption");
			DateTimeInterval hourInterval = new TimeInterval(00, TimeIntervalUnits.Hours);
			hourInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_HourCaption");
			DateTimeInterval dayInterval = new DateInterval(0, DateIntervalUnits.Days);
			dayInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_DayCaption");
			DateTimeInterval weekInterval = new DateInterval(0, DateIntervalUnits.Weeks);
			weekInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_WeekCaption");
			DateTimeInterval monthInterval = new DateInterval(0, DateIntervalUnits.Months);
			monthInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_MonthCaption");
			DateTimeInterval yearInterval = new DateInterval(0, DateIntervalUnits.Years);
			yearInterval.LabelText = Shared.SR.GetString("Canvases_Schedule_TimelineView_YearCaption");

			this.ultraTimeLineView.AdditionalIntervals.Add(hourInterval);
			this.ultraTimeLineView.AdditionalIntervals.Add(dayInterval);
			this.ultraTimeLineView.AdditionalIntervals.Add(weekInterval);
			this.ultraTimeLineView.AdditionalIntervals.Add(monthInterval);
			this.ultraTimeLineView.AdditionalIntervals.Add(yearInterval);

			// Scrolls the timeline to 08:00 on the active day.
			this.ultraTimeLineView.EnsureDateTimeVisible(this.CalendarInfo.ActiveDay.Date.Date.AddHours(8));
        }

		#endregion //Initialize Schedule Runtime Properties

		#region ScheduleUC_Load

		/// <summary>
		/// The order of steps matters: views are wired first, then the project exists before
		/// CreateScheduleData reads it, bindings come before the recurrences that use bound
		/// appointments, and the Gantt project is set before dependencies are added.
		/// </summary>
		private void ScheduleUC_Load(object sender, EventArgs e)
		{
			if (this.hasLoadedData)
				return;

			// Creates a look only when none exists, and gives that one instance to all six views
			// so they share a single appearance.
			if (this.ultraCalendarLook1 == null)
			{
				this.ultraCalendarLook1 = new UltraCalendarLook();
				this.ultraDayView1.CalendarLook = this.ultraCalendarLook1;
				this.ultraMonthViewMulti1.CalendarLook = this.ultraCalendarLook1;
				this.ultraMonthViewSingle1.CalendarLook = this.ultraCalendarLook1;
				this.ultraWeekView1.CalendarLook = this.ultraCalendarLook1;
                this.ultraTimeLineView.CalendarLook = this.ultraCalendarLook1;
				this.ultraGanttView1.CalendarLook = this.ultraCalendarLook1;
			}
			// The event is static and holds a reference to this control until Dispose removes the
			// handler.
			Office2007ColorTable.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);
			if (this.ultraCalendarInfo1 != null)
			{
				this.ultraDayView1.CalendarInfo = this.ultraCalendarInfo1;
				this.ultraMonthViewMulti1.CalendarInfo = this.ultraCalendarInfo1;
				this.ultraMonthViewSingle1.CalendarInfo = this.ultraCalendarInfo1;
				this.ultraWeekView1.CalendarInfo = this.ultraCalendarInfo1;

				this.ultraCalendarInfo1.SpellCheckerForActivityDescription = this.ultraSpellChecker1;
				this.ultraCalendarInfo1.SpellCheckerForAppointmentSubject = this.ultraSpellChecker1;
                // The top-level form becomes the dialog owner; GetAppointmentDialog searches that
                // form's owned forms.
                this.ultraCalendarInfo1.DialogOwner = this.FindForm();
                this.ultraTimeLineView.CalendarInfo = this.ultraCalendarInfo1;
                this.ultraGanttView1.CalendarInfo = this.ultraCalendarInfo1;
			}			
			
			// Clearing projects and tasks before adding makes index 1 the project added here.
			ultraCalendarInfo1.Projects.Clear();
			Project project1 = ultraCalendarInfo1.Projects.Add("Project 1", DateTime.Today);

            // Clear out any UCI Tasks that aren't part of the project
			ultraCalendarInfo1.Tasks.Clear();

            // The Gantt view shows the project added above, which CreateTasks also uses for every
            // task row.
            ultraGanttView1.Project = ultraCalendarInfo1.Projects[1];

			scheduleData = CreateScheduleData();
			InitializeScheduleProperties();
			SetDataBindings();
			AddAppointmentRecurrances();
			AddTaskPredecessors();

			// Set only after every step succeeds, so a failure part way leaves the flag false.
			this.hasLoadedData = true;

		}

		#endregion //ScheduleUC_Load

        #region ultraCalendarInfo1_AfterCloseAppointmentDialog

        private void ultraCalendarInfo1_AfterCloseAppointmentDialog(object sender, AppointmentEventArgs e)
        {
            // Drops the cached reference so a later lookup finds the next dialog instead of a
            // closed one.
            appointmentDialog = null;
        }
        #endregion //ultraCalendarInfo1_AfterCloseAppointmentDialog

        #region OnOffice2007ColorSchemeChanged
        // When the color scheme changes refetch our default scheme.
        //
		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
		{
			// Passes false because the blue and black schemes were already reserved when the
			// owners were bound; only the default scheme is reassigned here.
			if (this.ultraCalendarInfo1 != null && this.ultraCalendarInfo1.Owners.Exists("Morgan"))
                AssignDefaultColorScheme(ultraCalendarInfo1.Owners["Morgan"],
                                            ultraCalendarLook1,
                                            false);
		}
        #endregion //OnOffice2007ColorSchemeChanged
        
        #region AssignDefaultColorScheme
        private void AssignDefaultColorScheme(Owner owner,
                                              UltraCalendarLook calendarLook,
                                              bool reserveDefaultSchemes)
        {
            // Returns without change when either argument is null, for example before a look
            // exists.
            if (owner == null || calendarLook == null)
                return;

            Outlook2007ColorSchemeCollection schemes = calendarLook.Outlook2007ColorSchemes;

            // to ensure that we can always get the same two color schemes...
            // disallow the auto assignment of the other color schemes available
            // we could have just used the first and second elements but by using
            // the specific instances we can see that color schemes are disabled in
            // auto assignment
            //
            if (reserveDefaultSchemes)
            {
                schemes.DisallowAutoAssignment(schemes.BaseColorBlue);
                schemes.DisallowAutoAssignment(schemes.BaseColorBlack);
            }

            // Gives the owner whatever the look currently reports as its default scheme; a color
            // scheme change can alter that, which is why the change handler calls this method
            // again.
            owner.Outlook2007ColorScheme = schemes.DefaultScheme;
        } 
        #endregion
        
        #region Designer Code
        protected override void Dispose(bool disposing)
		{
            // The look is disposed on both disposing and finalizing calls, then nulled so a second
            // Dispose skips it.
            if (this.ultraCalendarLook1 != null)
            {
                this.ultraCalendarLook1.Dispose();
                this.ultraCalendarLook1 = null;
            }
            
            // Removal works with a new delegate because delegates compare equal when their target
            // and method match; this releases the static event's hold on the control.
            Office2007ColorTable.ColorSchemeChanged -= new EventHandler(OnOffice2007ColorSchemeChanged);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }            
            }
			// The base class runs last, after the look and the event subscription are gone.
			base.Dispose(disposing);
		}
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleUC));
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinSchedule.TimeInterval timelineTimeInterval = new Infragistics.Win.UltraWinSchedule.TimeInterval();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraDayView1 = new Infragistics.Win.UltraWinSchedule.UltraDayView();
            this.ultraWeekView1 = new Infragistics.Win.UltraWinSchedule.UltraWeekView();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraMonthViewSingle1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
            this.ultraMonthViewMulti1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTimeLineView = new Infragistics.Win.UltraWinSchedule.UltraTimelineView();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGanttView1 = new Infragistics.Win.UltraWinGanttView.UltraGanttView();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraGridBagLayoutManager1 = new Infragistics.Win.Misc.UltraGridBagLayoutManager(this.components);
            this.ultraSpellChecker1 = new Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraWeekView1)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTimeLineView)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGanttView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraSpellChecker1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraDayView1);
            this.ultraTabPageControl1.Controls.Add(this.ultraWeekView1);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ultraDayView1
            // 
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.WeightX = 1;
            gridBagConstraint4.WeightY = 1;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraDayView1, gridBagConstraint4);
            resources.ApplyResources(this.ultraDayView1, "ultraDayView1");
            this.ultraDayView1.Name = "ultraDayView1";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraDayView1, new System.Drawing.Size(408, 430));
            // 
            // ultraWeekView1
            // 
            this.ultraWeekView1.DayDisplayStyle = Infragistics.Win.UltraWinSchedule.DayDisplayStyleEnum.WeekDayNumbers;
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.WeightX = 1;
            gridBagConstraint5.WeightY = 1;
            this.ultraGridBagLayoutManager1.SetGridBagConstraint(this.ultraWeekView1, gridBagConstraint5);
            resources.ApplyResources(this.ultraWeekView1, "ultraWeekView1");
            this.ultraWeekView1.Name = "ultraWeekView1";
            this.ultraGridBagLayoutManager1.SetPreferredSize(this.ultraWeekView1, new System.Drawing.Size(388, 430));
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraMonthViewSingle1);
            this.ultraTabPageControl2.Controls.Add(this.ultraMonthViewMulti1);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // ultraMonthViewSingle1
            // 
            resources.ApplyResources(this.ultraMonthViewSingle1, "ultraMonthViewSingle1");
            this.ultraMonthViewSingle1.Name = "ultraMonthViewSingle1";
            this.ultraMonthViewSingle1.WeekHeaderDisplayStyle = Infragistics.Win.UltraWinSchedule.WeekHeaderDisplayStyle.NumberOnly;
            // 
            // ultraMonthViewMulti1
            // 
            this.ultraMonthViewMulti1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.ultraMonthViewMulti1, "ultraMonthViewMulti1");
            this.ultraMonthViewMulti1.MonthDimensions = new System.Drawing.Size(1, 3);
            this.ultraMonthViewMulti1.Name = "ultraMonthViewMulti1";
            this.ultraMonthViewMulti1.WeekNumbersVisible = true;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraTimeLineView);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraTimeLineView
            // 
            this.ultraTimeLineView.ColumnWidth = 0;
            resources.ApplyResources(this.ultraTimeLineView, "ultraTimeLineView");
            this.ultraTimeLineView.Name = "ultraTimeLineView";
            this.ultraTimeLineView.PrimaryInterval = timelineTimeInterval;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGanttView1);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // ultraGanttView1
            // 
            resources.ApplyResources(this.ultraGanttView1, "ultraGanttView1");
            this.ultraGanttView1.GridAreaWidth = 200;
            this.ultraGanttView1.GridSettings.SelectionOverlayBorderColor = System.Drawing.SystemColors.Highlight;
            this.ultraGanttView1.Name = "ultraGanttView1";
            this.ultraGanttView1.VerticalSplitterAppearance = null;
            this.ultraGanttView1.VerticalSplitterMinimumResizeWidth = 10;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraGridBagLayoutManager1
            // 
            this.ultraGridBagLayoutManager1.ContainerControl = this.ultraTabPageControl1;
            // 
            // ultraSpellChecker1
            // 
            this.ultraSpellChecker1.ContainingControl = this;
            // 
            // ScheduleUC
            // 
            this.Controls.Add(this.ultraTabControl1);
            this.Name = "ScheduleUC";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ScheduleUC_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDayView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraWeekView1)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewMulti1)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTimeLineView)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGanttView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraSpellChecker1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
