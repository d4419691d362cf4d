using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinMaskedEdit;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A MonthCalendar derived drop-down control that is displayed when a DateTimeEditor's drop-down button is clicked.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class MonthDropDown : MonthCalendar
    {
        // MCM_GETCURRENTVIEW
        private const int MCM_GETCURRENTVIEW = 4118;

        private DateTimeEditor editor;
        internal System.Windows.Forms.Timer dropdownButtonTimer;
        internal bool valueWasInvalidOnDropDown;
        private DateTime? lastAutomaticallySelectedDate;
        protected Control ownerControl;
        internal bool dateWasSelectedByUser;
        internal bool isInOnDateChanged;
        private MonthCalendar.HitArea lastMouseDownHitArea;
        private MonthDropDown.MonthCalendarView previousView = MonthCalendarView.Undefined;
        private System.Int32 currentView;
        private bool isInViewChanged;
        private DateTime originalSelectedDate = DateTime.Now;

        /// <summary>
        /// The CalendarView enum specifies the current view of the control. 
        /// </summary>
        internal enum MonthCalendarView
        {
            /// <summary>
            /// Calendar view cannot be recognized
            /// </summary>
            Undefined = -1,

            /// <summary>
            /// Calendar has 'month' view type
            /// </summary>
            Month,

            /// <summary>
            /// Calendar has 'year' view type
            /// </summary>
            Year,

            /// <summary>
            /// Calendar has 'decade' view type
            /// </summary>
            Decade,

            /// <summary>
            /// Calendar has 'century' view type
            /// </summary>
            Century
        }

        /// <summary>
        /// Initializes a new instance of the MonthDropDown class.
        /// </summary>
        public MonthDropDown(DateTimeEditor editor)
        {
            this.editor = editor;
            this.MaxSelectionCount = 1;

            // Reading Handle creates the native control now. VerifyCurrentView does nothing
            // without a handle, and SendMessage needs one.
            IntPtr hWnd = this.Handle; // Force handle creation
        }

        internal void DoDropDown(EmbeddableUIElementBase element)
        {
            this.editor = element.Editor as DateTimeEditor;
            this.ownerControl = element.Owner.GetControl(element.OwnerContext);

            // Apply StyleSetting to the MonthDropDown
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps1 = AppearancePropFlags.BackColor |
                                                  AppearancePropFlags.ForeColor |
                                                  AppearancePropFlags.FontName |
                                                  AppearancePropFlags.FontBold |
                                                  AppearancePropFlags.FontItalic |
                                                  AppearancePropFlags.FontUnderline |
                                                  AppearancePropFlags.FontStrikeout |
                                                  AppearancePropFlags.FontSize |
                                                  AppearancePropFlags.Cursor;
            // Get the resolved AppearanceData for the specific UserControl element
            EmbeddableEditorOwnerBase owner = editor.ElementBeingEdited.Owner;
            object ownerContext = editor.ElementBeingEdited.OwnerContext;

            ResolutionOrderInfo resolutionOrder;
            UIRole role = StyleUtilities.GetRole(owner, ownerContext, "DotNetMonthDropDown", out resolutionOrder);
            // Resolution order: the style's leading pass, then the owner's drop-down appearance if
            // UseControlInfo is set, then the style's trailing pass.
            StyleUtilities.ResolveAppearance(true, resolutionOrder, role, ref appearance, ref requestedProps1, RoleState.Normal);

            // Obey UseControlInfo setting for the ResolutionOrder
            bool resolved = false;
            if (resolutionOrder.UseControlInfo)
                resolved = owner.ResolveAppearance(editor.ElementBeingEdited.OwnerContext, ref appearance, ref requestedProps1, EmbeddableEditorArea.DropDown);

            StyleUtilities.ResolveAppearance(false, resolutionOrder, role, ref appearance, ref requestedProps1, RoleState.Normal);

            // The owner's general appearance is used only when the drop-down area resolution did
            // not report success.
            if (resolved == false)
                owner.ResolveAppearance(editor.ElementBeingEdited.OwnerContext, ref appearance, ref requestedProps1);

            EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(editor.ElementBeingEdited.OwnerContext);
            EmbeddableEditorBase.MergeDisplayStyleAppearance(displayStyle, ref appearance, ref requestedProps1, this.editor.ElementBeingEdited);

            // Colours are forced to alpha 255 unless the control supports a transparent back
            // colour. For example, ARGB (128, 10, 20, 30) becomes (255, 10, 20, 30).
            appearance.BackColor = this.VerifyColorOpacity(appearance.BackColor);
            appearance.ForeColor = this.VerifyColorOpacity(appearance.ForeColor);

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                this.BackColor = appearance.BackColor;

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                this.ForeColor = appearance.ForeColor;

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
                this.Cursor = appearance.Cursor;

            // Apply StyleSetting title appearance onto the MonthDropdown
            UIRole contentAreaRole = StyleUtilities.GetRole(owner, ownerContext, "DotNetMonthDropDownTitle", out resolutionOrder);
            AppearanceData titleAppearance = new AppearanceData();
            AppearancePropFlags requestedProps2 = AppearancePropFlags.BackColor |
                                                  AppearancePropFlags.ForeColor;
            StyleUtilities.ResolveAppearance(true, resolutionOrder, contentAreaRole, ref titleAppearance, ref requestedProps2, RoleState.Normal);
            StyleUtilities.ResolveAppearance(false, resolutionOrder, contentAreaRole, ref titleAppearance, ref requestedProps2, RoleState.Normal);

            if (titleAppearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                this.TitleBackColor = titleAppearance.BackColor;

            if (titleAppearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                this.TitleForeColor = titleAppearance.ForeColor;

            this.Font = this.ownerControl != null ? this.ownerControl.Font : this.Font;

            // The font from the appearance is built on the owner control's font. The control gets
            // a clone and the temporary font is disposed.
            Font font = appearance.FontData.CreateFont(this.Font);
            if (font != null)
                this.Font = font.Clone() as Font;

            if (font != null)
                font.Dispose();

            // Determine if we should go right to left
            bool rightToLeft = element.RightToLeftResolved;

            this.RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
            // RightToLeftLayout also mirrors the calendar's layout, not just its text direction.
            this.RightToLeftLayout = rightToLeft;

            // Find out where to show the drop down
            Size size = this.Size;

            Rectangle rect = element.DrawingRect;
            // The drop-down anchors at the element's bottom-left corner, then moves by the owner's
            // offset.
            Point pt = new Point(rect.Left, rect.Bottom);

            pt = element.Owner.GetControl(element.OwnerContext).PointToScreen(pt);

            Size offset = element.Owner.GetDropDownListOffset(element.OwnerContext);
            pt.X += offset.Width;
            pt.Y += offset.Height;

            // Right alignment lines up the right edges. Centre alignment lines up the midpoints.
            // For example, an element 100 wide and a month 230 wide moves X left by 130 for Right
            // and by 65 for Centre.
            if (this.editor.DropDownListAlignment == DropDownListAlignment.Right)
                pt.X -= this.SingleMonthSize.Width - rect.Width;
            else if (this.editor.DropDownListAlignment == DropDownListAlignment.Center)
                pt.X = pt.X + rect.Width / 2 - this.SingleMonthSize.Width / 2;

            // Set the current date for the MonthCalendar. If the editor's
            // value is not a valid date, use Today
            DateTime currentDate = DateTime.Today;
            // The instance is reused, so per-drop-down state is reset here.
            this.valueWasInvalidOnDropDown = false;

            bool validEditorValue = false;
            object baseValue = null;
            if (this.editor.IsValid)
            {
                baseValue = this.editor.EditorWithMaskValue;

                // A null or DBNull value counts as invalid. The calendar then opens on today and
                // the invalid flag is set.
                if (baseValue != null && baseValue != DBNull.Value)
                {
                    validEditorValue = true;
                }
            }

            if (validEditorValue)
            {
                string editorValueAsString = baseValue as string;

                // A mask used for the date generates a string, so get the text
                // in the editor's mask mode before parsing it.
                if (editorValueAsString != null)
                {
                    // DateTime conversion info
                    string formatString = null;
                    IFormatProvider provider = null;

                    this.editor.ElementBeingEdited.Owner.GetFormatInfo(this.editor.ElementBeingEdited.OwnerContext, out formatString, out provider);

                    try
                    {
                        if (this.editor.ElementBeingEdited != null)
                        {
                            string mask;
                            MaskMode maskMode;
                            MaskMode promptCharsMaskMode;
                            MaskMode otherMaskMode;
                            this.editor.ElementBeingEdited.Owner.GetMaskInfo( this.editor.ElementBeingEdited.OwnerContext, out mask, out maskMode, out promptCharsMaskMode, out otherMaskMode );
                            
                            // With a mask, the value is first replaced by the editor's text in its
                            // own mask mode. That text is then parsed with the owner's format
                            // provider. A parse failure falls back to today and sets the invalid
                            // flag.
                            if ( null != mask )
                            {
                                // Use the same mask mode used in the editor.
                                string result = this.editor.GetText( maskMode );

                                if ( null != result )
                                    editorValueAsString = result;
                            }
                        }

                        currentDate = DateTime.Parse(editorValueAsString, provider);
                    }
                    catch
                    {
                        currentDate = DateTime.Today;
                        this.valueWasInvalidOnDropDown = true;
                    }
                }
                else
                {
                    try
                    {
                        // A value that is neither a string nor a DateTime makes the cast throw.
                        // That is handled like an unparsable string.
                        currentDate = (DateTime)baseValue;
                    }
                    catch
                    {
                        currentDate = DateTime.Today;
                        this.valueWasInvalidOnDropDown = true;
                    }
                }
            }
            else
                this.valueWasInvalidOnDropDown = true;

            // The MinDate and MaxDate we should use here are the actual min/max date as
            // used by the EditInfo
            object actualMinVal = editor.EditInfo.CalculateTrueMinValue();
            object actualMaxVal = editor.EditInfo.CalculateTrueMaxValue();

            // When the editor's true limit is not a DateTime, the editor's MinDate or MaxDate is
            // used instead.
            DateTime actualMinDate = actualMinVal is DateTime ? (DateTime)actualMinVal : editor.MinDate;
            DateTime actualMaxDate = actualMaxVal is DateTime ? (DateTime)actualMaxVal : editor.MaxDate;

            // The MinDate and MaxDate setters throw when the value falls outside the range the
            // calendar supports or crosses the other limit, and the error is swallowed so the old
            // limit stays. MinDate is set before MaxDate, so a new MinDate later than the previous
            // MaxDate is kept out, even when the new MaxDate would have allowed it.
            try { this.MinDate = actualMinDate; }
            catch { }
            try { this.MaxDate = actualMaxDate; }
            catch { }

            // Only assign the value to the calendar if it falls in the valid range
            if (currentDate >= actualMinDate && 
                currentDate <= actualMaxDate &&
                currentDate >= this.MinDate &&
                currentDate <= this.MaxDate)
            {
                this.SelectionEnd = this.SelectionStart = currentDate;
            }
            else if (currentDate < actualMinDate ||
                     currentDate < this.MinDate)
            {
                // A date below the range opens on the later of the calendar's MinDate and the
                // editor's MinDate. A date above it opens on actualMaxDate.
                if (this.MinDate > editor.MinDate)
                    this.SelectionStart = this.SelectionEnd = this.MinDate;
                else
                    this.SelectionStart = this.SelectionEnd = editor.MinDate;
            }
            else
                this.SelectionStart = this.SelectionEnd = actualMaxDate;

            Rectangle rectElement = element.Control.RectangleToScreen(rect);

            this.dateWasSelectedByUser = false;
            // The opening date is recorded after clamping. Close-up and mouse-up compare the
            // selection against it.
            this.originalSelectedDate = this.SelectionStart;
            
            // Use the DropDownManager to handle the drop-down
            DropDownManager.DropDown(element.Owner.GetControl(element.OwnerContext), this, null, new EventHandler(this.OnDropDownManagerCloseUp), rectElement, size, pt, false);
            // 8 is the Win32 SW_SHOWNA command, which shows the window without activating it.
            NativeWindowMethods.ShowWindow(this.Handle, 8);

            DateTimeEditorDropDownButtonUIElement button = element.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as
                DateTimeEditorDropDownButtonUIElement;

            if (button != null)
            {
                // This is a one-shot timer. After 150 ms it repaints the drop-down button as
                // MouseOver, then unhooks and disposes itself.
                this.dropdownButtonTimer = Utilities.CreateTimer();

                this.dropdownButtonTimer.Tick += new EventHandler(this.OnDropDownButtonTimerTick);

                this.dropdownButtonTimer.Interval = 150;
                this.dropdownButtonTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Called when the tick occurs on the dropdownButtonTimer. This is used to invalidate
        /// the EditorWithCombo's DropDown button because of a problem with properly showing the
        /// normal state. (the grid really should call DirtyMetrics on the ButtonBase element which
        /// it does call but it does not dirty the children (probably up top) which it should do)
        /// </summary>
        internal void OnDropDownButtonTimerTick(object sender, EventArgs e)
        {
            if (this.editor.ElementBeingEdited != null)
            {
                DateTimeEditorDropDownButtonUIElement dropDownButton = this.editor.ElementBeingEdited.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)) as
                    DateTimeEditorDropDownButtonUIElement;

                if (dropDownButton != null)
                {
                    dropDownButton.ButtonState = UIElementButtonState.MouseOver;
                    dropDownButton.Invalidate();
                }
            }

            this.dropdownButtonTimer.Tick -= new EventHandler(this.OnDropDownButtonTimerTick);

            this.dropdownButtonTimer.Dispose();
            this.dropdownButtonTimer = null;
        }

        // Called when a drop down is closed using the DropDownManager
        internal void OnDropDownManagerCloseUp(object sender, EventArgs e)
        {
            // When the value was invalid and the user picked the same date it opened on, the
            // calendar raises no DateChanged. The change is raised here so the editor still
            // receives the date.
            if (this.valueWasInvalidOnDropDown &&
                this.SelectionStart == this.originalSelectedDate.Date &&
                this.dateWasSelectedByUser)
            {
                this.OnDateChanged(new DateRangeEventArgs(this.SelectionStart, this.SelectionEnd));
            }

            // The DropDownManager is already closing, so it is not asked to close again.
            this.DoCloseUp(false, true);
        }

        internal void DoCloseUp(bool closeDropDownManager, bool callEditorCloseUp)
        {
            EmbeddableUIElementBase element = this.editor.ElementBeingEdited;
            // With no element being edited, the control saved at drop-down is used.
            Control control = element != null ? element.Owner.GetControl(element.OwnerContext) : this.ownerControl;

            if (closeDropDownManager)
            {
                DropDownManager.CloseDropDown(control);
            }

            if (callEditorCloseUp && this.editor != null)
                this.editor.CloseUp();

            // MonthDropDowns get re-used, so we do not want to dispose them.
            // Use the DateTimeEditor's CacheForDisposal method to delay disposal until the next time the
            // CloseUp method is called
            this.editor.CacheForDisposal(this);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The editor's KeyDown is raised first, so handlers can mark the key handled and stop
            // all processing here.
            if (this.editor.ElementBeingEdited != null)
                this.editor.ElementBeingEdited.Editor.RaiseKeyDownEvent(e);

            if (e.Handled)
                return;

            // If we are not in edit mode then close the drop-down
            if (this.editor.ElementBeingEdited == null ||
                this.editor.ElementBeingEdited.Editor.IsInEditMode == false)
            {
                this.DoCloseUp(true, true);
                e.Handled = true;

                return;
            }

            //Close MonthCalendar drop-down on Ctrl+Down/Ctrl+Up/F4

            if ((e.KeyData & Keys.Control) == Keys.Control &&
                ((e.KeyData & Keys.Down) == Keys.Down ||
                 (e.KeyData & Keys.Up) == Keys.Up) ||
                (e.KeyData == Keys.F4))
            {
                this.DoCloseUp(true, true);
                e.Handled = true;
                return;
            }

            bool closeDropDown = false;

            MonthCalendarView calendarCurrentView = this.CurrentView;
            bool isNotMonthView = (calendarCurrentView != MonthCalendarView.Month && calendarCurrentView != MonthCalendarView.Undefined);

            switch (e.KeyData)
            {
                // close drop-down on enter only if current view is month
                // or the view cannot be recognized
                case Keys.Enter:
                    // In the year, decade or century view, Enter moves down a view instead of
                    // closing.
                    closeDropDown = !isNotMonthView;
                    break;

                // Esc closes the drop-down
                case Keys.Escape:
                    closeDropDown = true;
                    break;
            }

            if (closeDropDown)
            {
                this.DoCloseUp(true, true);
                e.Handled = true;
            }

            // The base handler still runs after a close.
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (this.editor.ElementBeingEdited != null)
                this.editor.ElementBeingEdited.Editor.RaiseKeyUpEvent(e);

            if (e.Handled)
                return;

            bool isNavigationKey = (e.KeyData == Keys.Up) ||
                                   (e.KeyData == Keys.Down) ||
                                   (e.KeyData == Keys.Left) ||
                                   (e.KeyData == Keys.Right);

            // Arrow keys only move the selection. Other keys such as Enter may change the view, so
            // the view is queried again.
            if (!isNavigationKey)
            {
                this.VerifyCurrentView();
            }

            base.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.editor.ElementBeingEdited != null)
                this.editor.ElementBeingEdited.Editor.RaiseKeyPressEvent(e);

            if (e.Handled)
                return;

            base.OnKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            MonthCalendar.HitTestInfo hitTestInfo = this.HitTest(e.X, e.Y);

            if (hitTestInfo != null)
            {
                MonthCalendar.HitArea ha = hitTestInfo.HitArea;

                // A press on the title background that follows a press on Nowhere (the field's
                // initial value) sets the view to Year at once, ahead of the native query.
                if (this.lastMouseDownHitArea == MonthCalendar.HitArea.Nowhere &&
                    ha == MonthCalendar.HitArea.TitleBackground)
                {
                    if (Utilities.IsVista)
                    {
                        this.SetCurrentViewMember(1);
                    }
                }

                this.lastMouseDownHitArea = ha;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A press that began on the year title does not count as a date pick on release.
            if (this.lastMouseDownHitArea != MonthCalendar.HitArea.TitleYear)
            {
                MonthCalendar.HitTestInfo hitTestInfo = this.HitTest(e.X, e.Y);

                if (hitTestInfo.HitArea == MonthCalendar.HitArea.Date ||
                    hitTestInfo.HitArea == MonthCalendar.HitArea.NextMonthDate ||
                    hitTestInfo.HitArea == MonthCalendar.HitArea.PrevMonthDate ||
                    (hitTestInfo.HitArea == MonthCalendar.HitArea.TodayLink && this.TodayDate <= this.MaxDate && this.TodayDate >= this.MinDate))
                {
                    // Since DateChanged isn't called when the user picks the same
                    // date in the calendar, we need to set our flag here.
                    //
                    if (this.valueWasInvalidOnDropDown)
                    {
                        if (hitTestInfo.HitArea == MonthCalendar.HitArea.Date ||
                            (hitTestInfo.HitArea == MonthCalendar.HitArea.TodayLink && Utilities.IsVista))
                        {
                            if (this.SelectionStart == this.originalSelectedDate.Date)
                                this.dateWasSelectedByUser = true;
                        }
                    }

                    // A date that was selected automatically while changing the view
                    // is reported once the user clicks a date in the month view.
                    if (hitTestInfo.HitArea == MonthCalendar.HitArea.Date &&
                        (int)this.CurrentView == (int)MonthCalendarView.Month &&
                        this.lastAutomaticallySelectedDate != null)
                    {
                        DateRangeEventArgs e2 = new DateRangeEventArgs(this.lastAutomaticallySelectedDate.Value, this.lastAutomaticallySelectedDate.Value);
                        this.OnDateChanged(e2);
                        this.lastAutomaticallySelectedDate = null;
                    }

                    // Only close the drop down when the click happened in the month view.
                    bool closeDropDown = this.currentView == (int)MonthCalendarView.Month;

                    if (closeDropDown)
                        this.DoCloseUp(true, true);
                }
            }

            base.OnMouseUp(e);

            if (Utilities.IsVista)
            {
                this.VerifyCurrentView();
            }
        }

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);

            // When the value is invalid, or the raw text is empty and the same date
            // was picked, DateChanged is not raised, so call the OnDateChanged method here.
            if (!this.editor.IsValid || (string.IsNullOrEmpty(this.editor.GetText(MaskMode.Raw)) && drevent.Start == drevent.End && drevent.Start == this.SelectionStart))
            {
                this.OnDateChanged(new DateRangeEventArgs(drevent.Start, drevent.End));
            }
        }

        protected override void OnDateChanged(DateRangeEventArgs e)
        {
            // There may be cases where the user clicks in the month calendar but
            // no DateChanged is raised, so verify whether the view has changed.
            this.VerifyCurrentView();

            // Dates are written only while the view is Month and no ViewChanged handler is
            // running. This keeps picks made in the year, decade or century views from reaching
            // the editor.
            if (this.isInViewChanged || (int)this.CurrentView != (int)MonthCalendarView.Month)
                return;

            DateTime date = e.Start;

            // Ensure that date is between MinDate and MaxDate.
            if (date > this.MaxDate)
            {
                // This keeps the reported date inside the calendar's own range before it is stored
                // as SelectionEnd.
                date = this.MaxDate;
            }
            else if (date < this.MinDate)
            {
                date = this.MinDate;
            }

            this.SelectionEnd = date;

            // When no date was selected automatically by a view change, nothing
            // is done for the editor's last drop down.
            if (!this.lastAutomaticallySelectedDate.HasValue && (object)this == (object)editor.lastMonthDropDown)
                return;

            this.lastAutomaticallySelectedDate = null;

            switch ((MonthCalendarView)this.CurrentView)
            {
                // If we had previously transitioned from a different view we 
                // need to remember the date the user selected so we don't do 
                // anything when the user navigates up and then movesback down
                // to a date.
                case MonthCalendarView.Year:
                case MonthCalendarView.Decade:
                case MonthCalendarView.Century:
                    this.lastAutomaticallySelectedDate = e.Start;
                    return;
            }

            // The flag and the suspended close-on-deactivate cover writing the value into the
            // editor. The finally block resumes closing and raises the base event even on the
            // early return when no element is being edited.
            try
            {
                this.isInOnDateChanged = true;
                DropDownManager.SuspendCloseOnDeactivate();
                this.dateWasSelectedByUser = true;

                if (this.editor.ElementBeingEdited == null)
                    return;

                if (this.editor.IsDroppedDown)
                    this.editor.RaiseSelectionChangedEvent();

                DateTime newDate = e.Start;
                try
                {
                    object baseValue = this.editor.EditorWithMaskValue;
                    if (baseValue != DBNull.Value)
                    {
                        // Ensure we preserve the time from any previous valid value
                        DateTime selectedDate = (DateTime)baseValue;
                        // The old time of day is kept only when it is not exactly midnight. For
                        // example, a previous value of the 3rd at 14:30 and a pick of the 5th
                        // gives the 5th at 14:30. A null or non-DateTime value makes the cast
                        // throw, and newDate is then kept unchanged.
                        if (!(selectedDate.Hour == 0 && selectedDate.Minute == 0 && selectedDate.Second == 0 && selectedDate.Millisecond == 0))
                        {
                            newDate = new DateTime(newDate.Year, newDate.Month, newDate.Day,
                                selectedDate.Hour, selectedDate.Minute, selectedDate.Second, selectedDate.Millisecond);
                        }
                    }
                }
                catch
                {
                }

                // We should not allow the date to be set outside of the min/max, otherwise
                // it can mess up the SelectionEnd and will not clean up properly when clearing
                // the value in the grid
                DateTime minDate = this.editor.MinDate;
                // This clamps against the editor's own limits, not the calendar's. MaxDate is
                // checked only when the date is not below MinDate.
                if (newDate < minDate)
                    newDate = minDate;
                else
                {
                    DateTime maxDate = this.editor.MaxDate;
                    if (newDate > maxDate)
                        newDate = maxDate;
                }

                this.editor.EditorWithMaskValue = newDate;

                // Child elements are marked dirty so the new value is repainted.
                if (this.editor.ElementBeingEdited != null)
                    this.editor.ElementBeingEdited.DirtyChildElements();
            }
            finally
            {
                base.OnDateChanged(e);
                this.isInOnDateChanged = false;
                DropDownManager.ResumeCloseOnDeactivate();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // For consistency, if we are not in edit mode we don't
            // want to route this key.
            if (this.editor == null || !editor.IsInEditMode)
                return false;

            // Keys that the MonthCalendar, the owner's key mappings
            // or the DateTimeEditor treat as input keys are routed to the control.
            if (base.IsInputKey(keyData))
                return true;

            // A key counts as input if the calendar, the owner's key mappings or the
            // DateTimeEditor claim it.
            if (this.editor.ElementBeingEdited.Owner.IsKeyMapped(keyData, this.editor.ElementBeingEdited))
                return true;

            if (this.editor.IsInputKey(keyData))
                return true;

            return false;
        }

        internal Color VerifyColorOpacity(Color color)
        {
            if (this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                return color;

            return Color.FromArgb(255, color);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        internal MonthCalendarView CurrentView
        {
            get
            {
                // The current view is only reported on Vista or later. Otherwise it is Undefined,
                // which Enter treats like the month view.
                return Utilities.IsVista ? (MonthCalendarView)this.currentView : MonthCalendarView.Undefined;
            }
        }

        internal event EventHandler ViewChanged;

        private void OnViewChanged()
        {
            bool oldIsInViewChanged = this.isInViewChanged;
            try
            {
                // While this flag is set, OnDateChanged ignores date changes caused by the view
                // switch. The old value is restored, not cleared, so nested calls keep the outer
                // state.
                this.isInViewChanged = true;

                if (this.ViewChanged != null)
                    this.ViewChanged(this, EventArgs.Empty);
            }
            finally
            {
                this.isInViewChanged = oldIsInViewChanged;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // 0x20000 is the Keys.Control flag. With Ctrl held, the wheel switches views. The
            // check is posted so it runs after the native control has handled the message.
            bool isControlPressed = 131072 == (((int)ModifierKeys) & 0x20000);

            // With the Ctrl key pressed the wheel changes the view, so check
            // the view after the message has been processed.
            if (isControlPressed)
                this.BeginInvoke(new MethodInvoker(this.VerifyCurrentView));
        }

        private void VerifyCurrentView()
        {
            if (!this.IsHandleCreated)
                return;

            int oldView = this.currentView;

            // MCM_GETCURRENTVIEW returns 0 to 3 for month, year, decade and century. This matches
            // the order of MonthCalendarView.
            IntPtr ptr = NativeWindowMethods.SendMessageApi(
                this.Handle, MCM_GETCURRENTVIEW, IntPtr.Zero, IntPtr.Zero);

            this.SetCurrentViewMember(ptr.ToInt32());

            // ViewChanged is raised later through BeginInvoke, so handlers run after the current
            // message is finished.
            if (oldView != this.currentView)
                this.BeginInvoke(new MethodInvoker(this.OnViewChanged));
        }

        private void SetCurrentViewMember(System.Int32 currentView)
        {
            if (currentView != this.currentView)
            {
                // previousView stores the CurrentView property, not the raw field, so it is
                // Undefined before Vista.
                this.previousView = this.CurrentView;
                this.currentView = currentView;
            }
        }

        /// <summary>
        /// Sets the date that was selected automatically while the view changed.
        /// </summary>
        internal void SetLastAutomaticallySelectedDate(DateTime date)
        {
            this.lastAutomaticallySelectedDate = date;
        }

        internal MonthCalendarView PreviousView
        {
            get
            {
                return Utilities.IsVista ? this.previousView : MonthCalendarView.Undefined;
            }
        }
    }
}
