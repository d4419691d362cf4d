using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Win.Tests
{
	public class MaskedEditKeyMappingTests
	{
		private static MaskedEditAction[] Actions(KeyActionMappings mappings, Keys key, SpecialKeys specialKeys, MaskedEditState state)
		{
			KeyActionMappingBase[] mapped = mappings.GetActionMappings(key, specialKeys, (long)state);
			var actions = new MaskedEditAction[mapped.Length];
			for (int i = 0; i < mapped.Length; i++)
				actions[i] = ((KeyActionMapping)mapped[i]).ActionCode;
			return actions;
		}

		[Fact]
		public void KeysInStateMapToTheMaskedEditActions()
		{
			var mappings = new KeyActionMappings();

			// Right moves a character; with Ctrl it moves a section, or past the end in the last one.
			// Without Shift the selection pivot follows the caret.
			Assert.Equal(new[] { MaskedEditAction.NextCharacter, MaskedEditAction.SetPivot }, Actions(mappings, Keys.Right, SpecialKeys.None, MaskedEditState.Character));
			Assert.Equal(new[] { MaskedEditAction.NextSection, MaskedEditAction.SetPivot }, Actions(mappings, Keys.Right, SpecialKeys.Ctrl, MaskedEditState.Character));
			Assert.Equal(new[] { MaskedEditAction.AfterLastCharacter, MaskedEditAction.SetPivot }, Actions(mappings, Keys.Right, SpecialKeys.Ctrl, MaskedEditState.Character | MaskedEditState.LastSection));
			Assert.Equal(new[] { MaskedEditAction.NextCharacter }, Actions(mappings, Keys.Right, SpecialKeys.Shift, MaskedEditState.Character));

			// Tab in the middle moves to and selects the next section; in the last edit section it leaves the control.
			Assert.Equal(new[] { MaskedEditAction.NextSection, MaskedEditAction.SetPivot, MaskedEditAction.SelectSection },
				Actions(mappings, Keys.Tab, SpecialKeys.None, MaskedEditState.Character));
			Assert.Equal(new[] { MaskedEditAction.NextControl },
				Actions(mappings, Keys.Tab, SpecialKeys.None, MaskedEditState.Character | MaskedEditState.LastSection | MaskedEditState.LastEditSection));
		}

		[Fact]
		public void ActionsNeedTheStatesOfOneOfTheirRows()
		{
			var mappings = new KeyActionMappings();

			// Copy and Cut need a selection; Paste has a row with no state condition.
			Assert.False(mappings.IsActionAllowed(MaskedEditAction.Copy, (MaskedEditState)0));
			Assert.True(mappings.IsActionAllowed(MaskedEditAction.Copy, MaskedEditState.Selected));
			Assert.False(mappings.IsActionAllowed(MaskedEditAction.Cut, MaskedEditState.Character));
			Assert.True(mappings.IsActionAllowed(MaskedEditAction.Paste, (MaskedEditState)0));
		}
	}
}
