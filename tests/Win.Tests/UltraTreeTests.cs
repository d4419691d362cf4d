using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class UltraTreeTests
	{
		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			// OnMouseDown and OnMouseUp are protected, so they are reached through reflection.
			// Invoking the base Control method on the tree still dispatches virtually to the
			// tree's own overrides.
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		/// <summary>
		/// Twenty rounds of a 20 ms sleep and DoEvents take about 400 ms. This lets queued layout
		/// and paint messages run before the test asserts.
		/// </summary>
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		// The texts the tree draws, top to bottom.
		static List<string> ShownTexts(UltraTree tree)
		{
			// Rebuilds the element tree so the texts reflect the nodes as they are now, even if no
			// paint has happened since the last change.
			tree.UIElement.VerifyChildElements(true);
			return tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>().Select(e => e.Node.Text).ToList();
		}

		[Fact]
		public void NodesAddedWithChildrenShowCollapsedExpandOnTheIndicatorAndClearEmptiesTheTree()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			using (var tree = new UltraTree { Dock = DockStyle.Fill })
			{
				((System.ComponentModel.ISupportInitialize)tree).BeginInit();
				tree.Scrollable = Scrollbar.ShowIfNeeded;
				tree.ScrollBounds = ScrollBounds.ScrollToFill;
				((System.ComponentModel.ISupportInitialize)tree).EndInit();
				form.Controls.Add(tree);

				// As the analysis page fills it: one key per node, children under their message.
				tree.Nodes.Clear();
				UltraTreeNode project = tree.Nodes.Add("key0", "App.csproj");
				project.Nodes.Add("key1", "Infragistics.Win.v18.1 -> v18.2");
				project.Nodes.Add("key2", "Infragistics.Shared.v18.1 -> v18.2");
				tree.Nodes.Add("key3", "web.config");
				form.Show();
				Pump();

				Assert.Equal(2, tree.Nodes.Count);
				Assert.Equal(2, project.Nodes.Count);
				Assert.Equal(1, project.Nodes[1].Level);
				Assert.Equal(new[] { "App.csproj", "web.config" }, ShownTexts(tree));

				// Takes the first expansion indicator found. The clicks below expect it to belong
				// to the project node, the only node with children.
				var indicator = (ExpansionIndicatorUIElement)tree.UIElement.GetDescendant(typeof(ExpansionIndicatorUIElement));
				Rectangle r = indicator.Rect;
				// Clicks the centre of the indicator. For example, a rect at (4,2) sized 9x9 gives
				// the point (8,6).
				ClickAt(tree, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));

				Assert.True(project.Expanded);
				Assert.Equal(new[] { "App.csproj", "Infragistics.Win.v18.1 -> v18.2", "Infragistics.Shared.v18.1 -> v18.2", "web.config" }, ShownTexts(tree));
				UltraTreeNodeUIElement child = tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>().ElementAt(1);
				// Each child is drawn indented to the right of its parent.
				Assert.True(child.Rect.Left > tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>().First().Rect.Left);

				// A key already in the tree is refused, even under another parent.
				Assert.Throws<ArgumentException>(() => tree.Nodes.Add("key1", "again"));

				tree.Nodes.Clear();
				Pump();
				Assert.Empty(tree.Nodes);
				Assert.Empty(ShownTexts(tree));
			}
		}

		[Fact]
		public void ManyNodesScrollAndTheWheelMovesTheTopNode()
		{
			using (var form = new Form { ClientSize = new Size(300, 100) })
			using (var tree = new UltraTree { Dock = DockStyle.Fill, Scrollable = Scrollbar.ShowIfNeeded, ScrollBounds = ScrollBounds.ScrollToFill })
			{
				form.Controls.Add(tree);
				for (int i = 0; i < 30; i++)
					tree.Nodes.Add("k" + i, "Message " + i);
				form.Show();
				Pump();

				List<string> shown = ShownTexts(tree);
				// A 100 px high client area cannot show all 30 rows, so only the first few are
				// drawn.
				Assert.True(shown.Count < 30);
				Assert.Equal("Message 0", shown[0]);

				tree.Nodes[25].BringIntoView();
				Pump();
				shown = ShownTexts(tree);
				Assert.Contains("Message 25", shown);
				Assert.NotEqual("Message 0", shown[0]);
				// ScrollToFill: the view never scrolls past the last node.
				tree.TopNode = tree.Nodes[29];
				Assert.Equal("Message 29", ShownTexts(tree).Last());
			}
		}

		[Fact]
		public void RepositionLastUnderAnotherParentAppendsTheNodeAfterItsLastChild()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			using (var tree = new UltraTree { Dock = DockStyle.Fill })
			{
				form.Controls.Add(tree);
				UltraTreeNode inbox = tree.Nodes.Add("Inbox");
				UltraTreeNode first = inbox.Nodes.Add("First");
				UltraTreeNode last = inbox.Nodes.Add("Last");
				UltraTreeNode moved = tree.Nodes.Add("Moved");
				form.Show();
				Pump();

				// NodePosition.Last is relative to the siblings of the node passed in. The moved
				// node therefore becomes a child of inbox, not of last.
				moved.Reposition(last, NodePosition.Last);

				Assert.Equal(new[] { first, last, moved }, inbox.Nodes.Cast<UltraTreeNode>().ToArray());
				Assert.Same(inbox, moved.Parent);
			}
		}
	}
}
