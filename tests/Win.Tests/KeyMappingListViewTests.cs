using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Xunit;

namespace Win.Tests
{
	public class KeyMappingListViewTests
	{
		[Fact]
		public void SpaceSelectsTheActiveItemUnlessItemsHaveCheckboxes()
		{
			var mappings = new UltraListViewKeyActionMappings();
			// SelectItem needs both an active item and selection support.
			var active = UltraListViewStates.ItemActive | UltraListViewStates.SupportsSelection;

			var mapped = mappings.GetActionMappings( Keys.Space, SpecialKeys.None, (long)active );
			// Exactly one mapping must match each state.
			Assert.Single( mapped );
			Assert.Equal( UltraListViewAction.SelectItem, ( (UltraListViewKeyActionMapping)mapped[0] ).ActionCode );

			// Check boxes rule selection out: Space then sets the next check state instead.
			mapped = mappings.GetActionMappings( Keys.Space, SpecialKeys.None, (long)( active | UltraListViewStates.HasCheckboxes ) );
			Assert.Single( mapped );
			Assert.Equal( UltraListViewAction.SetNextCheckStateForSelectedItems, ( (UltraListViewKeyActionMapping)mapped[0] ).ActionCode );
		}
	}
}
