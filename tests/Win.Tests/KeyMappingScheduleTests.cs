using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Xunit;
using MonthMapping = Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMapping;
using MonthMappings = Infragistics.Win.UltraWinSchedule.MonthViewMulti.KeyActionMappings;
using ComboMapping = Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMapping;
using ComboMappings = Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings;

namespace Win.Tests
{
	public class KeyMappingScheduleTests
	{
		[Fact]
		public void MonthViewLeftMovesADayAndCtrlKeepsTheSelection()
		{
			// MonthMappings is the month view's table; the calendar combo has a type of the same
			// name, hence the aliases.
			var mappings = new MonthMappings();
			long dayShown = (long)( MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths );

			Assert.Equal( MonthViewMultiAction.PreviousDay, ( (MonthMapping)mappings.GetActionMappings( Keys.Left, SpecialKeys.None, dayShown ).Single() ).ActionCode );
			// The same key and state with Ctrl picks the variant that keeps the selection.
			Assert.Equal( MonthViewMultiAction.PreviousDayKeepSelection, ( (MonthMapping)mappings.GetActionMappings( Keys.Left, SpecialKeys.Ctrl, dayShown ).Single() ).ActionCode );
			// Without an active day there is nothing to move from.
			Assert.Empty( mappings.GetActionMappings( Keys.Left, SpecialKeys.None, (long)MonthViewMultiState.VisibleMonths ) );
		}

		[Fact]
		public void CalendarComboDownSpinsWhenClosedAndMovesAWeekWhenDroppedDown()
		{
			var mappings = new ComboMappings();
			var open = CalendarComboState.DroppedDown | CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths;

			// State 0 is the closed combo, where Down spins the value.
			Assert.Equal( CalendarComboAction.SpinDown, ( (ComboMapping)mappings.GetActionMappings( Keys.Down, SpecialKeys.None, 0 ).Single() ).ActionCode );
			Assert.Equal( CalendarComboAction.SameDayInNextWeekKeepSelection, ( (ComboMapping)mappings.GetActionMappings( Keys.Down, SpecialKeys.None, (long)open ).Single() ).ActionCode );
			// The month popup takes the keys away from the calendar.
			Assert.Empty( mappings.GetActionMappings( Keys.Down, SpecialKeys.None, (long)( open | CalendarComboState.MonthPopupDisplayed ) ) );

			// The combo's own rule set: focus may leave only once the drop-down is closed.
			Assert.True( mappings.IsActionAllowed( CalendarComboAction.NextControl, (CalendarComboState)0 ) );
			// This table's IsActionAllowed takes the state enum, not a long.
			Assert.False( mappings.IsActionAllowed( CalendarComboAction.NextControl, CalendarComboState.DroppedDown ) );
		}

		[Fact]
		public void DayViewDeleteRemovesSelectedAppointmentsExceptWhileEditing()
		{
			var mappings = new UltraDayViewKeyActionMappings();

			var mapped = mappings.GetActionMappings( Keys.Delete, SpecialKeys.None, (long)UltraDayViewState.AppointmentsSelected );
			Assert.Equal( UltraDayViewAction.DeleteSelectedAppointments, ( (UltraDayViewKeyActionMapping)mapped.Single() ).ActionCode );
			Assert.Empty( mappings.GetActionMappings( Keys.Delete, SpecialKeys.None, (long)( UltraDayViewState.AppointmentsSelected | UltraDayViewState.AppointmentInEdit ) ) );

			// The action state table, written with numbers, agrees with the named states.
			Assert.False( mappings.IsActionAllowed( UltraDayViewAction.DeleteSelectedAppointments, (long)( UltraDayViewState.AppointmentsSelected | UltraDayViewState.AppointmentInEdit ) ) );
			Assert.True( mappings.IsActionAllowed( UltraDayViewAction.NextVisibleDay, (long)UltraDayViewState.VisibleDaySelected ) );
		}

		[Fact]
		public void TimelineEscapeCancelsTheEditAndTheTableEnumeratesItsDefaults()
		{
			var mappings = new UltraTimelineViewKeyActionMappings();

			var mapped = mappings.GetActionMappings( Keys.Escape, SpecialKeys.None, (long)UltraTimelineViewState.AppointmentEditing );
			Assert.Equal( UltraTimelineViewAction.ExitEditModeCancel, ( (UltraTimelineViewKeyActionMapping)mapped.Single() ).ActionCode );
			Assert.Empty( mappings.GetActionMappings( Keys.Escape, SpecialKeys.None, 0 ) );
			Assert.False( mappings.IsActionAllowed( UltraTimelineViewAction.LaunchAppointmentDialog, (long)( UltraTimelineViewState.SingleAppointmentSelected | UltraTimelineViewState.AutoAppointmentDialog | UltraTimelineViewState.AppointmentEditing ) ) );

			// A fresh table enumerates the loaded defaults, first entry first.
			var all = ( (IEnumerable<UltraTimelineViewKeyActionMapping>)new UltraTimelineViewKeyActionMappings() ).ToList();
			Assert.Equal( mappings.Count, all.Count );
			Assert.Equal( UltraTimelineViewAction.FirstVisibleOwner, all[0].ActionCode );
		}
	}
}
