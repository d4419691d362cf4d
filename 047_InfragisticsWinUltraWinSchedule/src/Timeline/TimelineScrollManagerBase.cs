/*
 * Maps a timeline's horizontal scroll position onto a scroll bar and onto the columns visible on
 * screen, keeping that position as whole minutes since DateTime.MinValue. Scroll bar events go
 * through OnScroll_Horizontal into OnHorizontalScroll, which turns each event into a new minute
 * value, snaps it to an enabled date and a logical day, and raises a range-changed hook when the
 * value moved. Programmatic moves go through Scroll, SynchronizeHScroll and
 * EnsureDateTimeVisibleHelper. Scroll bar metrics are rebuilt lazily: DirtyHorizontalMetrics sets
 * a flag, and VerifyHorizontalMetrics recomputes the limits and re-centres the thumb.
 * GetVisibleDateTimeRange derives the visible range from the minute value, and
 * CalculateColumnPositions caches header rectangles per interval until ClearColumnPositionCache is
 * called. Vertical scrolling, notification and event raising are empty virtual members here, so
 * they do nothing unless overridden.
 */
using System;
using Infragistics.Win.Touch;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
    /// <summary>
    /// Owns the lazily created horizontal ScrollBarInfo and the minute-based scroll position for
    /// one timeline control. The constructor hooks the control's Resize event and Dispose unhooks
    /// it.
    /// </summary>
    internal class TimelineScrollManagerBase
    {
        /// <summary>
        /// Pairs one header cell's bounds with the time span it covers. CalculateColumnPositions
        /// builds these, and the first/last header checks read them back.
        /// </summary>
        internal class ColumnPositioningHelper
        {
            /// <summary>
            /// Not set by the constructor; IsFirstOrLastButtonHeader compares it by reference
            /// against a header element.
            /// </summary>
            public ColumnHeaderUIElement Element;
            public System.Drawing.Rectangle Rect = System.Drawing.Rectangle.Empty;
            public DateTime Start = DateTime.MinValue;
            /// <summary>
            /// CalculateColumnPositions passes the next start minus one second, so End is the last
            /// second inside the span and not an exclusive end.
            /// </summary>
            public DateTime End = DateTime.MinValue;

            public ColumnPositioningHelper(System.Drawing.Rectangle rect, DateTime start, DateTime end)
            {
                this.Rect = rect;
                this.Start = start;
                this.End = end;
            }

            /// <summary>
            /// Gives the rectangle followed by "start-end". The "hh" pattern is a 12-hour clock
            /// with no AM/PM marker, so 09:00 and 21:00 print alike.
            /// </summary>
            public override string ToString()
            {
                return string.Format(
                    "{0} {1}",
                    this.Rect,
                    string.Format(
                        "{0}-{1}",
                        this.Start.ToString("MM/dd/yy hh:mm"),
                        this.End.ToString("MM/dd/yy hh:mm")
                    )
                );
            }
        }

        /// <summary>
        /// Tells VerifyForLogicalDay which boundary to pick when a position falls outside the
        /// logical day. Forward goes to the next day's start and Backward to the previous day's
        /// end.
        /// </summary>
        internal enum LogicalDayScrollDirectionBias
        {
            Forward,
            Backward
        }

        #region Private variables

        /// <summary>
        /// Source of the owning control, the intervals, the metrics, the scroll settings and the
        /// calendar info used throughout.
        /// </summary>
        private ITimelineControl timelineControl = null;
        /// <summary>
        /// Stays null until the HScrollBarInfo getter first runs; read that getter rather than this
        /// field so the metrics are checked.
        /// </summary>
        private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo hScrollBar = null;

        /// <summary>
        /// Scroll sets this only for UIAction.Unknown and clears it in a finally block.
        /// OnScroll_Horizontal skips Notify while it is true.
        /// </summary>
        internal bool isScrollingProgrammatically = false;
        /// <summary>
        /// This is the real scroll position; the thumb value is only relative to it. The base is
        /// DateTime.MinValue, so one day past that base is 1440.
        /// </summary>
        private ulong valueInMinutes = 0; // ToScrollUnits(minDate)

        /// <summary>
        /// Written as a side effect of reading HorizontalSmallChange.
        /// </summary>
        private uint minutesPerTick = 0;
        /// <summary>
        /// Starts true so that the first VerifyHorizontalMetrics fills in the scroll bar's limits
        /// and changes.
        /// </summary>
        private bool hScrollDirty = true;

        /// <summary>
        /// After the first call, GetVisibleDateTimeRange passes this same instance to Modify and
        /// returns it again instead of creating a new range.
        /// </summary>
        private DateTimeRange visibleDateTimeRange;
        /// <summary>
        /// Header rectangles keyed by interval. Secondary intervals are added in VisibleIntervals
        /// order and the primary interval is added last.
        /// </summary>
        private System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>> columnPositioningHelpers = null;
        /// <summary>
        /// While true and the dictionary exists, CalculateColumnPositions returns at once and
        /// ignores the bounds it is given.
        /// </summary>
        private bool useCachedColumnPositions = false;

        #endregion //Private variables

        /// <summary>
        /// The handler keeps this object reachable from the control until Dispose removes it.
        /// </summary>
        internal TimelineScrollManagerBase(ITimelineControl timelineControl)
        {
            this.timelineControl = timelineControl;

            // A null Control skips the subscription; Dispose checks for null the same way.
            UltraScheduleControlBase scheduleControl = this.timelineControl.Control;

            if (scheduleControl != null)
                scheduleControl.Resize += new EventHandler(OnTimelineAreaResize);
        }

        #region Internal methods

        #region HScrollBarInfo

        /// <summary>
        /// The first read builds the bar with the control's look and wires the Scroll and
        /// ValueChanged handlers. Every read then runs VerifyHorizontalMetrics, so callers never
        /// see stale limits.
        /// </summary>
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo HScrollBarInfo
        {
            get
            {
                if (this.hScrollBar == null)
                {
                    this.hScrollBar = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(
                        this.timelineControl.Control, System.Windows.Forms.Orientation.Horizontal,
                        this.timelineControl.Control.Appearances);

                    this.hScrollBar.ScrollBarLook = this.timelineControl.CalendarLook.ScrollBarLook;
                    this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(OnScroll_Horizontal);
                    this.hScrollBar.ValueChanged += new EventHandler(this.OnHorizontalScrollValueChanged);
                }

                // VerifyHorizontalMetrics reads this getter again. It clears hScrollDirty before
                // doing so, which stops the nested call from rebuilding a second time.
                this.VerifyHorizontalMetrics();

                return this.hScrollBar;
            }
        }
        #endregion //HScrollBarInfo

        #region OnScroll_Horizontal

        /// <summary>
        /// Handles the scroll bar's own Scroll event. The scroll is always applied; Notify is
        /// skipped for EndScroll and while a programmatic scroll is running.
        /// </summary>
        private void OnScroll_Horizontal(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            this.OnHorizontalScroll(e);

            if (!isScrollingProgrammatically && e.Type != System.Windows.Forms.ScrollEventType.EndScroll)
                this.Notify(System.Windows.Forms.Orientation.Horizontal, e.Type, UIAction.Scroll);
        }
        #endregion //OnScroll_Horizontal

        #region Notify

        /// <summary>
        /// Empty here, so notifications have no effect unless a subclass overrides this.
        /// </summary>
        internal virtual void Notify(System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType, UIAction action)
        {
        }
        #endregion //Notify

        #region OnHorizontalScroll

        /// <summary>
        /// Turns one scroll event into a new valueInMinutes. Step events under Month or Year
        /// resolution move by calendar months or years through GetHorizontalScrollValue. Every
        /// other event moves by a minute delta chosen per event type, then snaps to an enabled
        /// date, bounds thumb releases and aligns to the logical day.
        /// RaiseVisibleDateTimeRangeChanged fires only when the minute value actually changed.
        /// </summary>
        private void OnHorizontalScroll(System.Windows.Forms.ScrollEventArgs args)
        {
            UltraScheduleControlBase scheduleControl = this.timelineControl.Control;
            bool raiseDateRangeChanged = false;

            System.Windows.Forms.ScrollEventType type = args.Type;
            // This difference is in scroll bar units. Its sign gives the direction, except that
            // decrement types force a backward direction further down.
            int argsDelta = (args.NewValue - args.OldValue);
            bool negating = argsDelta < 0; // TFS45189 - Changed to use change in position to be more consistent between forward and reverse scrolling
            // This starts as the raw thumb movement; most event types below replace it with a
            // fixed minute step.
            ulong nonNegativeDelta = (ulong)System.Math.Abs(argsDelta);

            ulong newValueScrollDelta = 0;
            // Despite its name, newValueScrollDelta receives an absolute minute value and not a
            // delta. When this returns false it equals the current value.
            bool adjustByMinutes = this.GetHorizontalScrollValue(this.valueInMinutes, type, out newValueScrollDelta);

            if (adjustByMinutes)
            {
                raiseDateRangeChanged = this.valueInMinutes != newValueScrollDelta;
                this.SetValueInMinutes(newValueScrollDelta);
            }
            else
            {
                // Reading the property also refreshes minutesPerTick as a side effect.
                int horzSmallChange = HorizontalSmallChange; // HorizontalSmallChange sets this.minutesPerTick
                int horzLargeChange = this.HorizontalLargeChange;
                // MaximumDragValue is the highest value the thumb can reach. It serves as the
                // target for Last and as the end test for small steps.
                int maxDragValue = this.HScrollBarInfo.MaximumDragValue;
                int minValue = hScrollBar.Minimum;
                bool groupSlotsScroll = false;

                if (type == System.Windows.Forms.ScrollEventType.SmallDecrement ||
                    type == System.Windows.Forms.ScrollEventType.LargeDecrement)
                    negating = true;

                switch (type)
                {
                    // First and Last only rewrite args.NewValue. nonNegativeDelta keeps the raw
                    // difference from above, so the minute value moves by that many minutes.
                    case System.Windows.Forms.ScrollEventType.First:
                        args.NewValue = minValue;
                        break;
                    case System.Windows.Forms.ScrollEventType.Last:
                        args.NewValue = maxDragValue;
                        break;
                    // Small steps move by HorizontalSmallChange minutes, whatever the thumb did. A
                    // zero thumb delta while sitting at either end sets groupSlotsScroll.
                    case System.Windows.Forms.ScrollEventType.SmallIncrement:
                    case System.Windows.Forms.ScrollEventType.SmallDecrement:
                        nonNegativeDelta = (ulong)horzSmallChange;
                        if (argsDelta == 0) // When negative nonNegativeDelta != 0, but 0 means the end has been reached
                        {
                            if (args.NewValue >= maxDragValue ||
                                args.NewValue <= minValue)
                                groupSlotsScroll = true;
                        }
                        break;
                    // Large steps use HorizontalLargeChange minutes. With no LargeChange setting,
                    // that is the number of fully visible columns times the column span.
                    case System.Windows.Forms.ScrollEventType.LargeIncrement:
                    case System.Windows.Forms.ScrollEventType.LargeDecrement:
                        nonNegativeDelta = (ulong)horzLargeChange;
                        break;
                    // A thumb drag moves one small step per event, in the direction the thumb
                    // moved, however far it moved. With a 60-minute small change, a jump from 500
                    // to 800 advances the position 60 minutes; a zero delta leaves it unchanged.
                    case System.Windows.Forms.ScrollEventType.ThumbPosition:
                    case System.Windows.Forms.ScrollEventType.ThumbTrack:
                        if (nonNegativeDelta > 0)
                            nonNegativeDelta = (ulong)horzSmallChange;
                        break;
                    // EndScroll only adds a view dirty here. The raw thumb difference is still
                    // applied below.
                    case System.Windows.Forms.ScrollEventType.EndScroll:
                        this.NotifyHorizontalScroll();
                        break;
                }

                // The result only records whether the minute value differed. The date snapping
                // below can set it too.
                raiseDateRangeChanged = this.SetValueInMinutes(negating ? this.valueInMinutes - nonNegativeDelta : this.valueInMinutes + nonNegativeDelta);

                DateTime originalValueDateTime = this.FromScrollUnits(this.valueInMinutes);
                DateTime enabledDate = originalValueDateTime;

                // If the new position falls on a date the control reports as disabled, the
                // position jumps to the date returned in enabledDate.
                if (ElementUtilities.EnabledStateFromDateRange(scheduleControl, originalValueDateTime, originalValueDateTime, false, out enabledDate) == false)
                {
                    bool raiseValue = this.SetValueInMinutes(this.ToScrollUnits(enabledDate));
                    raiseDateRangeChanged |= raiseValue;
                }

                // Make sure the value isn't set beyond whats allowed - Only do for ThumbPosition, otherwise dragging will slam against the end
                if (args.Type == System.Windows.Forms.ScrollEventType.ThumbPosition)
                    this.VerifyScrollValue(System.Windows.Forms.Orientation.Horizontal, args);

                // If we landed mid logical day in the future, then we need to make sure to get to the correct start, but
                // only works when logical day is set
                this.VerifyForLogicalDay(ref this.valueInMinutes, (negating) ? LogicalDayScrollDirectionBias.Backward : LogicalDayScrollDirectionBias.Forward);

                // Re-enters this method with a synthetic EndScroll. Old and new values match here,
                // so the inner call adds zero minutes. It dirties the view and re-runs the
                // enabled-date and forward logical-day checks.
                if (groupSlotsScroll)
                {
                    System.Windows.Forms.ScrollEventArgs newArgs = new System.Windows.Forms.ScrollEventArgs(
                        System.Windows.Forms.ScrollEventType.EndScroll, args.OldValue, args.NewValue);

                    this.OnHorizontalScroll(newArgs);
                }
            }

            // Fires once per event, covering both the calendar path and the minute path.
            if (raiseDateRangeChanged)
                this.RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason.ScrollPosition, UIAction.Scroll);
        }
        #endregion //OnHorizontalScroll

        #region VerifyForLogicalDay

        /// <summary>
        /// Verifies this.valueInMinutes while considering the logical day.
        /// </summary>
        /// <returns>true if this.valueInMinutes was modified; false otherwise</returns>
        internal bool VerifyForLogicalDay()
        {
            return this.VerifyForLogicalDay(ref this.valueInMinutes, LogicalDayScrollDirectionBias.Forward);
        }

        /// <summary>
        /// Does nothing unless the primary interval supports logical days and a duration other than
        /// the default is configured. Otherwise it moves a position that lies outside the logical
        /// day's extent to a boundary picked by the bias. Returns true only when the value was
        /// rewritten.
        /// </summary>
        private bool VerifyForLogicalDay(ref ulong valueInMinutes, LogicalDayScrollDirectionBias bias)
        {
            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
            if (primaryInterval.SupportsLogicalDay == false)
                return false;

            // The same conversion as FromScrollUnits, applied to the ref argument instead of the
            // field.
            DateTime normalizedScrollPosition = DateTime.MinValue.AddMinutes(valueInMinutes);
            DateTime logicalDayStart = normalizedScrollPosition.Date;
            DateTime logicalDayEnd = normalizedScrollPosition.Date;
            TimeSpan logicalDayOffset = TimeSpan.Zero;
            TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;

            bool success = UltraScheduleControlBase.GetLogicalDayExtent(this.timelineControl.CalendarInfo, this.timelineControl.PrimaryInterval,
                normalizedScrollPosition, out logicalDayStart, out logicalDayEnd, out logicalDayOffset, out logicalDayDuration,
                this.timelineControl.SupportsOnlyEvenlyDivisibleOffsets);

            // A failed extent lookup, or a logical day of exactly the default duration, leaves the
            // value untouched.
            if (success == false || logicalDayDuration == UltraCalendarInfo.defaultLogicalDayDuration)
                return false;

            DateTime skipScrollPosition = normalizedScrollPosition;
            // The helper may move skipScrollPosition itself. A false result means it did not, and
            // the fallback below decides.
            bool found = TimeInterval.VerifyForLogicalDay(ref skipScrollPosition, logicalDayStart, logicalDayEnd, logicalDayOffset, logicalDayDuration,
                bias == LogicalDayScrollDirectionBias.Forward, primaryInterval.NormalSpan);

            // If nothing was found, we should verify if we should be someplace else
            //
            if (found == false)
            {
                TimeSpan normalizedScrollTOD = normalizedScrollPosition.TimeOfDay;

                switch (bias)
                {
                    case LogicalDayScrollDirectionBias.Forward:
                        if (normalizedScrollPosition > logicalDayEnd)
                            skipScrollPosition = logicalDayStart.AddDays(1.0);
                        else if (normalizedScrollPosition < logicalDayStart)
                            skipScrollPosition = logicalDayStart;
                        break;

                    case LogicalDayScrollDirectionBias.Backward:
                        if (normalizedScrollPosition > logicalDayEnd)
                            skipScrollPosition = logicalDayEnd;
                        else if (normalizedScrollPosition < logicalDayStart)
                            skipScrollPosition = logicalDayEnd.AddDays(-1.0);
                        break;
                }
            }

            // The adjusted date is stored back as whole minutes since DateTime.MinValue, which
            // drops any seconds.
            if (skipScrollPosition != normalizedScrollPosition)
            {
                valueInMinutes = (uint)(skipScrollPosition.Subtract(DateTime.MinValue).TotalMinutes);
                return true;
            }

            return false;
        }
        
        #endregion //VerifyForLogicalDay

        #region NotifyHorizontalScroll

        /// <summary>
        /// Handles both EndScroll and the tail of Scroll by dirtying the control element.
        /// </summary>
        private void NotifyHorizontalScroll()
        {
            this.DirtyView();
        }
        #endregion //NotifyHorizontalScroll

        #region OnVerticalScroll

        /// <summary>
        /// Empty in the base, which has no vertical scrolling.
        /// </summary>
        internal virtual void OnVerticalScroll(System.Windows.Forms.ScrollEventArgs args)
        {
        }
        #endregion //OnVerticalScroll

        #region HScrollValueInMinutes

        /// <summary>
        /// Returns the raw position in minutes since DateTime.MinValue; FromScrollUnits turns it
        /// back into a date.
        /// </summary>
        public ulong HScrollValueInMinutes
        {
            get
            {
                return this.valueInMinutes;
            }
        }
        #endregion //HScrollValueInMinutes

        #region SynchronizeHScroll

        /// <summary>
        /// Uses UIAction.Unknown as the action reported with the range-changed event.
        /// </summary>
        internal void SynchronizeHScroll(DateTime dateTime, bool centerScrollThumb, bool fireEvent)
        {
            this.SynchronizeHScroll(dateTime, centerScrollThumb, fireEvent, UIAction.Unknown);
        }

        /// <summary>
        /// Moves the scroll position to dateTime and then places the thumb. The minute value is set
        /// first and snapped to the logical day in the direction of travel, then metrics are
        /// checked. The thumb is centred or offset from its current spot by the minutes travelled,
        /// clamped to [HorizontalMin, HorizontalMax]. The event fires only when fireEvent is set
        /// and the minute value changed before logical-day snapping.
        /// </summary>
        internal void SynchronizeHScroll(DateTime dateTime, bool centerScrollThumb, bool fireEvent, UIAction uiAction)
        {
            ulong beginningValue = this.valueInMinutes;
            bool raiseValue = this.SetValueInMinutes(this.ToScrollUnits(dateTime));
            // The direction is judged on the unsnapped value, so the target decides the bias and
            // any later snapping does not.
            LogicalDayScrollDirectionBias bias = (this.valueInMinutes < beginningValue) ? LogicalDayScrollDirectionBias.Backward : LogicalDayScrollDirectionBias.Forward;

            // If we landed mid logical day in the future, then we need to make sure to get to the correct start, but
            // only works when logical day is set
            this.VerifyForLogicalDay(ref this.valueInMinutes, bias);

            // VerifyHorizontalMetrics only rebuilds when hScrollDirty is set. DirtyView alone does
            // not set that flag.
            this.DirtyView();
            this.VerifyHorizontalMetrics();

            Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = this.HScrollBarInfo;
            int min = this.HorizontalMin;
            int max = this.HorizontalMax;
            // With min 0 and max 14400, the centred thumb value is 7200.
            int scrollValue = (max - min) / 2;

            if (!centerScrollThumb)
            {
                // wtfIsThis is the position as it was before this call, turned back into a date.
                DateTime wtfIsThis = DateTime.MinValue.AddMinutes(beginningValue);

                int currentPosition = scrollInfo.Value;

                DateTime rightEdge = wtfIsThis.AddMinutes(-1 * (currentPosition - min));
                DateTime leftEdge = wtfIsThis.AddMinutes(max - currentPosition);



                // One scroll bar unit counts as one minute here. A thumb at 7200 with a target 90
                // minutes past the old position moves to 7290.
                int newPosition = (int)dateTime.Subtract(wtfIsThis).TotalMinutes;
                scrollValue = currentPosition + newPosition;
            }

            // Clamps the thumb into the bar's range. The minute value set above is not clamped.
            scrollValue = Math.Max(scrollValue, min);
            scrollValue = Math.Min(scrollValue, max);

            this.SetScrollValue(scrollInfo, scrollValue);

            if (fireEvent && raiseValue)
                this.RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason.ScrollPosition, uiAction);
        }
        #endregion //SynchronizeHScroll

        #region HorizontalSmallChange

        /// <summary>
        /// Uses the configured SmallChange when it is positive and otherwise the primary interval's
        /// NormalSpan, in whole minutes and never below 1. A 30-minute span gives 30, and a
        /// 20-second setting truncates to 0 and becomes 1. The value is also stored in
        /// minutesPerTick.
        /// </summary>
        public int HorizontalSmallChange
        {
            get
            {
                DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
                HorizontalScrollSettings horzSettings = null;
                bool horzSettingsSpecified = this.timelineControl.GetHorizontalScrollSettings(out horzSettings);

                TimeSpan horzSmallChange = horzSettingsSpecified ? horzSettings.SmallChange : TimeSpan.Zero;
                TimeSpan chosenSmallChange = horzSmallChange > TimeSpan.Zero ? horzSmallChange : primaryInterval.NormalSpan;
                this.minutesPerTick = Math.Max((uint)chosenSmallChange.TotalMinutes, 1);
                return (int)this.minutesPerTick;
            }
        }
        
        #endregion //HorizontalSmallChange

        #region GetHorizontalScrollValue

        /// <summary>
        /// Handles the four step event types under Month or Year resolution only; it computes a
        /// calendar-based value and returns true. Any other type or resolution returns false and
        /// leaves newValue at currentValue. So does a month or year step of 0 when a TimeSpan
        /// change is configured, which hands the event to the minute path in OnHorizontalScroll.
        /// </summary>
        private bool GetHorizontalScrollValue(ulong currentValue, System.Windows.Forms.ScrollEventType scrollEventType, out ulong newValue)
        {
            newValue = currentValue;

            switch (scrollEventType)
            {
                case System.Windows.Forms.ScrollEventType.SmallDecrement:
                case System.Windows.Forms.ScrollEventType.SmallIncrement:
                case System.Windows.Forms.ScrollEventType.LargeDecrement:
                case System.Windows.Forms.ScrollEventType.LargeIncrement:
                    {
                        // negative is -1 for both decrements and +1 for both increments; it
                        // multiplies the month or year step.
                        int negative = scrollEventType == System.Windows.Forms.ScrollEventType.SmallDecrement
                            || scrollEventType == System.Windows.Forms.ScrollEventType.LargeDecrement ? -1 : 1;

                        bool small = scrollEventType == System.Windows.Forms.ScrollEventType.SmallDecrement ||
                            scrollEventType == System.Windows.Forms.ScrollEventType.SmallIncrement;

                        HorizontalScrollSettings horzSettings = null;
                        bool horzSettingsSpecified = this.timelineControl.GetHorizontalScrollSettings(out horzSettings);

                        // Holds the small or large TimeSpan setting to match the event. Here it
                        // only decides whether a TimeSpan setting overrides the calendar step.
                        TimeSpan chosenSmallChange = horzSettingsSpecified ?
                            (small ? horzSettings.SmallChange : horzSettings.LargeChange) : TimeSpan.Zero;

                        DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
                        TimeScaleResolution timeScaleResolution = primaryInterval.TimeScaleResolution;
                        int primaryIntervalValue = primaryInterval.Interval;
                        switch (timeScaleResolution)
                        {
                            // With no month setting, small steps use the primary interval's
                            // Interval and large steps use 6. The position is first floored to the
                            // 1st of its month, so stepping back once from the 17th lands on the
                            // 1st of the previous month.
                            case TimeScaleResolution.Month:
                                int defaultValue = horzSettingsSpecified ?
                                    (small ? horzSettings.SmallChangeMonth : horzSettings.LargeChangeMonth) : 0;

                                if (defaultValue == 0 && chosenSmallChange > TimeSpan.Zero)
                                    return false;

                                if (defaultValue == 0)
                                    defaultValue = small ? primaryIntervalValue : 6;

                                DateTime currentDateTime = FromScrollUnits(currentValue);
                                currentDateTime = new DateTime(currentDateTime.Year, currentDateTime.Month, 1);
                                currentDateTime = currentDateTime.AddMonths(defaultValue * negative);

                                newValue = ToScrollUnits(currentDateTime);
                                return true;
                            // With no year setting, small steps use the primary interval's
                            // Interval and large steps use 5. The anchor month and day come from
                            // the synchronizing date, or January 1st when there is none, and then
                            // the years are added.
                            case TimeScaleResolution.Year:
                                DateTime? synchronizingDate = primaryInterval.GetSynchronizingDate();

                                int syncYear = horzSettingsSpecified ? (small ? horzSettings.SmallChangeYear : horzSettings.LargeChangeYear) : 0;

                                if (syncYear == 0 && chosenSmallChange > TimeSpan.Zero)
                                    return false;

                                if (syncYear == 0)
                                    syncYear = small ? primaryIntervalValue : 5;

                                DateTime syncCurrentDateTime = FromScrollUnits(currentValue);

                                // We should try to use the month and day from the synchronizing date. If we don't have it, then use the 1st of 
                                // January. Using the 1st of January can cause issues for end users who can never scroll to their synchronizing
                                // date because we skip it, due to how we use the synchronizing date in the logic here.
                                int newMonth = 1;
                                int newDay = 1;
                                if (synchronizingDate.HasValue)
                                {
                                    newMonth = synchronizingDate.Value.Month;

                                    // Make sure the day we use is valid for the month we are using.
                                    int daysInMonth = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDaysInMonth(syncCurrentDateTime.Year, newMonth);
                                    newDay = Math.Min(synchronizingDate.Value.Day, daysInMonth);
                                }

                                // Create a date time with the target month, day, and year so we don't re-create the tweaks before we apply the change.
                                syncCurrentDateTime = new DateTime(syncCurrentDateTime.Year, newMonth, newDay);

                                // Add the year change to the target.
                                syncCurrentDateTime = syncCurrentDateTime.AddYears(syncYear * negative);

                                newValue = this.ToScrollUnits(syncCurrentDateTime);
                                return true;
                        }
                        // Other resolutions leave the switch and return false.
                        break;
                    }
            }


            return false;
        }
        #endregion //GetHorizontalScrollValue

        #region HorizontalLargeChange

        /// <summary>
        /// Returns the configured LargeChange in minutes when it is non-zero. Otherwise it counts
        /// the fully visible columns (at least 1) and multiplies by the primary NormalSpan in
        /// minutes. Seven columns with a partial seventh and a 60-minute span give 6 × 60 = 360.
        /// </summary>
        public int HorizontalLargeChange
        {
            get
            {
                HorizontalScrollSettings horzSettings = null;
                bool horzSettingsSpecified = this.timelineControl.GetHorizontalScrollSettings(out horzSettings);

                TimeSpan horzLargeChange = horzSettingsSpecified ? horzSettings.LargeChange : TimeSpan.Zero;

                if (horzLargeChange != TimeSpan.Zero)
                    return (int)horzLargeChange.TotalMinutes;

                int firstColumnOffset = 0;
                int lastColumnRemainder = 0;
                int columnsInView = this.timelineControl.Metrics.GetVisibleColumnCount(
                    TimeSpan.Zero, out firstColumnOffset, out lastColumnRemainder);

                // A partly visible last column is not counted as a full page step.
                if (lastColumnRemainder > 0)
                    columnsInView--;

                columnsInView = Math.Max(columnsInView, 1);

                int granularity = (int)this.timelineControl.PrimaryInterval.NormalSpan.TotalMinutes;
                return (int)(columnsInView) * granularity;
            }
        }
        #endregion //HorizontalLargeChange

        #region HorizontalMin

        /// <summary>
        /// The scroll bar always starts at 0; the position lives in valueInMinutes, not in the
        /// thumb.
        /// </summary>
        public int HorizontalMin
        {
            get
            {
                return 0;
            }
        }
        #endregion //HorizontalMin

        #region HorizontalMax

        /// <summary>
        /// With a HorizontalScrollRange set, this is the current minute value plus that range in
        /// minutes. Otherwise it is ten times the visible range's length in whole minutes.
        /// VerifyHorizontalMetrics then puts the thumb at half this value.
        /// </summary>
        public int HorizontalMax
        {
            get
            {
                DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
                TimeSpan value = primaryInterval.HorizontalScrollRange;

                if (value != TimeSpan.Zero)
                    return (int)this.valueInMinutes + (int)value.TotalMinutes;

                DateTime dateTime = DateTime.MinValue;
                // The date output is discarded; only the range length is needed.
                DateTimeRange range = this.GetVisibleDateTimeRange(out dateTime);
                int valueInMinutes = (int)range.Range.TotalMinutes;
                return (valueInMinutes * 10);
            }
        }
        #endregion //HorizontalMax

        #region GetVisibleDateTimeRange

        /// <summary>
        /// Each shorter overload fills the outputs it does not expose with scratch locals and
        /// forwards to the full version.
        /// </summary>
        public DateTimeRange GetVisibleDateTimeRange()
        {
            int[] dummy = new int[3];
            DateTime dummyDateTime;
            return this.GetVisibleDateTimeRange(out dummyDateTime, out dummy[0], out dummy[1], out dummy[2]);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos)
        {
            int[] dummy = new int[3];

            return this.GetVisibleDateTimeRange(out scrollPos, out dummy[0], out dummy[1], out dummy[2]);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out DateTime lastVisibleDateTime)
        {
            int[] dummy = new int[3];
            double dummy2 = 0.0;
            return this.GetVisibleDateTimeRange(out scrollPos, out dummy[0], out dummy[1], out dummy[2], out dummy2, out lastVisibleDateTime);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder)
        {
            double pixelsPerMinute = 0.0;
            return this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);
        }

        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute)
        {
            DateTime dt;
            return this.GetVisibleDateTimeRange(out scrollPos, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute, out dt);
        }

        /// <summary>
        /// Floors the scroll position to the start of its primary-interval column. Metrics then
        /// report how many columns fit, given the part of that column before the position. The
        /// range runs from the column start to the start of the column columnsInView later minus
        /// one second. lastVisibleDateTime further excludes the hidden part of a partial last
        /// column.
        /// </summary>
        public DateTimeRange GetVisibleDateTimeRange(out DateTime scrollPos, out int columnsInView, out int firstColumnOffset, out int lastColumnRemainder, out double pixelsPerMinute, out DateTime lastVisibleDateTime)
        {
            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
            scrollPos = DateTime.MinValue.AddMinutes(this.valueInMinutes);
            TimeSpan timeSpanOutsideInterval = TimeSpan.Zero;
            TimeSpan columnStart = TimeSpan.Zero;
            DateTime value = primaryInterval.Floor(scrollPos, out columnStart, out timeSpanOutsideInterval);

            columnsInView = this.timelineControl.Metrics.GetVisibleColumnCount(timeSpanOutsideInterval,
                out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

            DateTime next = this.timelineControl.PrimaryInterval.GetNextDate(value, columnsInView);
            // Subtracting one second makes the end the last instant inside the final column.
            next = next.AddSeconds(-1);

            if (null == this.visibleDateTimeRange)
                this.visibleDateTimeRange = new DateTimeRange(value, next);
            else
                this.visibleDateTimeRange.Modify(value, next, false);

            lastVisibleDateTime = next;

            if (lastColumnRemainder > 0)
            {
                // The pixel remainder is turned into minutes, rounded up. A 45-pixel remainder at
                // 1.5 pixels per minute moves the last visible time back 30 minutes.
                TimeSpan lastColumnTime = TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelsPerMinute));
                lastVisibleDateTime = lastVisibleDateTime.Subtract(lastColumnTime);
            }

            return this.visibleDateTimeRange;
        }
        #endregion //GetVisibleDateTimeRange

        #region OnHorizontalScrollValueChanged

        /// <summary>
        /// A change to the thumb value only dirties the view; the minute position is updated in
        /// OnHorizontalScroll.
        /// </summary>
        private void OnHorizontalScrollValueChanged(object sender, EventArgs args)
        {
            this.DirtyView();
        }
        #endregion //OnHorizontalScrollValueChanged

        #region VerifyScrollValue

        /// <summary>
        /// Without event args the virtual overload makes no change.
        /// </summary>
        internal void VerifyScrollValue(System.Windows.Forms.Orientation orientation)
        {
            this.VerifyScrollValue(orientation, null);
        }

        /// <summary>
        /// Horizontal only. When event args are given, NewValue is held at least one large change
        /// away from either end of the drag range. With Minimum 0, MaximumDragValue 14000 and a
        /// large change of 360, it is clamped to [360, 13640]. If the window is inverted, Max runs
        /// last and yields the lower bound.
        /// </summary>
        internal virtual void VerifyScrollValue(System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventArgs eventArgs)
        {
            if (orientation != System.Windows.Forms.Orientation.Horizontal)
                return;

            if (eventArgs != null)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = this.HScrollBarInfo;

                int currentLargeChange = this.HorizontalLargeChange;
                int scrollInfoMax = scrollInfo.MaximumDragValue - currentLargeChange;
                int scrollInfoMin = scrollInfo.Minimum + currentLargeChange;

                int newScrollValue = eventArgs.NewValue;
                if (newScrollValue > scrollInfoMax ||
                    newScrollValue < scrollInfoMin)
                {
                    // If the end was clicked then re-use the last change
                    newScrollValue = Math.Min(newScrollValue, scrollInfoMax);

                    // If the start was clicked, reuse the last chage
                    newScrollValue = Math.Max(newScrollValue, scrollInfoMin);

                    eventArgs.NewValue = newScrollValue;
                }
            }
        }
        #endregion //VerifyScrollValue

        #region SetValueInMinutes

        /// <summary>
        /// Stores any value with no range check and reports whether it differed from the previous
        /// one. Callers use that result to decide on raising range-changed events.
        /// </summary>
        internal bool SetValueInMinutes(ulong value)
        {
            bool raise = value != this.valueInMinutes;
            this.valueInMinutes = value;
            return raise;
        }
        #endregion //SetValueInMinutes

        #region DirtyView

        /// <summary>
        /// Passes true to DirtyControlElement; scroll metrics are left as they are.
        /// </summary>
        public void DirtyView()
        {
            this.timelineControl.DirtyControlElement(true);
        }
        #endregion //DirtyView

        #region DefaultLogicalDayScrollDirectionBias
        /// <summary>
        /// Gets the direction to advance as the default when jumping to a new date.
        /// </summary>
        public LogicalDayScrollDirectionBias DefaultLogicalDayScrollDirectionBias { get { return LogicalDayScrollDirectionBias.Forward; } }
        #endregion //DefaultLogicalDayScrollDirectionBias

        #region GetDragScrollTimerInterval

        /// <summary>
        /// The drag-scroll timer interval shrinks exponentially with distance. It is 500 ms at the
        /// origin and reaches 5 ms at 40% of the container, floored at 1 ms beyond that. The
        /// integer division gives 100, so the exponent scales by ln 100. With a 500-pixel container
        /// the threshold is 200, and a distance of 100 gives 500 / 10 = 50 ms.
        /// </summary>
        internal static int GetDragScrollTimerInterval(
            System.Windows.Forms.Orientation orientation,
            int container, int distanceFromOrigin)
        {
            int maximumInterval = 500; // 2 scrolls per second
            int minimumInterval = 5;

            int threshold = (int)(container * .4f);

            double logDenominator = Math.Log(maximumInterval / minimumInterval);
            double percent = (double)distanceFromOrigin / (double)threshold;
            percent = Math.Abs(percent * logDenominator);

            int calcInterval = (int)(maximumInterval / Math.Pow(Math.E, percent));

            return Math.Max(calcInterval, 1);
        }
        #endregion //GetDragScrollTimerInterval

        #region ToScrollUnits

        /// <summary>
        /// Counts whole minutes since DateTime.MinValue, truncating seconds, so a time of 00:10:59
        /// past the base becomes 10.
        /// </summary>
        public ulong ToScrollUnits(DateTime dateTime)
        {
            // Convert to minutes
            TimeSpan tsSinceMin = dateTime.Subtract(DateTime.MinValue);
            ulong valuleInMinutes = (ulong)tsSinceMin.TotalMinutes;
            return valuleInMinutes;
        } //end ToScrollUnits
        #endregion //ToScrollUnits

        #region FromScrollUnits

        /// <summary>
        /// Inverse of ToScrollUnits apart from the seconds that conversion dropped.
        /// </summary>
        public DateTime FromScrollUnits(ulong value)
        {
            return DateTime.MinValue.AddMinutes(value);
        }
        #endregion //FromScrollUnits

        #region EnsureDateTimeVisible

        /// <summary>
        /// Aligns the target to its slot start and reports UIAction.Unknown.
        /// </summary>
        public bool EnsureDateTimeVisible(DateTime dateTime, bool firstColumn)
        {
            return this.EnsureDateTimeVisibleHelper(dateTime, firstColumn, true, UIAction.Unknown);
        }

        /// <summary>
        /// Scrolls only when the target is outside the fully visible part of the view, or when
        /// firstColumn asks for it as the leftmost column. The target is snapped to an enabled
        /// date, optionally aligned to its slot, and clamped to MaxDate. A later target is then
        /// backed off so it lands in the last full column. It is clamped to MinDate and passed to
        /// SynchronizeHScroll without centring. Every path returns true.
        /// </summary>
        internal bool EnsureDateTimeVisibleHelper(DateTime value, bool firstColumn, bool alignSlot, UIAction uiAction) 
        {
            UltraScheduleControlBase scheduleControl = this.timelineControl.Control;

            DateTime possibleValue = value;

            if (ElementUtilities.EnabledStateFromDateRange(scheduleControl, value, value, false, out possibleValue) == false)
                value = possibleValue;

            int columnsInView = 0;
            int firstColumnOffset = 0;
            int lastColumnRemainder = 0;

            DateTime currentDateTime = DateTime.MinValue;
            double pixelsPerMinute = 0.0;
            DateTimeRange currentRange = this.GetVisibleDateTimeRange(out currentDateTime, out columnsInView, out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);
            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;
            TimeSpan timeSpanOutsideRange = TimeSpan.Zero;

            DateTime rangeCalculationStartDateTime = currentRange.StartDateTime;
            DateTime rangeCalculationEndDateTime = currentRange.EndDateTime;

            // Get the offset from the primary interval
            int columnWidth = this.timelineControl.ColumnWidthResolved;

            // remainder is less than a full column
            int secondStartOffset = firstColumnOffset > 0 ? columnWidth - firstColumnOffset : 0;

            if (lastColumnRemainder > 0)
            {
                // Partial edge columns are trimmed from the range, rounding down to whole minutes.
                // A target in a half-visible column therefore counts as outside and causes a
                // scroll.
                timeSpanOutsideRange = TimeSpan.FromMinutes(Math.Floor(lastColumnRemainder / pixelsPerMinute));
                rangeCalculationEndDateTime = rangeCalculationEndDateTime.Subtract(timeSpanOutsideRange);
            }

            if (secondStartOffset > 0)
            {
                timeSpanOutsideRange = TimeSpan.FromMinutes(Math.Floor(secondStartOffset / pixelsPerMinute));
                rangeCalculationStartDateTime = rangeCalculationStartDateTime.Add(timeSpanOutsideRange);
            }

            // When scrolling to a specific date we shouldn't align it to the beginning of the date/time slot.
            // This is changed to support the Timeline preview to stop the problem where the preview date
            // (which is unaligned) would always get aligned back to beginning of the date/time slot going
            // any further than this slot that contains the preview date/time (which is same as the preview
            // date).
            // 
            if (alignSlot)
            {
                TimeSpan columnStart = TimeSpan.Zero;
                TimeSpan timeSpans = TimeSpan.Zero;

                // Make sure we align the value to the beginning of the slot since the scroll units aren't
                // based upon that.
                //
                value = primaryInterval.Floor(value, out columnStart, out timeSpans);

                // swbz13514 - Do not align forward to start of the next date/time slot if that will
                // land on a day that that is either a weekend or holiday (which is beyond the right edge
                // of the timeline).
                //
                DateTime roundedDate = value.Add(columnStart);
                if (!firstColumn && roundedDate > rangeCalculationEndDateTime)
                    value = roundedDate;
            }

            // The target is already fully visible, so nothing moves and no event is raised.
            if (firstColumn == false &&
                rangeCalculationStartDateTime <= value &&
                value <= rangeCalculationEndDateTime)
                return true;

            DateTime minDate = scheduleControl.MinDate;
            DateTime maxDate = scheduleControl.MaxDate;

            // MaxDate is applied before the back-off and MinDate after it, so the final position
            // cannot precede MinDate.
            if (value > maxDate)
                value = maxDate;

            // OK, time to figure out where the current range ends
            if (firstColumn == false && value > currentDateTime)
            {
                // Backs off columnsInView - 1 columns so the target ends up in the last column; 8
                // visible columns means going back 7.
                int step = columnsInView - 1;

                if (lastColumnRemainder > 0)
                {
                    timeSpanOutsideRange = TimeSpan.FromMinutes(Math.Ceiling(lastColumnRemainder / pixelsPerMinute));
                    value = value.Add(timeSpanOutsideRange);
                }

                // A partly hidden first column costs one more column of back-off, and its visible
                // minutes are removed as well.
                if (firstColumnOffset > 0 || secondStartOffset > 0)
                {
                    step--;

                    timeSpanOutsideRange = TimeSpan.FromMinutes(Math.Ceiling(secondStartOffset / pixelsPerMinute));
                    value = value.Subtract(timeSpanOutsideRange);
                }

                // A negative count makes GetNextDate walk backwards by that many primary columns.
                value = primaryInterval.GetNextDate(value, step * -1);
            }

            if (value < minDate)
                value = minDate;

            // Not centring keeps the thumb's move proportional to the minutes travelled, and the
            // range-changed event fires if the position changed.
            this.SynchronizeHScroll(value, false, true, uiAction);

            return true;
        }
        #endregion //EnsureDateTimeVisible

        #region ClearColumnPositionCache

        /// <summary>
        /// Only clears the flag. The dictionary is kept and refilled on the next calculation.
        /// </summary>
        public void ClearColumnPositionCache()
        {
            this.useCachedColumnPositions = false;
        }
        #endregion //ClearColumnPositionCache

        #region GetColumnPositioningHelpers

        /// <summary>
        /// While the cache is valid, a call with different bounds still gets the old rectangles,
        /// until ClearColumnPositionCache is called.
        /// </summary>
        public System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>> GetColumnPositioningHelpers(System.Drawing.Rectangle containerBounds)
        {
            this.CalculateColumnPositions(containerBounds);

            return this.columnPositioningHelpers;
        }

        /// <summary>
        /// Builds one row of primary-interval cells across the bounds, each a full column wide and
        /// bottom-aligned, with the first pushed left by the hidden offset. Then each other visible
        /// interval gets its own band of cells, stacked from the top of the bounds. Each cell's
        /// edges come from the primary cells that hold its start and end times.
        /// </summary>
        private void CalculateColumnPositions(System.Drawing.Rectangle containerBounds)
        {
            if (this.columnPositioningHelpers != null && this.useCachedColumnPositions)
                return;

            // The flag is set before the zero-width exit, so an empty dictionary is also cached.
            this.useCachedColumnPositions = true;

            UltraScheduleControlBase control = this.timelineControl.Control;
            TimelineMetricsBase metrics = this.timelineControl.Metrics;
            System.Drawing.Rectangle bounds = containerBounds;
            DateTimeIntervalsCollectionBase visibleIntervals = this.timelineControl.VisibleIntervals;

            if (this.columnPositioningHelpers == null)
                this.columnPositioningHelpers = new System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>>(visibleIntervals.Count);
            else
                this.columnPositioningHelpers.Clear();

            // If we don't have a width, we can't calculate where columns are going to appear
            if (containerBounds.Width <= 0)
                return;

            bool hasNoBorder = this.timelineControl.BorderStyle == UIElementBorderStyle.None;

            DateTime normalizedScrollPosition = DateTime.MinValue;
            DateTimeRange currentRange = this.GetVisibleDateTimeRange(out normalizedScrollPosition);

            DateTimeInterval primaryInterval = this.timelineControl.PrimaryInterval;

            int columnWidth = metrics.GetColumnHeaderWidth(primaryInterval);

            bool supportsLogicalDay = primaryInterval.SupportsLogicalDay;
            TimeSpan normalSpan = primaryInterval.NormalSpan;
            TimeSpan logicalDayOffset = TimeSpan.Zero;
            TimeSpan logicalDayDuration = UltraCalendarInfo.defaultLogicalDayDuration;
            // Logical-day settings are only fetched when the primary interval supports them;
            // otherwise the defaults above stay.
            bool hasLogicalDay = supportsLogicalDay ? this.timelineControl.GetLogicalDayProperties(out logicalDayOffset, out logicalDayDuration) : false;
            bool hasLogicalDayOffset = hasLogicalDay ? logicalDayOffset < TimeSpan.Zero : false;

            TimeSpan timeOutsideLogicalDay;
            TimeSpan offsetStartTimeAtInterval;
            DateTime primaryIntervalFloorStartTime = primaryInterval.Floor(normalizedScrollPosition, out offsetStartTimeAtInterval, out timeOutsideLogicalDay);

            int firstColumnOffset;
            int lastColumnRemainder;
            double pixelsPerMinute;
            int columnsInView = metrics.GetVisibleColumnCount(timeOutsideLogicalDay,
                out firstColumnOffset, out lastColumnRemainder, out pixelsPerMinute);

            System.Drawing.Rectangle primaryColumnHeaderArea = bounds;
            System.Collections.Generic.List<ColumnPositioningHelper> primaryIntervalHelpers = new System.Collections.Generic.List<ColumnPositioningHelper>(columnsInView);
            // Moves the first column left by the hidden amount. With bounds at X = 0 and a
            // 30-pixel offset, the first column starts at -30.
            primaryColumnHeaderArea.X -= firstColumnOffset;
            primaryColumnHeaderArea.Width += firstColumnOffset;

            DateTime startDrawTime = currentRange.StartDateTime;

            // Lays out exactly columnsInView primary cells. The last may run past the right edge
            // of the bounds, since widths are not clipped.
            for (int i = 0; i < columnsInView; i++)
            {
                System.Drawing.Rectangle helperRect = primaryColumnHeaderArea;
                // Create the metrics for this column
                helperRect.Width = columnWidth;

                // This can vary based upon cells with no headers
                int columnHeaderHeight = metrics.ColumnMetrics[primaryInterval].HeaderHeight;
                helperRect.Height = columnHeaderHeight;
                helperRect.Y = primaryColumnHeaderArea.Bottom - columnHeaderHeight;

                DateTime normalNextStartDrawTime = primaryInterval.GetNextDate(startDrawTime, true);
                // With logical-day support the cell end is start + NormalSpan, while the next cell
                // still starts at GetNextDate.
                DateTime logicalDayNextStartDrawTime = supportsLogicalDay ? startDrawTime.Add(normalSpan) : normalNextStartDrawTime;

                // Because Groups by Time causes the end date of the GetNextDate method to be the same as the previous one, 
                // the column ends would all be zero length. Should them back 1 second. This is similar to what is done in 
                // TimelineArranger.CalculatedVisibleDateTimeRange.
                logicalDayNextStartDrawTime = logicalDayNextStartDrawTime.AddSeconds(-1);

                primaryIntervalHelpers.Add(new ColumnPositioningHelper(helperRect, startDrawTime, logicalDayNextStartDrawTime));

                // Each start comes from the previous one, so the columns follow each other in time
                // from the visible range's start.
                startDrawTime = normalNextStartDrawTime;

                primaryColumnHeaderArea.X += columnWidth;
                primaryColumnHeaderArea.Width -= columnWidth;
            }

            // Secondary bands start at the top of the bounds and move down by each band's header
            // height.
            System.Drawing.Rectangle rangeCalculationColumnHeaderArea = bounds;
            int rangeCalculationIntervalIndex = -1;
            foreach (DateTimeInterval interval in visibleIntervals)
            {
                rangeCalculationIntervalIndex++;
                if (interval != primaryInterval)
                {
                    int columnHeaderHeight = metrics.ColumnMetrics[interval].HeaderHeight;

                    DateTime endTime = currentRange.EndDateTime;
                    DateTime startTime = normalizedScrollPosition;

                    bool hasUtcOffset = interval.HasUtcOffset;

                    // For intervals with a UTC offset, the span is converted to universal time and
                    // translated into the interval's zone before flooring.
                    if (hasUtcOffset)
                    {
                        startTime = startTime.ToUniversalTime();
                        endTime = endTime.ToUniversalTime();
                        interval.TranslateRangeForTimeZone(ref startTime, ref endTime);
                    }

                    TimeSpan oldTimeSpan = TimeSpan.Zero;
                    DateTime startDateTime = interval.Floor(startTime, out oldTimeSpan, out timeOutsideLogicalDay);

                    System.Collections.Generic.List<ColumnPositioningHelper> helpers = new System.Collections.Generic.List<ColumnPositioningHelper>();

                    // A positive logical-day offset starts one default day earlier. A negative one
                    // extends the end by the size of the offset.
                    if (hasLogicalDay)
                    {
                        if (logicalDayOffset > TimeSpan.Zero)
                        {
                            startDateTime = startDateTime.Subtract(UltraCalendarInfo.defaultLogicalDayDuration);
                        }
                        else if (logicalDayOffset < TimeSpan.Zero)
                        {
                            endTime = endTime.Add(logicalDayOffset.Duration());
                        }
                    }

                    // Creates one cell per step of this interval until endTime. A zero-width
                    // rectangle is skipped and the loop goes on; a negative width stops it.
                    while (startDateTime < endTime)
                    {
                        DateTime nextDateTime = interval.GetNextDate(startDateTime, true);
                        DateTime helperEnd = nextDateTime.AddSeconds(-1);

                        System.Drawing.Rectangle helperRect = GetAdditionalIntervalRect(containerBounds, rangeCalculationColumnHeaderArea.Top, columnHeaderHeight, interval, primaryIntervalHelpers, startDateTime, helperEnd, pixelsPerMinute, hasLogicalDay, logicalDayOffset, logicalDayDuration, hasUtcOffset);

                        if (helperRect.Width < 0) // Negative width denotes no more visible cells for additional column
                            break;

                        if (helperRect.Width > 0)
                        {
                            helpers.Add(new ColumnPositioningHelper(helperRect, startDateTime, helperEnd));
                        }

                        startDateTime = nextDateTime;
                    }

                    // Dictionary.Add throws if the same interval appears twice in
                    // VisibleIntervals.
                    this.columnPositioningHelpers.Add(interval, helpers);

                    rangeCalculationColumnHeaderArea.Y += columnHeaderHeight;
                    rangeCalculationColumnHeaderArea.Height -= columnHeaderHeight;
                }
            }

            // Added after the loop, so the primary entry exists whenever the width is positive,
            // even if VisibleIntervals does not contain the primary interval.
            this.columnPositioningHelpers.Add(primaryInterval, primaryIntervalHelpers);
        }

        /// <summary>
        /// Places a secondary cell by finding the primary cell that holds its start and the one
        /// that holds its end, then offsetting inside them by minutes times pixelsPerMinute. Say a
        /// primary cell sits at X = 100 covering 120 minutes at 1 pixel per minute, and the span
        /// starts 30 minutes into it: the left edge is 130. The result is clipped to the container.
        /// Rectangle.Empty (width 0) means nothing to draw.
        /// </summary>
        private static System.Drawing.Rectangle GetAdditionalIntervalRect(
            System.Drawing.Rectangle containerBounds, int top, int height,
            DateTimeInterval interval, System.Collections.Generic.List<ColumnPositioningHelper> primaryIntervalHelpers,
            DateTime startTime, DateTime endTime, double pixelsPerMinute,
            bool isLogicalDaySet, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration, bool hasUtcOffset)
        {
            System.Drawing.Rectangle result = containerBounds;
            result.Y = top;
            result.Height = height;

            int intervalCount = primaryIntervalHelpers.Count;

            // With no primary cells there is nothing to measure against, so callers get a
            // zero-width result.
            if (intervalCount == 0)
                return System.Drawing.Rectangle.Empty;

            DateTime primaryCalculatedStart = primaryIntervalHelpers[0].Start;
            DateTime primaryCalculatedEnd = primaryIntervalHelpers[intervalCount - 1].End;

            if (isLogicalDaySet)
            {
                // With a logical day set, the span is translated first. A span entirely outside
                // the primary cells' times is empty.
                interval.TranslateRangeForLogicalDay(ref startTime, ref endTime, logicalDayOffset, logicalDayDuration);

                if (startTime > primaryCalculatedEnd || endTime < primaryCalculatedStart)
                    return System.Drawing.Rectangle.Empty;
            }

            ColumnPositioningHelper intervalHelperBeforeOrMatch = null;
            ColumnPositioningHelper intervalHelperAfterOrMatch = null;

            DateTime intervalStartTimeBeforeOrMatch = DateTime.MinValue;
            DateTime intervalEndTimeAfterOrMatch = DateTime.MaxValue;

            for (int i = 0; i < intervalCount; i++)
            {
                ColumnPositioningHelper rectHelper = primaryIntervalHelpers[i];
                DateTime intervalStartTime = rectHelper.Start;
                DateTime intervalEndTime = rectHelper.End;

                if (hasUtcOffset)
                {
                    intervalStartTime = intervalStartTime.ToUniversalTime();
                    intervalEndTime = intervalEndTime.ToUniversalTime();
                    interval.TranslateRangeForTimeZone(ref intervalStartTime, ref intervalEndTime);

                    // Any time the end time of the first interval is less than the start time of the range, and the 
                    // result is empty, because no more intervals will contain the entire range. However, if we 
                    // failed to find intervals which contain the start and end times, we should return the 
                    // Rectangle.Empty.
                    if (i == 0 && endTime < intervalStartTime)
                        return System.Drawing.Rectangle.Empty;
                }

                // Start matching is half-open as [start, end) and end matching as (start, end], so
                // a boundary time belongs to only one primary cell.
                if (intervalHelperBeforeOrMatch == null && startTime >= intervalStartTime && startTime < intervalEndTime)
                {
                    intervalHelperBeforeOrMatch = rectHelper;
                    intervalStartTimeBeforeOrMatch = intervalStartTime;
                }

                if (intervalHelperAfterOrMatch == null && endTime <= intervalEndTime && endTime > intervalStartTime)
                {
                    intervalHelperAfterOrMatch = rectHelper;
                    intervalEndTimeAfterOrMatch = intervalEndTime;
                }

                // The scan stops once both cells are found; if either is missing, that edge keeps
                // the container's value.
                if (intervalHelperBeforeOrMatch != null && intervalHelperAfterOrMatch != null)
                    break;
            }

            TimeSpan intervalOffset = TimeSpan.Zero;
            int minutes = 0;
            int xOffset = 0;

            if (intervalHelperBeforeOrMatch != null)
            {
                intervalOffset = (startTime.Subtract(intervalStartTimeBeforeOrMatch));
                minutes = (int)intervalOffset.TotalMinutes;
                // Minutes and pixels are both truncated, so edges can fall a pixel short at
                // fractional scales.
                xOffset = (int)(pixelsPerMinute * minutes);

                int left = intervalHelperBeforeOrMatch.Rect.Left + xOffset;

                result.X = left;
            }

            if (intervalHelperAfterOrMatch != null)
            {
                intervalOffset = intervalEndTimeAfterOrMatch.Subtract(endTime);
                minutes = (int)intervalOffset.TotalMinutes;
                xOffset = (int)(pixelsPerMinute * minutes);

                int right = intervalHelperAfterOrMatch.Rect.Right - xOffset;

                // The width can come out negative when the right edge lands left of the computed
                // left edge. The caller treats that as the end of the band.
                result.Width = right - result.Left;
            }

            // Clamps the left edge to the container, then trims the width so the right edge does
            // not pass the container's right.
            result.X = Math.Max(result.X, containerBounds.Left);
            result.Width = Math.Min(result.Width, containerBounds.Right - result.X);

            return result;
        }
        #endregion //GetColumnPositioningHelpers

        #region IsLastHeader

        /// <summary>
        /// Computes or reuses the column cache for the element's inner bounds. It returns true when
        /// the header's VisibleIndex is the last index in its interval's list, and false for a null
        /// header or an interval with no entry.
        /// </summary>
        internal bool IsLastHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            if (null == headerElement)
                return false;

            DateTimeInterval interval = headerElement.DateTimeInterval;
            System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>> rectList = this.GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);
            System.Collections.Generic.List<ColumnPositioningHelper> helperList = null;

            rectList.TryGetValue(interval, out helperList);

            return helperList != null && headerElement.VisibleIndex == helperList.Count - 1;
        }

        /// <summary>
        /// A non-null first and a null last make the helper evaluate only the first-button check.
        /// </summary>
        internal bool IsFirstButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            bool? result = false;
            bool? dummy = null;
            this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref result, ref dummy);

            if (result == null)
                return false;

            return result.Value;
        }

        /// <summary>
        /// Here result is null, so the first check is skipped, and dummy carries the last-header
        /// answer.
        /// </summary>
        internal bool IsLastButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement)
        {
            bool? result = null;
            bool? dummy = false;
            this.IsFirstOrLastButtonHeader(headerAreaElement, headerElement, ref result, ref dummy);

            if (dummy == null)
                return false;

            return dummy.Value;
        }

        /// <summary>
        /// The threshold is the navigation button's width, adjusted for touch mode, plus its
        /// padding on both sides. The first and last cells in the interval's list that are at least
        /// that wide are located. The header's answer is whether it is the Element of that cell. A
        /// null ref argument is left null and unevaluated; a non-null one is reset to false first.
        /// </summary>
        internal void IsFirstOrLastButtonHeader(ColumnHeaderAreaUIElement headerAreaElement, ColumnHeaderUIElement headerElement, ref bool? first, ref bool? last)
        {
            if (null == headerElement)
                return;

            DateTimeInterval interval = headerElement.DateTimeInterval;
            System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>> rectList = this.GetColumnPositioningHelpers(headerAreaElement.RectInsideBorders);
            System.Collections.Generic.List<ColumnPositioningHelper> helperList = null;

            rectList.TryGetValue(interval, out helperList);

            if (null == helperList)
                return;

            int threshold = TouchUtilities.AdjustForTouchMode(timelineControl.Control, timelineControl.AreTouchMetricsEnabled, DateNavigationButtonUIElement.ElementSize).Width
                + DateNavigationButtonUIElement.ElementPadding.Width * 2;

            if (first != null)
            {
                // Stays false when no cell is wide enough for a button.
                first = false;

                for (int i = 0, count = helperList.Count; i < count; i++)
                {
                    ColumnPositioningHelper rect = helperList[i];

                    if (rect.Rect.Width >= threshold)
                    {
                        first = (headerElement == rect.Element);
                        break;
                    }
                }
            }

            if (last != null)
            {
                last = false;

                for (int i = helperList.Count - 1; i >= 0; i--)
                {
                    ColumnPositioningHelper rect = helperList[i];

                    if (rect.Rect.Width >= threshold)
                    {
                        last = (headerElement == rect.Element);
                        break;
                    }
                }
            }
        }
        #endregion //IsLastHeader

        #region ColumnPositioningHelpers property

        /// <summary>
        /// Returns the current dictionary without recalculating; it is null until the first
        /// calculation.
        /// </summary>
        internal System.Collections.Generic.Dictionary<DateTimeInterval, System.Collections.Generic.List<ColumnPositioningHelper>> ColumnPositioningHelpers
        {
            get { return this.columnPositioningHelpers; }
        }
        #endregion ColumnPositioningHelpers property

        #region DirtyMetrics

        /// <summary>
        /// Marks both orientations stale; the vertical half does nothing in the base.
        /// </summary>
        public void DirtyMetrics()
        {
            this.DirtyHorizontalMetrics();
            this.DirtyVerticalMetrics();
        }
        #endregion //DirtyMetrics

        #region DirtyHorizontalMetrics

        public void DirtyHorizontalMetrics()
        {
            this.DirtyHorizontalMetrics(true);
        }
        /// <summary>
        /// Only sets the flag. The rebuild waits for the next VerifyHorizontalMetrics or
        /// HScrollBarInfo read, and dirtyView also redraws the control element.
        /// </summary>
        public void DirtyHorizontalMetrics(bool dirtyView)
        {
            hScrollDirty = true;

            if (dirtyView)
                this.DirtyView();
        }
        #endregion //DirtyHorizontalMetrics

        #region DirtyVerticalMetrics

        /// <summary>
        /// Empty in the base, which has no vertical scroll metrics.
        /// </summary>
        public virtual void DirtyVerticalMetrics()
        {
        }
        #endregion //DirtyVerticalMetrics

        #region VerifyHorizontalMetrics

        /// <summary>
        /// Rebuilds the bar once per dirtying. The thumb is always reset to half of the maximum,
        /// leaving equal room to scroll either way from the current minute position, which the
        /// rebuild does not touch.
        /// </summary>
        internal void VerifyHorizontalMetrics()
        {
            if (hScrollDirty)
            {
                // Cleared before reading HScrollBarInfo, because that getter calls back into this
                // method.
                hScrollDirty = false;

                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = this.HScrollBarInfo;
                scrollInfo.Minimum = this.HorizontalMin;
                // Reading HorizontalSmallChange also refreshes minutesPerTick.
                scrollInfo.SmallChange = this.HorizontalSmallChange;
                scrollInfo.LargeChange = this.HorizontalLargeChange;
                int max = this.HorizontalMax;
                scrollInfo.Maximum = max;
                this.SetScrollValue(scrollInfo, max / 2);
            }
        }
        #endregion //VerifyHorizontalMetrics

        #region ProcessMousePan

        /// <summary>
        /// Only the sign of delta matters; see ProcessTaperedScroll.
        /// </summary>
        internal void ProcessMousePan(System.Windows.Forms.Orientation orientation, int delta)
        {
            this.ProcessTaperedScroll(orientation, delta, UIAction.Mouse);
        }
        #endregion //ProcessMousePan

        #region ProcessDragScroll

        /// <summary>
        /// Reports the scroll as UIAction.DragScroll; only the sign of delta matters.
        /// </summary>
        internal void ProcessDragScroll(System.Windows.Forms.Orientation orientation, int delta)
        {
            this.ProcessTaperedScroll(orientation, delta, UIAction.DragScroll);
        }
        #endregion //ProcessDragScroll

        #region ProcessTaperedScroll

        /// <summary>
        /// Takes only the sign of delta and issues one small step: zero or positive scrolls
        /// forward, negative scrolls back. Nothing happens unless the metrics report a scroll bar
        /// for that orientation.
        /// </summary>
        internal virtual void ProcessTaperedScroll(System.Windows.Forms.Orientation orientation, int delta, UIAction uiAction)
        {
            int direction = delta >= 0 ? 1 : -1;

            System.Windows.Forms.ScrollEventType type = direction > 0 ? System.Windows.Forms.ScrollEventType.SmallIncrement : System.Windows.Forms.ScrollEventType.SmallDecrement;

            bool hasScrollBar = false;

            switch (orientation)
            {
                case System.Windows.Forms.Orientation.Horizontal:
                    hasScrollBar = this.timelineControl.Metrics.HasHorizontalScrollBar;
                    break;
                case System.Windows.Forms.Orientation.Vertical:
                    {
                        hasScrollBar = this.timelineControl.Metrics.HasVerticalScrollBar();
                        break;
                    }
            }

            if (hasScrollBar)
            {
                this.Scroll(orientation, type, uiAction);
            }
        }
        #endregion //ProcessTaperedScroll

        #region ProcessOnMouseWheel

        /// <summary>
        /// Empty in the base; mouse-wheel input is not handled here.
        /// </summary>
        internal virtual void ProcessOnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion //ProcessOnMouseWheel

        #region RaiseVisibleDateTimeRangeChanged

        /// <summary>
        /// Empty in the base, so the VisibleDateTimeRangeChanged calls in this class raise nothing
        /// unless overridden.
        /// </summary>
        internal virtual void RaiseVisibleDateTimeRangeChanged(VisibleDateTimeRangeChangedReason reason, UIAction uiAction)
        {
        }
        #endregion //RaiseVisibleDateTimeRangeChanged

        #region Scroll

        internal void Scroll(System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType)
        {
            this.Scroll(orientation, scrollEventType, UIAction.Unknown);
        }

        internal void Scroll(System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType, UIAction action)
        {
            // Wheel actions step by the system's wheel-lines setting; every other action uses one
            // line.
            int lines = action == UIAction.Wheel
                ? System.Windows.Forms.SystemInformation.MouseWheelScrollLines : 1;

            this.Scroll(orientation, scrollEventType, action, lines);
        }

        /// <summary>
        /// Computes a target thumb value and clamps it to [Minimum, MaximumDragValue]. Small steps
        /// are multiplied by lines; large steps ignore lines. Horizontal scrolls go through
        /// OnHorizontalScroll with synthetic args, so a three-line wheel step moves the thumb three
        /// small changes but the minutes by one small change. Vertical scrolls set the value
        /// directly. Notify runs inside the try.
        /// </summary>
        internal void Scroll(System.Windows.Forms.Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType, UIAction action, int lines)
        {
            int change = 0;

            Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = this.GetScrollBarInfo(orientation);

            // The base returns null for vertical, so a vertical call ends here.
            if (scrollInfo == null)
                return;

            switch (scrollEventType)
            {
                case System.Windows.Forms.ScrollEventType.SmallIncrement:
                    change = scrollInfo.SmallChange * lines;
                    break;
                case System.Windows.Forms.ScrollEventType.SmallDecrement:
                    change = scrollInfo.SmallChange * -1 * lines;
                    break;
                case System.Windows.Forms.ScrollEventType.LargeIncrement:
                    change = scrollInfo.LargeChange;
                    break;
                case System.Windows.Forms.ScrollEventType.LargeDecrement:
                    change = scrollInfo.LargeChange * -1;
                    break;
            }

            int newValue = scrollInfo.Value + change;

            // TFS10879 - If we are scrolling vertically, we should scroll based on MaximumDragValue rather than Maximum
            newValue = Math.Min(newValue, scrollInfo.MaximumDragValue);

            newValue = Math.Max(newValue, scrollInfo.Minimum);

            try
            {
                // Only UIAction.Unknown counts as programmatic; the finally block always resets
                // the flag.
                this.isScrollingProgrammatically = action == UIAction.Unknown;

                switch (orientation)
                {
                    case System.Windows.Forms.Orientation.Horizontal:
                        {
                            // The old value is the current thumb and the new one the clamped
                            // target. The minute step itself is chosen in OnHorizontalScroll from
                            // the event type.
                            System.Windows.Forms.ScrollEventArgs args = new System.Windows.Forms.ScrollEventArgs(scrollEventType, scrollInfo.Value, newValue);
                            this.OnHorizontalScroll(args);

                            // The OnHorizontalScroll code is smart enough to verify that we are not at the limits already, but we want to move the thumb
                            if (newValue > scrollInfo.Minimum && newValue < scrollInfo.Maximum)
                                this.SetScrollValue(scrollInfo, newValue);

                            break;
                        }
                    case System.Windows.Forms.Orientation.Vertical:
                        {
                            scrollInfo.Value = newValue;
                            break;
                        }
                }

                this.Notify(orientation, scrollEventType, action);
            }
            finally
            {
                this.isScrollingProgrammatically = false;
            }

            // Runs after the flag is reset, dirtying the view for every horizontal scroll.
            if (orientation == System.Windows.Forms.Orientation.Horizontal)
                this.NotifyHorizontalScroll();
        } // Scroll()
        #endregion //Scroll

        #region GetScrollBarInfo

        /// <summary>
        /// Only the horizontal bar exists in the base; other orientations get null.
        /// </summary>
        internal virtual ScrollBarInfo GetScrollBarInfo(System.Windows.Forms.Orientation orientation)
        {
            if (orientation != System.Windows.Forms.Orientation.Horizontal)
                return null;

            return this.HScrollBarInfo;
        }
        #endregion //GetScrollBarInfo

        #region Dispose

        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method, so the constructor's subscription is removed.
        /// </summary>
        public virtual void Dispose()
        {
            UltraScheduleControlBase scheduleControl = this.timelineControl.Control;
            if (scheduleControl != null)
                scheduleControl.Resize -= new EventHandler(OnTimelineAreaResize);
        }
        #endregion //Dispose

        #region OnTimelineAreaResize

        /// <summary>
        /// Runs on each control resize. It rebuilds the horizontal metrics at once instead of
        /// dirtying the view, then runs the vertical pair, which does nothing in the base.
        /// </summary>
        internal virtual void OnTimelineAreaResize()
        {
            this.DirtyHorizontalMetrics(false);
            this.VerifyHorizontalMetrics();

            this.DirtyVerticalMetrics();
            this.VerifyVerticalMetrics();
        } // OnTimelineAreaResize()
        #endregion //OnTimelineAreaResize

        #region OnTimelineAreaResize

        /// <summary>
        /// Event-signature wrapper that forwards to the virtual resize handler so subclasses can
        /// extend it.
        /// </summary>
        private void OnTimelineAreaResize(object sender, EventArgs e)
        {
            this.OnTimelineAreaResize();
        }
        #endregion //OnTimelineAreaResize

        #region VerifyVerticalMetrics

        /// <summary>
        /// Empty in the base.
        /// </summary>
        internal virtual void VerifyVerticalMetrics()
        {
        }
        #endregion //VerifyVerticalMetrics

        #region SetScrollValue

        /// <summary>
        /// If assigning the value throws, the maximum is raised to that value and the thumb is
        /// placed at the resulting MaximumDragValue.
        /// </summary>
        private void SetScrollValue(ScrollBarInfo scrollBarInfo, int value)
        {
            try
            {
                scrollBarInfo.Value = value;
            }
            catch
            {
                // For some reason one we get situations where the value that scrollInfo.Maximum is one
                // off from largest date time we can calculate. To handle this just set the max to the
                // scroll units we want to get to and set the value to the maximum drag value.
                DateTime currDateTime = this.FromScrollUnits((ulong)value);

                scrollBarInfo.Maximum = value;
                scrollBarInfo.Value = scrollBarInfo.MaximumDragValue;
            }
        }
        #endregion //SetScrollValue

        #endregion //Internal methods
    } // TimelineScrollManagerBase
}
