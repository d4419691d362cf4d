using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class TreeKeysTests
	{
		// The user clicks the node's text, so the tree's window has the keyboard.
		static void ClickNode(UltraTree tree, UltraTreeNode node)
		{
			tree.UIElement.VerifyChildElements(true);
			Rectangle text = node.UIElement.Rect;
			RealInput.Click(tree, new Point(text.Left + node.TextOffset + 5, text.Top + text.Height / 2));
		}

		[Fact]
		public void ArrowsHomeAndEndMoveTheActiveNodeAndRightAndLeftExpandAndCollapseIt()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var tree = new UltraTree { Dock = DockStyle.Fill };
				UltraTreeNode fruit = tree.Nodes.Add("fruit", "Fruit");
				fruit.Nodes.Add("apple", "Apple");
				fruit.Nodes.Add("pear", "Pear");
				UltraTreeNode grains = tree.Nodes.Add("grains", "Grains");
				form.Controls.Add(tree);
				form.Show();
				RealInput.Pump();
				ClickNode(tree, fruit);
				Assert.Same(fruit, tree.ActiveNode);

				// Right expands a collapsed node, then moves into its first child.
				RealInput.Keys("Right");
				Assert.True(fruit.Expanded);
				Assert.Same(fruit, tree.ActiveNode);
				RealInput.Keys("Right");
				Assert.Same(fruit.Nodes["apple"], tree.ActiveNode);

				RealInput.Keys("Down");
				Assert.Same(fruit.Nodes["pear"], tree.ActiveNode);
				Assert.True(fruit.Nodes["pear"].Selected);
				RealInput.Keys("Down");
				Assert.Same(grains, tree.ActiveNode);
				RealInput.Keys("Up");
				Assert.Same(fruit.Nodes["pear"], tree.ActiveNode);

				// Left on a child goes to its parent, then collapses the expanded parent.
				RealInput.Keys("Left");
				Assert.Same(fruit, tree.ActiveNode);
				Assert.True(fruit.Expanded);
				RealInput.Keys("Left");
				Assert.False(fruit.Expanded);

				RealInput.Keys("End");
				Assert.Same(grains, tree.ActiveNode);
				RealInput.Keys("Home");
				Assert.Same(fruit, tree.ActiveNode);

				// Ctrl+Space takes the active node out of the selection, Space selects it again.
				Assert.True(fruit.Selected);
				RealInput.Keys("Control_L", "space");
				Assert.False(fruit.Selected);
				RealInput.Keys("space");
				Assert.True(fruit.Selected);
			}
		}
	}
}
