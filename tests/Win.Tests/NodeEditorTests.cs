using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class NodeEditorTests
	{
		/// <summary>
		/// Reads a private field by name; if the name is not found, GetField returns null and this
		/// throws.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		static void Click(object owner, string handler)
		{
			// Calls a private click handler with the editor as sender, as the button would.
			owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
		}

		[Fact]
		public void NodeEditorCopiesTheNodesEditsTheCopyAndOkWritesItBack()
		{
			using (var form = new Form())
			{
				var tree = new UltraTree();
				tree.Nodes.Add("a", "Fruit").Nodes.Add("a1", "Apple");
				tree.Nodes.Add("b", "Vegetables");
				form.Controls.Add(tree);
				form.Show();

				using (var editor = new NodePropertyEditor(tree))
				{
					editor.Show();
					var copy = Field<UltraTree>(editor, "treeView1");
					// Nodes.All here holds the two roots only; Apple is checked under "a".
					Assert.Equal(new[] { "Fruit", "Vegetables" }, copy.Nodes.All.Cast<UltraTreeNode>().Select(n => n.Text));
					Assert.Equal("Apple", copy.Nodes["a"].Nodes[0].Text);

					// A child added under the active node, then a new root; the edited tree is untouched until OK.
					copy.ActiveNode = copy.Nodes["b"];
					// The new child goes under the active node and becomes active, so the next
					// line names it.
					Click(editor, "btnAddChild_Click");
					copy.ActiveNode.Text = "Carrot";
					Click(editor, "btnAddRoot_Click");
					copy.ActiveNode.Text = "Grains";
					// The editor works on a copy; the edited tree still has two roots.
					Assert.Equal(2, tree.Nodes.Count);

					Click(editor, "OK_Click");
					Assert.Equal(new[] { "Fruit", "Vegetables", "Grains" }, tree.Nodes.All.Cast<UltraTreeNode>().Select(n => n.Text));
					Assert.Equal("Carrot", tree.Nodes["b"].Nodes[0].Text);
					// Nodes already there keep their keys after OK.
					Assert.Equal("Apple", tree.Nodes["a"].Nodes["a1"].Text);
				}
			}
		}
	}
}
