using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class NodeEditorTextsTests
	{
		static Control Find(Control owner, string name)
		{
			// Searches all descendants; Single throws if the name is missing or used twice.
			return owner.Controls.Find(name, true).Single();
		}

		[Fact]
		public void NodeEditorShowsItsTitleLabelsButtonsAndToolbarTexts()
		{
			using (var form = new Form())
			{
				var tree = new UltraTree();
				tree.Nodes.Add("a", "Fruit");
				form.Controls.Add(tree);
				form.Show();

				using (var editor = new NodePropertyEditor(tree))
				{
					editor.Show();
					Application.DoEvents();

					Assert.Equal("Node Editor", editor.Text);
					Assert.Equal("OK", Find(editor, "OK").Text);
					Assert.Equal("Cancel", Find(editor, "Cancel").Text);
					Assert.Equal("Select a node to edit:", Find(editor, "label1").Text);
					Assert.Equal("Properties:", Find(editor, "lblProperties").Text);

					// The toolbar buttons show images only; their texts are their automatic tool tips.
					var strip = (ToolStrip)Find(editor, "toolStrip1");
					// Pairs of button name, then its text.
					var expected = new[] {
						"btnAddRoot", "Add Root", "btnAddChild", "Add Child", "btnAddSibling", "Add Sibling",
						"btnMoveUp", "Move Up", "btnMoveDown", "Move Down", "btnOutdent", "Outdent",
						"btnIndent", "Indent", "btnEdit", "Edit", "btnRemove", "Delete", "btnClear", "Clear" };
					for (int i = 0; i < expected.Length; i += 2)
					{
						// The indexer returns null for a name not in the strip, and the next line
						// then throws.
						ToolStripItem button = strip.Items[expected[i]];
						Assert.Equal(expected[i + 1], button.Text);
					}
				}
			}
		}
	}
}
