using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class KeyMappingTreeTests
	{
		private static UltraTreeAction[] ActionsFor( TreeKeyActionMappings mappings, Keys key, SpecialKeys special, UltraTreeState state )
		{
			KeyActionMappingBase[] mapped = mappings.GetActionMappings( key, special, (long)state );
			UltraTreeAction[] actions = new UltraTreeAction[mapped.Length];
			for ( int i = 0; i < mapped.Length; i++ )
				actions[i] = ( (TreeKeyActionMapping)mapped[i] ).ActionCode;
			return actions;
		}

		[Fact]
		public void DownMovesToTheNextNodeAndToTheCellBelowOnceACellIsActive()
		{
			var mappings = new TreeKeyActionMappings();

			Assert.Equal( new[] { UltraTreeAction.NextNode }, ActionsFor( mappings, Keys.Down, SpecialKeys.None, UltraTreeState.NodeChild ) );
			// Editing a node blocks node navigation; an active cell routes Down to the cell actions.
			Assert.Empty( ActionsFor( mappings, Keys.Down, SpecialKeys.None, UltraTreeState.InEdit ) );
			Assert.Equal( new[] { UltraTreeAction.BelowCell }, ActionsFor( mappings, Keys.Down, SpecialKeys.None, UltraTreeState.ActiveCell ) );

			// The action state table: BelowCell needs an active cell that is not in edit mode.
			Assert.True( mappings.IsActionAllowed( UltraTreeAction.BelowCell, (long)UltraTreeState.ActiveCell ) );
			Assert.False( mappings.IsActionAllowed( UltraTreeAction.BelowCell, (long)( UltraTreeState.ActiveCell | UltraTreeState.CellInEditMode ) ) );
		}
	}
}
