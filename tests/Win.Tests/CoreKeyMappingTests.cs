using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	/// <summary>
	/// Checks the key-to-action tables for the formatted link editor and the track bar, as seen
	/// from the state each key press happens in.
	/// </summary>
	public class CoreKeyMappingTests
	{
		[Fact]
		public void KeyInStateMapsToItsAction()
		{
			var mappings = new KeyActionMappings();

			// The editor state is passed as a long bit mask. In the Selected state, Ctrl+C has
			// exactly one entry.
			var mapped = mappings.GetActionMappings(Keys.C, SpecialKeys.Ctrl, (long)FormattedLinkEditorState.Selected);

			Assert.Single(mapped);
			Assert.Equal(FormattedLinkEditorAction.Copy, ((KeyActionMapping)mapped[0]).ActionCode);
		}

		[Fact]
		public void StatesAndModifiersDecideWhetherAMappingApplies()
		{
			var mappings = new KeyActionMappings();

			// Copy needs a selection; Ctrl+Left is a word move while plain Left moves one character.
			Assert.False(mappings.IsKeyMapped(Keys.C | Keys.Control, (long)FormattedLinkEditorState.None));
			Assert.True(mappings.IsKeyMapped(Keys.C | Keys.Control, (long)FormattedLinkEditorState.Selected));
			// Indexing [0] assumes the key has at least one mapping. An empty result throws here
			// instead of failing the assert.
			Assert.Equal(FormattedLinkEditorAction.WordLeft, ((KeyActionMapping)mappings.GetActionMappings(Keys.Left, SpecialKeys.Ctrl, 0)[0]).ActionCode);
			Assert.Equal(FormattedLinkEditorAction.Left, ((KeyActionMapping)mappings.GetActionMappings(Keys.Left, SpecialKeys.None, 0)[0]).ActionCode);
			Assert.Empty(mappings.GetActionMappings(Keys.Left, SpecialKeys.Alt, 0));

			// The action state table: Undo only with something to undo, Paste always.
			Assert.False(mappings.IsActionAllowed(FormattedLinkEditorAction.Undo, 0));
			Assert.True(mappings.IsActionAllowed(FormattedLinkEditorAction.Undo, (long)FormattedLinkEditorState.CanUndo));
			Assert.True(mappings.IsActionAllowed(FormattedLinkEditorAction.Paste, 0));
		}
	
		[Fact]
		public void TrackBarKeysFollowOrientationAndJumpToAnEndFromNoValue()
		{
			var mappings = new TrackBarKeyActionMappings();

			// Asserts exactly one mapping, so a state that matched two entries fails here instead
			// of the first one being taken silently.
			TrackBarAction ActionFor(Keys key, SpecialKeys special, TrackBarState state)
			{
				var mapped = mappings.GetActionMappings(key, special, (long)state);
				Assert.Single(mapped);
				return ((TrackBarKeyActionMapping)mapped[0]).ActionCode;
			}

			Assert.Equal(TrackBarAction.SmallDecrement, ActionFor(Keys.Left, SpecialKeys.None, TrackBarState.Horizontal));
			Assert.Equal(TrackBarAction.SmallIncrement, ActionFor(Keys.Left, SpecialKeys.None, TrackBarState.Vertical));
			// Adding NullValue to Horizontal turns the same Left key from a one-step move into a
			// jump to the end.
			Assert.Equal(TrackBarAction.Last, ActionFor(Keys.Left, SpecialKeys.None, TrackBarState.Horizontal | TrackBarState.NullValue));
			Assert.Empty(mappings.GetActionMappings(Keys.Left, SpecialKeys.Alt, (long)TrackBarState.Horizontal));
			// Step actions are refused while there is no value.
			Assert.False(mappings.IsActionAllowed(TrackBarAction.SmallDecrement, (long)TrackBarState.NullValue));
		}
	}
}
