using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Win.Tests
{
	public class KeyMappingGridTests
	{
		[Fact]
		public void GridRightMovesToTheNextCellButNotWhileEditing()
		{
			var mappings = new GridKeyActionMappings();
			// States are bit flags, combined and passed as a long.
			var cell = UltraGridState.Row | UltraGridState.Cell;

			var mapped = mappings.GetActionMappings( Keys.Right, SpecialKeys.None, (long)cell );
			Assert.Equal( UltraGridAction.NextCell, ( (GridKeyActionMapping)mapped.Single() ).ActionCode );
			// With InEdit added, Right belongs to the cell editor and maps to nothing.
			Assert.Empty( mappings.GetActionMappings( Keys.Right, SpecialKeys.None, (long)( cell | UltraGridState.InEdit ) ) );
			Assert.False( mappings.IsActionAllowed( UltraGridAction.UndoCell, (long)( UltraGridState.InEdit | UltraGridState.IsDroppedDown ) ) );
		}

		[Fact]
		public void ComboUpMovesToThePreviousRowOrToTheFirstWithoutOne()
		{
			var mappings = new ComboKeyActionMappings();

			Assert.Equal( UltraComboAction.PrevRow, ( (ComboKeyActionMapping)mappings.GetActionMappings( Keys.Up, SpecialKeys.None, (long)UltraComboState.Row ).Single() ).ActionCode );
			// With state 0 there is no current row, so Up goes to the first row.
			Assert.Equal( UltraComboAction.FirstRow, ( (ComboKeyActionMapping)mappings.GetActionMappings( Keys.Up, SpecialKeys.None, 0 ).Single() ).ActionCode );
			// A value taken from the checked items leaves the arrow keys to the list.
			Assert.Empty( mappings.GetActionMappings( Keys.Up, SpecialKeys.None, (long)( UltraComboState.Row | UltraComboState.ValueProvidedByCheckedItemList ) ) );
		}
	}
}
