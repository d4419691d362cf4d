using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	public class TreeLabelEditTests
	{
		static void ClickText(UltraTree tree, UltraTreeNode node)
		{
			tree.UIElement.VerifyChildElements(true);
			Rectangle text = node.UIElement.GetDescendant(typeof(TextUIElement)).Rect;
			RealInput.Click(tree, new Point(text.Left + 5, text.Top + text.Height / 2));
		}

		static TextBox EditBox(UltraTree tree)
		{
			return tree.Controls.OfType<TextBox>().SingleOrDefault(b => b.Visible);
		}

		[Fact]
		public void F2OpensABoxOverTheTextEnterTakesTheTypedTextAndEscapeOrEndEditCancelledDropsIt()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			{
				var tree = new UltraTree { Dock = DockStyle.Fill };
				UltraTreeNode fruit = tree.Nodes.Add("fruit", "Fruit");
				UltraTreeNode fixedNode = tree.Nodes.Add("fixed", "Fixed");
				fruit.Override.LabelEdit = DefaultableBoolean.True;
				var events = new List<string>();
				tree.BeforeLabelEdit += (s, e) => events.Add("before " + e.TreeNode.Text);
				tree.AfterLabelEdit += (s, e) => events.Add("after " + e.TreeNode.Text);
				// As in a dialog (the node property editor): Enter and Escape in the box are the box's, not the form's buttons'.
				var accept = new Button { Dock = DockStyle.Bottom };
				var cancel = new Button { Dock = DockStyle.Bottom };
				accept.Click += (s, e) => events.Add("accept");
				cancel.Click += (s, e) => events.Add("cancel");
				form.Controls.Add(tree);
				form.Controls.Add(accept);
				form.Controls.Add(cancel);
				form.AcceptButton = accept;
				form.CancelButton = cancel;
				form.Show();
				RealInput.Pump();

				// A node that allows no label edit stays as it is on F2.
				ClickText(tree, fixedNode);
				RealInput.Keys("F2");
				Assert.False(fixedNode.IsEditing);
				Assert.Null(EditBox(tree));

				// F2 on Fruit opens the box over its text, with its text selected; Enter takes what was typed.
				ClickText(tree, fruit);
				Rectangle textRect = fruit.UIElement.GetDescendant(typeof(TextUIElement)).Rect;
				RealInput.Keys("F2");
				Assert.True(fruit.IsEditing);
				TextBox box = EditBox(tree);
				Assert.NotNull(box);
				Assert.Equal(textRect.Location, box.Location);
				Assert.Equal("Fruit", box.SelectedText);
				foreach (string key in new[] { "k", "i", "w", "i" })
					RealInput.Keys(key);
				RealInput.Keys("Return");
				Assert.Equal("kiwi", fruit.Text);
				Assert.False(fruit.IsEditing);
				Assert.Null(EditBox(tree));
				Assert.Equal(new[] { "before Fruit", "after kiwi" }, events);

				// Escape drops the typed text.
				events.Clear();
				fruit.BeginEdit();
				RealInput.Pump();
				RealInput.Keys("x");
				RealInput.Keys("Escape");
				Assert.Equal("kiwi", fruit.Text);
				Assert.False(fruit.IsEditing);
				Assert.Equal(new[] { "before kiwi" }, events);

				// EndEdit(true) drops it too, EndEdit(false) takes it.
				fruit.BeginEdit();
				EditBox(tree).Text = "Plum";
				fruit.EndEdit(true);
				Assert.Equal("kiwi", fruit.Text);
				fruit.BeginEdit();
				EditBox(tree).Text = "Plum";
				fruit.EndEdit(false);
				Assert.Equal("Plum", fruit.Text);
				Assert.Null(EditBox(tree));
			}
		}
	}
}
