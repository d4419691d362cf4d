using System;
using System.Collections.Generic;
using System.Data;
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
	public class TreeColumnsTests
	{
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Thread.Sleep(20);
				Application.DoEvents();
			}
		}

		// Presses and releases the left button at the point, as the control receives the user's click.
		static void ClickAt(Control control, Point at)
		{
			foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
			Pump();
		}

		// The texts of each shown node's cells, top to bottom.
		static List<string> ShownRows(UltraTree tree)
		{
			tree.UIElement.VerifyChildElements(true);
			return tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>()
				.Select(e => string.Join("|", e.ChildElements.OfType<UltraTreeNodeCellUIElement>().Select(c => c.ChildElements.OfType<TextUIElement>().Single().Text)))
				.ToList();
		}

		[Fact]
		public void TreeBoundToRelatedTablesShowsParentsWithExpandableChildrenInOutlookExpressCells()
		{
			// As the navigation canvas builds it: agents with even numbers, each rep pointing at the agent before it.
			var parent = new DataTable("Parent");
			parent.Columns.Add("Agent", typeof(string));
			parent.Columns.Add("Number", typeof(int));
			var child = new DataTable();
			child.Columns.Add("Rep", typeof(string));
			child.Columns.Add("Case", typeof(int));
			string[] names = { "Aslan", "Biff", "Cato", "Dido", "Enki" };
			for (int i = 0; i < names.Length; i++)
			{
				if (i % 2 == 0)
					parent.Rows.Add(names[i], i);
				else
					child.Rows.Add(names[i], i - 1);
			}
			var data = new DataSet("OutlookExpress");
			data.Tables.Add(parent);
			data.Tables.Add(child);
			data.Relations.Add(parent.Columns[1], child.Columns[1]);

			using (var form = new Form { ClientSize = new Size(320, 240) })
			using (var tree = new UltraTree { Dock = DockStyle.Fill })
			{
				form.Controls.Add(tree);
				tree.ViewStyle = ViewStyle.OutlookExpress;
				tree.SetDataBinding(data, "Parent");
				form.Show();
				Pump();

				// A root node for each parent row; the headers name the parent table's columns.
				Assert.Equal(3, tree.Nodes.Count);
				Assert.Same(parent.Rows[0], tree.Nodes[0].ListObject);
				Assert.Equal(new[] { "Agent", "Number" }, tree.UIElement.ChildElements.OfType<UltraTreeColumnHeaderUIElement>().Select(h => h.Column.Text));
				Assert.Equal(new[] { "Aslan|0", "Cato|2", "Enki|4" }, ShownRows(tree));
				Assert.Equal(2, tree.ColumnSettings.ColumnSets.Count);

				// The parents with related rows can expand; Enki has none.
				var rows = tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>().ToList();
				Assert.Equal(new[] { true, true, false }, rows.Select(r => r.ChildElements.OfType<ExpansionIndicatorUIElement>().Any()));
				Assert.Single(tree.Nodes[1].Nodes.Cast<UltraTreeNode>());

				var indicator = rows[1].ChildElements.OfType<ExpansionIndicatorUIElement>().Single();
				Rectangle r = indicator.Rect;
				ClickAt(tree, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				Assert.True(tree.Nodes[1].Expanded);
				Assert.Equal(new[] { "Aslan|0", "Cato|2", "Dido|2", "Enki|4" }, ShownRows(tree));

				// The child's cells line up under the columns; its text is indented a level inside the first.
				rows = tree.UIElement.ChildElements.OfType<UltraTreeNodeUIElement>().ToList();
				var parentCells = rows[1].ChildElements.OfType<UltraTreeNodeCellUIElement>().ToList();
				var childCells = rows[2].ChildElements.OfType<UltraTreeNodeCellUIElement>().ToList();
				Assert.Equal(parentCells.Select(c => c.Rect.Left), childCells.Select(c => c.Rect.Left));
				Assert.True(childCells[0].ChildElements.OfType<TextUIElement>().Single().Rect.Left > parentCells[0].ChildElements.OfType<TextUIElement>().Single().Rect.Left);

				// A value changed through a cell is the row's.
				tree.Nodes[1].Nodes[0].Cells["Rep"].Value = "Dora";
				Assert.Equal("Dora", child.Rows[1]["Rep"]);
				Assert.Contains("Dora|2", ShownRows(tree));

				// Unbinding removes the nodes.
				tree.SetDataBinding(null, null);
				Assert.Empty(tree.Nodes);
			}
		}
	}
}
