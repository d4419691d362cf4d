using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class NodePropertyEditorLayoutTests
	{
		/// <summary>
		/// Reads a private instance field by name; a wrong name makes GetField return null and the
		/// call fail with a NullReferenceException.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// Maps a control's client area into the form's client coordinates by way of the screen, so
		/// nested controls compare in one space.
		/// </summary>
		static Rectangle OnForm(Form form, Control control)
		{
			return form.RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
		}

		[Fact]
		public void TheEditorOpensWithTheTreeBesideThePropertiesAllToolbarButtonsShownAndOkAndCancelBottomRight()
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
					RealInput.Pump();

					Assert.True(editor.ClientSize.Width > 300 && editor.ClientSize.Height > 300);

					// The tree under the label and the toolbar, the property grid to its right.
					var treeView = OnForm(editor, Field<UltraTree>(editor, "treeView1"));
					var toolStrip = Field<ToolStrip>(editor, "toolStrip1");
					var toolBar = OnForm(editor, toolStrip);
					var grid = OnForm(editor, Field<Control>(editor, "propertyGrid1"));
					Assert.True(treeView.Width >= 200 && treeView.Height >= 200, treeView.ToString());
					Assert.True(toolBar.Bottom <= treeView.Top);
					Assert.True(grid.Left >= treeView.Right && grid.Width >= 100 && grid.Height >= 200, grid.ToString());

					// Every toolbar button on the bar itself, none in its overflow.
					Assert.Equal(11, toolStrip.Items.Count);
					Assert.All(toolStrip.Items.Cast<ToolStripItem>(), item => Assert.Equal(ToolStripItemPlacement.Main, item.Placement));

					// OK, then Cancel, in the bottom right corner below the panels.
					var ok = OnForm(editor, Field<Button>(editor, "OK"));
					var cancel = OnForm(editor, Field<Button>(editor, "Cancel"));
					Assert.True(ok.Top >= treeView.Bottom && ok.Top >= grid.Bottom, ok.ToString());
					Assert.True(ok.Right <= cancel.Left && cancel.Right <= editor.ClientSize.Width && cancel.Bottom <= editor.ClientSize.Height);
					// Cancel must end within 20 pixels of the right edge and within 40 of the
					// bottom.
					Assert.True(cancel.Right > editor.ClientSize.Width - 20 && cancel.Bottom > editor.ClientSize.Height - 40, cancel.ToString());
				}
			}
		}
	}
}
