/*
 * Hosts a modal, tabbed dialog that edits one task of an UltraGanttView. The constructor builds a
 * working copy of the task, or asks the gantt view for a new one. It fills the shared name and
 * duration editors and hands the dialog to each page through InitDialog. When the duration editor
 * validates, the value is written into the working copy and every page is notified. The OK button
 * writes the name and then calls UpdateTask on each page in GetPages order; a failure keeps the
 * dialog open. Task returns the working copy only after OK, and any non-modal display is refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.Internal;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
    public partial class TaskDialog : Form, ISupportTouchMetrics
    {
        /// <summary>
        /// Working copy that the dialog and its pages edit; btnCancel_Click sets it to null, and
        /// Task hands it out only when DialogResult is OK.
        /// </summary>
        private Task currentTask;
        /// <summary>
        /// Task passed to the constructor, or null when a new task is being created; it decides
        /// whether task settings and the summary rule restrict the shared editors.
        /// </summary>
        private Task existingTask;
        private UltraGanttView ganttViewControl;
        /// <summary>
        /// Re-entrancy guard for txtEditorDuration_Validated, so a nested Validated raised while
        /// the task and pages are being updated returns at once.
        /// </summary>
        private bool isValidatingDuration;

        #region Ctor
        /// <summary>
        /// Same as the full constructor with touch support left off.
        /// </summary>
        public TaskDialog(
            Task task,
            TasksCollection parentTasksCollection,
            UltraGanttView ganttView)
            : this(task, parentTasksCollection, ganttView, false)
        { }

        /// <summary>
        /// The order matters: controls exist only after InitializeComponent, and the pages receive
        /// InitDialog only after currentTask is built, so the dialog they get already exposes a
        /// populated CurrentTask.
        /// </summary>
        public TaskDialog(
            Task task,
            TasksCollection parentTasksCollection,
            UltraGanttView ganttView,
            bool touchEnabled)
        {
            // Checked first because every later step reads the gantt view's CalendarInfo, Project,
            // Grid or default format info.
            if (ganttView == null)
            {
                throw new System.ArgumentNullException("ganttView");
            }

            this.ganttViewControl = ganttView;
            this.InitializeComponent();
            this.existingTask = task;
            UltraCalendarInfo calendarInfo = ganttView.CalendarInfo;
            // A project is passed to the copy only when there is an existing task; a new task is
            // created by CreateNewTask and does not use it.
            Project project = this.existingTask != null ? ganttViewControl.Project : null;

            // initialize the current task from the existing task.
            this.currentTask = this.existingTask != null ?
                new Task(this.existingTask, parentTasksCollection, project, TimeSpan.Zero) :
                this.ganttViewControl.CreateNewTask(parentTasksCollection, -1, this.ganttViewControl.DefaultTaskDuration, false);

            // Receives the working copy by ref, so the reference may be replaced; with a null
            // existing task it works against the task from CreateNewTask.
            Task.InitializeFrom(this.existingTask, ref this.currentTask, calendarInfo);

            // Strings are set before positioning because PositionSharedControls sizes the labels
            // from their measured text; reversing the two would lay out the designer text instead.
            this.InitializeLocalizableDialogStrings();
            this.InitializeSharedControls(this.currentTask);
            this.PositionSharedControls();

            // initialize each pages			
            this.taskInfoDialogGeneralPage.InitDialog(this);
            this.taskInfoDialogPredecessorsPage.InitDialog(this);
            this.taskInfoDialogResourcesPage.InitDialog(this);
            this.taskInfoDialogAdvancedPage.InitDialog(this);
            this.taskInfoDialogNotesPage.InitDialog(this);

            // start at the General page
            this.SelectPage(TaskDialogPage.General);

            // Attached only after every page has been initialized, because the Validated handler
            // calls OnDurationValidated on all of them.
            this.txtEditorDuration.Validated += new System.EventHandler(this.txtEditorDuration_Validated);
            this.txtEditorDuration.ValidationError += new TimeSpanEditorValidationErrorHandler(this.txtEditorDuration_ValidationError);

            // Resolves the duration format the grid uses: the Duration column's editor if it is a
            // TimeSpanEditor, otherwise the grid's shared TimeSpanEditor. For example, with no
            // Duration column the lookup returns null and Grid.TimeSpanEditor is used.
            UltraGridColumn durationColumn = GanttViewUtilities.ColumnFromTaskField(this.ganttViewControl.Grid, TaskField.Duration);

            TimeSpanEditor timeSpanEditor = durationColumn != null && durationColumn.Editor is TimeSpanEditor ?
                durationColumn.Editor as TimeSpanEditor : this.ganttViewControl.Grid.TimeSpanEditor;

            EmbeddableEditorOwnerBase editorOwner = timeSpanEditor != null ? timeSpanEditor.DefaultOwner : null;

            TimeSpanFormatInfo defaultFormatInfo = this.ganttViewControl.DefaultTimeSpanFormatInfo;
            // With an editor owner, the owner-specific format info is resolved against the gantt
            // view default; with no editor or owner, the default is used unchanged.
            TimeSpanFormatInfo resolvedFormatInfo = editorOwner != null ?
                Infragistics.Win.UltraWinGanttView.Grid.GanttViewGrid.TimeSpanEditorDefaultOwner.GetResolvedTimeSpanFormatInfo(editorOwner, defaultFormatInfo) :
                defaultFormatInfo;

            // Overwrites the default format info applied in InitializeSharedControls, so the
            // dialog formats durations the way the grid does.
            this.txtEditorDuration.FormatInfo.InitializeFrom(resolvedFormatInfo);

            // Set last. The setter acts only on a change and the designer leaves the provider
            // disabled, so passing false skips AdjustFormForTouch and keeps the designer layout.
            this.TouchEnabled = touchEnabled;
        }

        /// <summary>
        /// Replaces the editor's error text with a generic grid message built from the rejected
        /// text and the resolved Duration column header, shown with a warning icon.
        /// </summary>
        private void txtEditorDuration_ValidationError(object sender, TimeSpanEditorValidationErrorEventArgs e)
        {
            UltraGridColumn durationColumn = GanttViewUtilities.ColumnFromTaskField(this.ganttViewControl.Grid, TaskField.Duration);
            string durationColumnHeaderText = this.ganttViewControl.GetResolvedColumnHeaderText(TaskField.Duration);
            e.Message = SR.GetString("Grid_Error_MessageBoxText_Generic", e.InvalidText, durationColumnHeaderText);
            e.MessageBoxIcon = MessageBoxIcon.Warning;
        }

        /// <summary>
        /// Pushes the validated duration into the working copy before the pages validate their own
        /// fields, then lets each page refresh anything that depends on it.
        /// </summary>
        private void txtEditorDuration_Validated(object sender, EventArgs e)
        {
            if (this.isValidatingDuration)
            {
                return;
            }

            try
            {
                // We need to manually update the tasks duration before the pages
                // are allowed to validate, since we have the latest duration (but the task object
                // is still out of sync with it.
                //
                this.isValidatingDuration = true;

                UltraTimeSpanEditor editor = sender as UltraTimeSpanEditor;
                // Stores both the TimeSpan and the editor's Format, so a format typed by the user
                // travels with the value.
                this.CurrentTask.SetDuration(editor.TimeSpan, editor.Format);

                // We need to call back to each of the pages after validating
                // the duration, since that may change the duration format, or have other
                // effects that may be needed in the UI.
                //
                List<TaskDialogPageControl> pages = this.GetPages();
                // Pages are notified in GetPages order.
                foreach (TaskDialogPageControl page in pages)
                {
                    page.OnDurationValidated();
                }
            }
            finally
            {
                // Reset in finally so that an exception from SetDuration or a page does not leave
                // the guard set and silence every later validation.
                this.isValidatingDuration = false;
            }
        }
        #endregion //Ctor

        #region ExistingTask
        internal Task ExistingTask
        {
            get { return this.existingTask; }
        }
        #endregion //ExistingTask

        #region CurrentTask
        internal Task CurrentTask
        {
            get { return this.currentTask; }
        }
        #endregion //CurrentTask

        #region Project
        //This property is required to evaluate expressions for Successors and Predecessors
        internal Project Project
        {
            // Read from the working copy, not from the gantt view, so a new task reports whatever
            // project CreateNewTask and InitializeFrom gave it.
            get
            {
                Project _project = this.currentTask.Project;
                return _project;
            }
        }
        #endregion Project

        #region CalendarInfo
        //This property is required as is reuired for Dependency Grid and Predecessor and Successors DialogBox.
        internal UltraCalendarInfo CalendarInfo
        {
            get
            {
                UltraCalendarInfo calenderInfo = this.currentTask.CalendarInfo;
                return calenderInfo;
            }
        }
        #endregion //CalendarInfo

        #region Task
        /// <summary>
        /// The public result: null whenever the dialog did not close with OK, including after
        /// Cancel, which also clears currentTask.
        /// </summary>
        public Task Task
        {
            get
            {
                if (this.DialogResult != DialogResult.OK)
                    return null;

                return this.currentTask;
            }
        }
        #endregion //Task

        #region GanttView
        internal UltraGanttView GanttView
        {
            get { return this.ganttViewControl; }
        }
        #endregion //GanttView

        #region TouchEnabled
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool TouchEnabled
        {
            // Touch state lives entirely in the touch provider; the form keeps no separate flag.
            get
            {
                return this.ultraTouchProvider1.Enabled;
            }
            // An unchanged value returns early, so the layout is recomputed only on a real switch.
            set
            {
                if (this.ultraTouchProvider1.Enabled == value)
                    return;

                this.ultraTouchProvider1.Enabled = value;

                this.AdjustFormForTouch();
            }
        }
        #endregion TouchEnabled

        #region GetPages

        /// <summary>
        /// Builds a new list on each call in the fixed order Advanced, General, Notes,
        /// Predecessors, Resources. That is the order in which btnOK_Click updates the pages and
        /// stops at the first failure, and the order of duration notifications.
        /// </summary>
        internal List<TaskDialogPageControl> GetPages()
        {
            List<TaskDialogPageControl> pages = new List<TaskDialogPageControl>();
            pages.Add(this.taskInfoDialogAdvancedPage);
            pages.Add(this.taskInfoDialogGeneralPage);
            pages.Add(this.taskInfoDialogNotesPage);
            pages.Add(this.taskInfoDialogPredecessorsPage);
            pages.Add(this.taskInfoDialogResourcesPage);

            return pages;
        }
        #endregion //GetPages

        #region InitializeSharedControls

        /// <summary>
        /// Loads the name and duration into the shared editors, then restricts them according to
        /// summary state and the resolved task settings.
        /// </summary>
        private void InitializeSharedControls(Task task)
        {
            this.txtEditorName.Value = task.Name;
            this.txtEditorDuration.FormatInfo.InitializeFrom(this.ganttViewControl.DefaultTimeSpanFormatInfo);
            // The value carries the task's own duration format; Nullable false stops the user from
            // clearing the editor.
            this.txtEditorDuration.Value = new FormattedTimeSpan(task.Duration, task.DurationFormat);
            this.txtEditorDuration.Nullable = false;

            // TFS #141103 - If there are any tasks in the collection that
            // are children of this task, then we need to disable the duration
            // since we don't allow editing the duration of the summary since
            // it's derived from the durations and dates for the child tasks.
            bool isSummary = this.existingTask != null && this.existingTask.IsSummary;

            if (isSummary)
            {
                this.txtEditorDuration.Enabled = false;
            }

            // Only an existing task consults task settings; a new task is never a summary here, so
            // both editors stay editable.
            if (this.existingTask != null)
            {
                // We are editing an existing task. Get task settings for task's dependencies collection.
                ResolvedTaskSettings taskSettings = this.ganttViewControl.GetResolvedTaskSettings(this.ExistingTask);

                // If task settings are disabled, no need to do anymore checks.
                if (!taskSettings.Enabled)
                {
                    // Disables both editors at once, whatever the per-field activations say.
                    this.txtEditorName.Enabled = this.txtEditorDuration.Enabled = false;
                }
                else
                {
                    // Get column available for Name.
                    Activation nameColumnActivation = taskSettings.GetCellActivation(TaskField.Name);

                    // ActivateOnly and Disabled make the Name read-only.
                    switch (nameColumnActivation)
                    {
                        case Activation.ActivateOnly:
                        case Activation.Disabled:
                            this.txtEditorName.ReadOnly = true;
                            break;

                        // NoEdit disables the editor completely, and any other activation leaves
                        // it as it is. Because these switches only add restrictions, a summary
                        // task's disabled duration stays disabled.
                        case Activation.NoEdit:
                            this.txtEditorName.Enabled = false;
                            break;
                    }

                    // Get settings for the Duration Column.
                    Activation durationColumnActivation = taskSettings.GetCellActivation(TaskField.Duration);

                    // ActivateOnly and Disabled make the Duration read-only.
                    switch (durationColumnActivation)
                    {
                        case Activation.ActivateOnly:
                        case Activation.Disabled:
                            this.txtEditorDuration.ReadOnly = true;
                            break;

                        case Activation.NoEdit:
                            this.txtEditorDuration.Enabled = false;
                            break;
                    }
                }
            }
        }
        #endregion //InitializeSharedControls

        #region UpdateTask

        /// <summary>
        /// Writes only the name; the duration was already written by the Validated handler. A
        /// TaskException is returned through exception with false, and any other exception
        /// propagates to the caller.
        /// </summary>
        internal bool UpdateTask(out Exception exception)
        {
            exception = null;

            try
            {
                this.currentTask.Name = this.txtEditorName.Text;
            }
            catch (TaskException e)
            {
                exception = e;
                return false;
            }

            return true;
        }
        #endregion //UpdateTask

        #region Show / ShowDialog
        /// <summary>
        /// Both Show overloads refuse display: the parameterless one forwards to the owner
        /// overload, which always throws, so the dialog can only be shown with ShowDialog.
        /// </summary>
        public new void Show()
        {
            this.Show(null);
        }
        public new void Show(IWin32Window owner)
        {
            throw new NotSupportedException(SR.GetString("TaskDialog_ShowNotSupported"));
        }
        #endregion // Show / ShowDialog

        #region SetPageEnabledState
        /// <summary>
        /// A page the lookup cannot find is ignored.
        /// </summary>
        public void SetPageEnabledState(TaskDialogPage dialogPage, bool enabled)
        {
            UltraTab tab = this.FromTabDialogPage(dialogPage);
            if (tab != null)
                tab.Enabled = enabled;
        }
        #endregion // SetPageEnabledState

        #region SetPageVisibleState
        public void SetPageVisibleState(TaskDialogPage dialogPage, bool visible)
        {
            UltraTab tab = this.FromTabDialogPage(dialogPage);
            if (tab != null)
                tab.Visible = visible;
        }
        #endregion // SetPageVisibleState

        #region SelectPage
        /// <summary>
        /// Returns false for a hidden or disabled tab without changing the selection. Otherwise it
        /// returns true only if the tab actually became both active and selected after the
        /// assignments.
        /// </summary>
        public bool SelectPage(TaskDialogPage dialogPage)
        {
            // check to ensure the page is there and is visible
            UltraTab tab = this.FromTabDialogPage(dialogPage);
            if (tab == null)
            {
                System.Diagnostics.Debug.Fail("Page not supported.");
                return false;
            }
            if (!tab.Visible || !tab.Enabled)
            {
                return false;
            }

            //set it as active, then select
            this.TaskInformationTabControl.ActiveTab = tab;
            this.TaskInformationTabControl.SelectedTab = tab;

            return tab.Active && tab.Selected;
        }
        #endregion // SelectPage

        #region TabHelper
        /// <summary>
        /// Finds the tab whose Key equals the enum name; for example, TaskDialogPage.General gives
        /// "General", the key of the first tab in the designer.
        /// </summary>
        private UltraTab FromTabDialogPage(TaskDialogPage dialogPage)
        {
            int index = this.TaskInformationTabControl.Tabs.IndexOf(dialogPage.ToString());
            return this.TaskInformationTabControl.Tabs[index];
        }
        #endregion // TabHelper

        #region GetValue(DateTime)

        /// <summary>
        /// Attempts to return a DateTime instance from the Value of the 
        /// specified UltraCalendarCombo.
        /// </summary>
        /// <param name="calendarCombo">Calendar control</param>
        /// <returns>DateTime or DateTime.MinValue</returns>
        internal static DateTime GetValue(UltraCalendarCombo calendarCombo)
        {
            // A DateTime value is returned directly, and a string is parsed with
            // DateTime.TryParse. A null combo, a null value, an empty string, any other value type
            // or unparseable text all give DateTime.MinValue, which callers must treat as "no
            // date".
            object value = calendarCombo != null ? calendarCombo.Value : null;

            if (value is DateTime)
                return (DateTime)value;

            DateTime dt = DateTime.MinValue;
            string s = value is string ? value as string : string.Empty;
            if (string.IsNullOrEmpty(s))
                return DateTime.MinValue;

            if (DateTime.TryParse(s, out dt))
                return dt;

            return DateTime.MinValue;
        }
        #endregion //GetValue(DateTime)

        #region InitializeDialog

        private void InitializeLocalizableDialogStrings()
        {
            // initialize localizable strings
            this.tabGeneralPageControl.Tab.Text = SR.GetString("TaskDialog_GeneralTab");
            this.tabPredecessorsPageControl.Tab.Text = SR.GetString("TaskDialog_PredecessorsTab");
            this.tabResourcesPageControl.Tab.Text = SR.GetString("TaskDialog_ResourcesTab");
            this.tabAdvancedPageControl.Tab.Text = SR.GetString("TaskDialog_AdvancedTab");
            this.tabNotesPageControl.Tab.Text = SR.GetString("TaskDialog_NotesTab");

            this.lblName.Text = SR.GetString("TasKDialog_lblName");
            this.lblDuration.Text = SR.GetString("TaskDialog_lblDuration");
            this.Text = SR.GetString("TaskDialog_Title");
            this.btnCancel.Text = SR.GetString("TaskDialog_BtnCancel");
            this.btnOK.Text = SR.GetString("TaskDialog_BtnOK");
        }

        private void PositionSharedControls()
        {
            // Labels sit at y 11 and editors at y 7, since offsetY is used as the editors' y
            // coordinate. For example, a 40-pixel name label puts the name editor at x 17+40+3 =
            // 60, and with its 329-pixel width the duration label lands at 60+329+6 = 395.
            int initialX = 17;
            int initialY = 11;
            int offsetY = 7;
            int offsetX = 3;

            this.lblName.Location = new System.Drawing.Point(initialX, initialY);
            this.lblName.Size = TextRenderer.MeasureText(this.lblName.Text, this.lblName.Font);

            this.txtEditorName.Location = new System.Drawing.Point(this.lblName.Location.X + this.lblName.Width + offsetX, offsetY);

            this.lblDuration.Location =
                new System.Drawing.Point(this.txtEditorName.Location.X + this.txtEditorName.Width + (2 * offsetX), initialY);
            this.lblDuration.Size = TextRenderer.MeasureText(this.lblDuration.Text, this.lblDuration.Font);

            this.txtEditorDuration.Location = new System.Drawing.Point(this.lblDuration.Location.X + this.lblDuration.Width + offsetX, offsetY);
        }
        #endregion //InitializeDialog

        #region Early Event Handlers
        /// <summary>
        /// The name is written first; pages are updated only if that succeeds. The loop ends at the
        /// first page that returns false or reports an exception.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool success = true;
            Exception exception = null;

            // First update the name.
            success = this.UpdateTask(out exception);

            if (success)
            {
                List<TaskDialogPageControl> pages = GetPages();
                foreach (TaskDialogPageControl page in pages)
                {
                    success = page.UpdateTask(out exception);

                    if (!success)
                        break;

                    if (exception != null)
                        break;
                }
            }

            // Without an exception the generic title text doubles as the message. Setting
            // DialogResult to None cancels the OK result set in the designer, so the dialog stays
            // open for correction.
            if (!success)
            {
                string message = exception != null ? exception.Message : SR.GetString("TaskDialog_UpdateFailedTitle");
                UltraMessageBoxManager.Show(message, SR.GetString("TaskDialog_UpdateFailedTitle"));
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Clearing currentTask, together with Task returning null when the result is not OK, means
        /// no edited copy reaches the caller after Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            // Signal caller of this dialog that the user has canceled.
            this.currentTask = null;
        }
        #endregion //Early Event Handlers

        #region OnLoad
        /// <summary>
        /// A second guard against modeless use: because Show is hidden with new rather than
        /// overridden, a call through a Form-typed reference still reaches the base Show, and it is
        /// caught here once the form loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.Modal)
            {
                this.Close();
                throw new NotSupportedException(SR.GetString("TaskDialog_ShowNotSupported"));
            }
        }
        #endregion // OnLoad

        #region Private Methods

        #region AdjustFormForTouch
        /// <summary>
        /// Fixes the form at 650x400, or 650x450 with touch, by setting both minimum and maximum,
        /// and makes ClientSize match the maximum.
        /// </summary>
        private void AdjustFormForTouch()
        {
            this.SuspendLayout();

            bool touchEnabled = this.TouchEnabled;

            Size originalSize = new Size(650, 400);
            this.MinimumSize = this.MaximumSize = !touchEnabled ? originalSize : new Size(650, 450);
            this.ClientSize = this.MaximumSize;

            this.txtEditorDuration.Width = touchEnabled ? 150 : 100;

            // Every page is placed two pixels below the name editor, and each page then adjusts
            // its own controls for the touch state.
            Point pagesLocation = new Point(0, this.txtEditorName.Location.Y + this.txtEditorName.Height + 2);
            this.taskInfoDialogGeneralPage.Location = pagesLocation;
            this.taskInfoDialogPredecessorsPage.Location = pagesLocation;
            this.taskInfoDialogResourcesPage.Location = pagesLocation;
            this.taskInfoDialogAdvancedPage.Location = pagesLocation;
            this.taskInfoDialogNotesPage.Location = pagesLocation;

            this.taskInfoDialogGeneralPage.AdjustFormForTouch(touchEnabled);
            this.taskInfoDialogPredecessorsPage.AdjustFormForTouch(touchEnabled);
            this.taskInfoDialogResourcesPage.AdjustFormForTouch(touchEnabled);
            this.taskInfoDialogAdvancedPage.AdjustFormForTouch(touchEnabled);
            this.taskInfoDialogNotesPage.AdjustFormForTouch(touchEnabled);

            Size btnSize = new Size(75, 23);
            this.btnOK.Size = TouchUtilities.AdjustForTouchMode(this, touchEnabled, btnSize);
            Point okBtnPoint = new Point(465, 304);
            // With touch, OK sits 14 pixels below the General page's bottom edge and Cancel is
            // aligned to it. Without touch, both return to their designer positions at y 304.
            this.btnOK.Location = touchEnabled ? new Point(465, this.taskInfoDialogGeneralPage.Location.Y + this.taskInfoDialogGeneralPage.Height + 14) : okBtnPoint;

            btnSize = new Size(75, 23);
            this.btnCancel.Size = TouchUtilities.AdjustForTouchMode(this, touchEnabled, btnSize);
            Point cancelBtnPoint = new Point(546, 304);
            this.btnCancel.Location = touchEnabled ? new Point(546, this.btnOK.Location.Y) : cancelBtnPoint;

            this.ResumeLayout(true);
        }
        #endregion //AdjustFormForTouch 

        #endregion //Private Methods

        #region ISupportTouchMetrics Members

        /// <summary>
        /// Both touch callbacks recompute the layout from the current TouchEnabled value.
        /// </summary>
        void ISupportTouchMetrics.OnTouchProviderRegistrationChanged(ITouchProvider touchProvider, int touchProviderListVersion)
        {
            this.AdjustFormForTouch();
        }

        void ISupportTouchMetrics.OnTouchProviderStateChange(bool invalidate)
        {
            this.AdjustFormForTouch();
        }

        #endregion
    }
}
