using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class TreeKeyActionsTests
	{
		// The user clicks the node's text, so the tree's window has the keyboard.
		static void ClickNode(UltraTree tree, UltraTreeNode node)
		{
			tree.UIElement.VerifyChildElements(true);
			Rectangle text = node.UIElement.Rect;
			RealInput.Click(tree, new Point(text.Left + node.TextOffset + 5, text.Top + text.Height / 2));
		}

		static int NodesInView(UltraTree tree)
		{
			tree.UIElement.VerifyChildElements(true);
			int count = 0;
			foreach (UltraTreeNode node in tree.VisibleNodesArray)
				if (node.IsInView)
					count++;
			return count;
		}

		[Fact]
		public void StarExpandsAllPageKeysMoveAPageAndCtrlKeysMoveWithoutSelectingOrScroll()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var tree = new UltraTree { Dock = DockStyle.Fill };
				UltraTreeNode all = tree.Nodes.Add("all", "All");
				for (int i = 0; i < 5; i++)
				{
					UltraTreeNode group = all.Nodes.Add("g" + i, "Group " + i);
					for (int j = 0; j < 5; j++)
						group.Nodes.Add("g" + i + "n" + j, "Node " + i + "." + j);
				}
				form.Controls.Add(tree);
				form.Show();
				RealInput.Pump();
				ClickNode(tree, all);
				Assert.Same(all, tree.ActiveNode);

				// The keypad's * expands the active node and all its descendants.
				RealInput.Keys("KP_Multiply");
				Assert.True(all.Expanded);
				Assert.True(all.Nodes["g4"].Expanded);
				List<UltraTreeNode> shown = tree.VisibleNodesArray;
				Assert.Equal(31, shown.Count);

				// PageDown goes to the last node in view, then a page further (scrolled to the bottom).
				int page = NodesInView(tree);
				Assert.True(page > 2 && page < 15, "nodes in view: " + page);
				RealInput.Keys("Next");
				Assert.Same(shown[page - 1], tree.ActiveNode);
				Assert.True(shown[page - 1].Selected);
				Assert.Same(all, tree.TopNode);
				RealInput.Keys("Next");
				UltraTreeNode second = shown[2 * (page - 1)];
				Assert.Same(second, tree.ActiveNode);
				Assert.True(second.Selected);
				Assert.False(shown[page - 1].Selected);
				tree.UIElement.VerifyChildElements(true);
				Assert.True(second.IsInView);
				Assert.Same(shown[page - 1], tree.TopNode);

				// PageUp goes to the top node in view, then a page further up.
				RealInput.Keys("Prior");
				Assert.Same(shown[page - 1], tree.ActiveNode);
				RealInput.Keys("Prior");
				Assert.Same(all, tree.ActiveNode);
				Assert.True(all.Selected);

				// Ctrl with the arrows and page keys moves the active node, the selection staying.
				RealInput.Keys("Control_L", "Down");
				Assert.Same(shown[1], tree.ActiveNode);
				Assert.False(shown[1].Selected);
				Assert.True(all.Selected);
				RealInput.Keys("Control_L", "Next");
				Assert.Same(shown[page - 1], tree.ActiveNode);
				RealInput.Keys("Control_L", "End");
				Assert.Same(shown[30], tree.ActiveNode);
				RealInput.Keys("Control_L", "Prior");
				Assert.Same(tree.TopNode, tree.ActiveNode);
				RealInput.Keys("Control_L", "Home");
				Assert.Same(all, tree.ActiveNode);
				Assert.True(all.Selected);
				Assert.Single(tree.SelectedNodes.ToArray());

				// With the active node scrolled out of view, the same keys scroll the tree instead.
				tree.TopNode = shown[5];
				RealInput.Pump();
				RealInput.Keys("Control_L", "Down");
				Assert.Same(shown[6], tree.TopNode);
				RealInput.Keys("Control_L", "Up");
				Assert.Same(shown[5], tree.TopNode);
				RealInput.Keys("Control_L", "Next");
				Assert.Same(shown[5 + page], tree.TopNode);
				RealInput.Keys("Control_L", "Prior");
				Assert.Same(shown[5], tree.TopNode);
				RealInput.Keys("Control_L", "End");
				Assert.Same(shown[30], tree.TopNode);
				RealInput.Keys("Control_L", "Home");
				Assert.Same(all, tree.TopNode);
				Assert.Same(all, tree.ActiveNode);
			}
		}

		[Fact]
		public void SpaceChecksAnOptionButtonAndDeleteRemovesTheSelectedNodesTheSettingsAllow()
		{
			using (var form = new Form { ClientSize = new Size(300, 300) })
			{
				var tree = new UltraTree { Dock = DockStyle.Fill };
				tree.Override.AllowDelete = DefaultableBoolean.True;
				UltraTreeNode size = tree.Nodes.Add("size", "Size");
				size.Nodes.Override.NodeStyle = NodeStyle.OptionButton;
				UltraTreeNode small = size.Nodes.Add("small", "Small");
				UltraTreeNode medium = size.Nodes.Add("medium", "Medium");
				size.Expanded = true;
				UltraTreeNode keep = tree.Nodes.Add("keep", "Keep");
				keep.Override.AllowDelete = DefaultableBoolean.False;
				UltraTreeNode x = tree.Nodes.Add("x", "X");
				UltraTreeNode y = tree.Nodes.Add("y", "Y");
				form.Controls.Add(tree);
				var checks = new List<string>();
				tree.BeforeCheck += (s, e) => checks.Add("before " + e.TreeNode.Key + " " + e.NewValue);
				tree.AfterCheck += (s, e) => checks.Add("after " + e.TreeNode.Key + " " + e.TreeNode.CheckedState);
				form.Show();
				RealInput.Pump();

				// Space checks the option button, and the one checked before is unchecked.
				ClickNode(tree, small);
				RealInput.Keys("space");
				Assert.Equal(CheckState.Checked, small.CheckedState);
				RealInput.Keys("Down");
				RealInput.Keys("space");
				Assert.Equal(CheckState.Checked, medium.CheckedState);
				Assert.Equal(CheckState.Unchecked, small.CheckedState);
				Assert.Equal(new[] { "before small Checked", "after small Checked", "before medium Checked", "after medium Checked" }, checks);
				// Space on the checked option button leaves it checked.
				RealInput.Keys("space");
				Assert.Equal(CheckState.Checked, medium.CheckedState);
				Assert.Equal(4, checks.Count);

				var events = new List<string>();
				tree.AfterSelect += (s, e) => events.Add("select " + e.NewSelections.Count);
				tree.AfterActivate += (s, e) => events.Add("activate " + (e.TreeNode == null ? "none" : e.TreeNode.Key));

				// A node whose override forbids deleting stays.
				ClickNode(tree, keep);
				events.Clear();
				RealInput.Keys("Delete");
				Assert.Same(tree, keep.Control);
				Assert.Empty(events);

				// Delete removes the selected node; the next node becomes the active, selected node.
				ClickNode(tree, x);
				events.Clear();
				RealInput.Keys("Delete");
				Assert.Null(x.Control);
				Assert.Equal(3, tree.Nodes.Count);
				Assert.Same(y, tree.ActiveNode);
				Assert.True(y.Selected);
				Assert.Equal(new[] { "select 0", "activate y", "select 1" }, events);

				// With no node after it, the node before it becomes the active node.
				RealInput.Keys("Delete");
				Assert.Null(y.Control);
				Assert.Same(keep, tree.ActiveNode);
				Assert.True(keep.Selected);
			}
		}

		[Fact]
		public void AnOptionButtonNodeShowsItsButtonAndAClickOnItChecksIt()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var tree = new UltraTree { Dock = DockStyle.Fill };
				tree.Nodes.Override.NodeStyle = NodeStyle.OptionButton;
				UltraTreeNode small = tree.Nodes.Add("small", "Small");
				UltraTreeNode medium = tree.Nodes.Add("medium", "Medium");
				UltraTreeNode large = tree.Nodes.Add("large", "Large");
				form.Controls.Add(tree);
				form.Show();
				RealInput.Pump();

				tree.UIElement.VerifyChildElements(true);
				Rectangle text = medium.UIElement.GetDescendant(typeof(TextUIElement)).Rect;
				Point button = new Point(text.Left - 9, text.Top + text.Height / 2);
				Assert.IsType<NodeCheckBoxUIElement>(medium.UIElement.ElementFromPoint(button));

				RealInput.Click(tree, button);
				Assert.Equal(CheckState.Checked, medium.CheckedState);
				RealInput.Click(tree, button);
				Assert.Equal(CheckState.Checked, medium.CheckedState);
				Assert.Equal(CheckState.Unchecked, small.CheckedState);

				// The check stays with its node when one is inserted before it; removed, it leaves none checked.
				tree.Nodes.Insert(0, new UltraTreeNode("tiny", "Tiny"));
				Assert.Equal(CheckState.Checked, medium.CheckedState);
				Assert.Equal(CheckState.Unchecked, small.CheckedState);
				tree.Nodes.Remove(medium);
				Assert.Equal(CheckState.Unchecked, large.CheckedState);
				Assert.Equal(CheckState.Unchecked, small.CheckedState);
			}
		}
	}
}
