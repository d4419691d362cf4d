using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	public class ToolbarStringsTests
	{
		/// <summary>
		/// Depth-first search by Name through nested containers. It returns the first match, or
		/// null, so an assert on a renamed control throws instead of comparing.
		/// </summary>
		static Control Find(Control parent, string name)
		{
			foreach (Control child in parent.Controls)
			{
				if (child.Name == name)
					return child;
				Control found = Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void OptionSetEditorShowsItsLabelsButtonsAndColumns()
		{
			// The editor reads its texts through the shared strings when it is made and loaded.
			using (var manager = new UltraToolbarsManager())
			using (var editor = new OptionSetTypeEditorForm(manager, null))
			{
				editor.Show();
				// Processes pending messages so texts set while the form loads are in place before
				// they are read.
				Application.DoEvents();

				Assert.Equal("&Add New Option Set", Find(editor, "cmdNew").Text);
				Assert.Equal("Close", Find(editor, "cmdClose").Text);
				Assert.Equal("&Name", Find(editor, "label1").Text);
				Assert.Equal("Allow All &Up", Find(editor, "chAllowAllUp").Text);
				Assert.Equal("Enter", Find(editor, "cmdEnter").Text);

				var list = (ListView)Find(editor, "lvOptionSets");
				Assert.Equal("Name", list.Columns[0].Text);
				Assert.Equal("AllowAllUp", list.Columns[1].Text);
				Assert.Equal("&Remove Option Set", list.ContextMenuStrip.Items[0].Text);
				editor.Close();
			}
		}
	}
}
