using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

namespace Win.Tests
{
	public class DockTabbedMdiEventTests
	{
		[Fact]
		public void EventGroupsEnableAndDisableTheirEventsAndAllEventsSwitchesEverything()
		{
			TabbedMdiEventManager events = new TabbedMdiEventManager(new UltraTabbedMdiManager());

			// Turning a group off turns off every event in it.
			events.SetEnabled(TabbedMdiEventGroups.AfterEvents, false);
			Assert.False(events.IsEnabled(TabbedMdiEventGroups.AfterEvents));
			Assert.False(events.CanFireEvent(TabbedMdiEventIds.MdiChildStateChanged));
			Assert.True(events.IsEnabled(TabbedMdiEventGroups.BeforeEvents));

			// one after event back on: the group as a whole is still not enabled
			events.SetEnabled(TabbedMdiEventIds.AfterActivate, true);
			// A single event switched back on does not make its whole group count as enabled.
			Assert.False(events.IsEnabled(TabbedMdiEventGroups.AfterEvents));
			Assert.True(events.IsEnabled(TabbedMdiEventIds.AfterActivate));

			// the all-events switch covers every event, whatever its own flag
			events.SetEnabled(TabbedMdiEventGroups.AllEvents, false);
			Assert.False(events.IsEnabled(TabbedMdiEventIds.BeforeCloseActiveTab));
			Assert.False(events.IsEnabled(TabbedMdiEventGroups.BeforeEvents));
			events.SetEnabled(TabbedMdiEventGroups.AllEvents, true);
			Assert.True(events.IsEnabled(TabbedMdiEventGroups.BeforeEvents));
			// AfterTabDrag stays off because the after-events group is still off; turning all
			// events on again does not reset the group flags.
			Assert.False(events.IsEnabled(TabbedMdiEventIds.AfterTabDrag));

			// One increment and one decrement take the event out of progress again.
			events.IncrementInProgress(TabbedMdiEventIds.BeforeActivate);
			Assert.True(events.InProgress(TabbedMdiEventIds.BeforeActivate));
			events.DecrementInProgress(TabbedMdiEventIds.BeforeActivate);
			Assert.False(events.InProgress(TabbedMdiEventIds.BeforeActivate));
		}
	}
}
