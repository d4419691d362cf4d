using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Win.Tests
{
	// The quick access toolbar customization control and the modify dialog its nodes open.
	public class RibbonCustomizationTests
	{
		/// <summary>
		/// Reads a non-public instance field by name, walking up the base types because GetField
		/// does not return private fields declared on a base class. A name found nowhere leaves
		/// `field` null and GetValue throws.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			Type type = owner.GetType();
			FieldInfo field = null;
			while (field == null && type != null)
			{
				field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				type = type.BaseType;
			}
			return (T)field.GetValue(owner);
		}

		/// <summary>
		/// Cut and Copy sit in the Home tab's Clipboard group; Paste is only on the quick access
		/// toolbar.
		/// </summary>
		static UltraToolbarsManager MakeManager(Form form)
		{
			var manager = new UltraToolbarsManager();
			manager.DockWithinContainer = form;
			foreach (string key in new[] { "Cut", "Copy", "Paste" })
			{
				var tool = new ButtonTool(key);
				tool.SharedProps.Caption = key;
				manager.Tools.Add(tool);
			}
			manager.Ribbon.Visible = true;
			RibbonGroup group = manager.Ribbon.Tabs.Add("Home").Groups.Add("Clipboard");
			group.Tools.AddTool("Cut");
			group.Tools.AddTool("Copy");
			manager.Ribbon.QuickAccessToolbar.Tools.AddTool("Paste");
			return manager;
		}

		[Fact]
		public void TheControlListsTheToolsAndAddsTheSelectedOneToTheQuickAccessToolbar()
		{
			using (var form = new Form())
			{
				UltraToolbarsManager manager = MakeManager(form);
				var control = new QATCustomizationControl(manager) { Dock = DockStyle.Fill };
				form.Controls.Add(control);
				form.Show();
				Application.DoEvents();

				var available = Field<UltraTree>(control, "treeAvailableItemView");
				var layout = Field<UltraTree>(control, "treeRibbonLayoutView");
				// The available list is in caption order (Copy, Cut, Paste), not the order the
				// tools were added.
				Assert.Equal(new[] { "Copy", "Cut", "Paste" }, available.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray());
				Assert.Equal(new[] { "Paste" }, layout.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray());

				// The user selects Cut on the left and clicks Add.
				available.Nodes.Cast<UltraTreeNode>().First(n => n.Text == "Cut").Selected = true;
				// The private Add button is clicked directly, acting on the node selected above.
				Field<Infragistics.Win.Misc.UltraButton>(control, "btnAdd").PerformClick();
				Application.DoEvents();

				// An added tool goes after the ones already on the toolbar.
				Assert.Equal(new[] { "Paste", "Cut" }, manager.Ribbon.QuickAccessToolbar.Tools.Cast<ToolBase>().Select(t => t.Key).ToArray());
				Assert.Equal(new[] { "Paste", "Cut" }, layout.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray());

				// Cut is on the toolbar already, so it cannot be added a second time.
				Assert.False(Field<Infragistics.Win.Misc.UltraButton>(control, "btnAdd").Enabled);

				// Move Up puts the added tool (selected on the right) before Paste.
				Field<Infragistics.Win.Misc.UltraButton>(control, "btnMoveUp").PerformClick();
				Assert.Equal(new[] { "Cut", "Paste" }, manager.Ribbon.QuickAccessToolbar.Tools.Cast<ToolBase>().Select(t => t.Key).ToArray());
				Assert.Equal(new[] { "Cut", "Paste" }, layout.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray());
			}
		}

		[Fact]
		public void ResetQuickAccessToolbarPutsBackTheToolsItHadWhenTheCustomizationBegan()
		{
			using (var form = new Form())
			{
				UltraToolbarsManager manager = MakeManager(form);
				var control = new QATCustomizationControl(manager);
				form.Controls.Add(control);
				form.Show();
				// The toolbar is changed after the control was built; the reset is expected to
				// restore the Paste-only state it had at that moment.
				manager.Ribbon.QuickAccessToolbar.Tools.AddTool("Copy");
				manager.Ribbon.QuickAccessToolbar.Tools.RemoveAt(0);

				Field<UltraToolbarsManager>(control, "contextMenuManager").Tools["ResetQAT"].PerformClick();

				Assert.Equal(new[] { "Paste" }, manager.Ribbon.QuickAccessToolbar.Tools.Cast<ToolBase>().Select(t => t.Key).ToArray());
				Assert.Equal(new[] { "Paste" }, Field<UltraTree>(control, "treeRibbonLayoutView").Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray());
			}
		}

		[Fact]
		public void TheModifyActionRenamesTheToolAndGivesItTheImagePicked()
		{
			using (var form = new Form())
			{
				UltraToolbarsManager manager = MakeManager(form);
				var images = new ImageList();
				images.Images.Add("Scissors", new System.Drawing.Bitmap(16, 16));
				images.Images.Add("Clip", new System.Drawing.Bitmap(16, 16));
				manager.ImageListSmall = images;
				var control = new QATCustomizationControl(manager) { Dock = DockStyle.Fill };
				form.Controls.Add(control);
				form.Show();
				Application.DoEvents();

				// The user fills in the dialog the node's Modify action opens and clicks OK.
				var timer = new Timer { Interval = 50 };
				// The Modify action shows its dialog modally and blocks PerformAction, so the
				// timer fills in the dialog from inside the dialog's message loop.
				timer.Tick += delegate
				{
					// Ticks that come before the dialog is visible just wait for the next tick.
					var dialog = Application.OpenForms.OfType<ModifyDialog>().FirstOrDefault(f => f.Visible);
					if (dialog == null)
						return;
					// Disposed on the first tick that finds the dialog, so the dialog is filled in
					// and confirmed only once.
					timer.Dispose();
					Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(dialog, "tbCaption").Text = "Paste Special";
					var list = Field<Infragistics.Win.UltraWinListView.UltraListView>(dialog, "lvNoTab");
					// The list items are keyed by their image-list keys.
					list.SelectedItems.Add(list.Items["Clip"], true);
					Field<Infragistics.Win.Misc.UltraButton>(dialog, "btnOK").PerformClick();
				};
				timer.Start();

				var layout = Field<UltraTree>(control, "treeRibbonLayoutView");
				var node = (RibbonItemTreeNodeBase)layout.Nodes[0];
				node.PerformAction(RibbonItemAction.Modify);

				ToolBase paste = manager.Ribbon.QuickAccessToolbar.Tools[0];
				Assert.Equal("Paste Special", paste.CaptionResolved);
				// The picked image is stored by its image-list key.
				Assert.Equal("Clip", paste.RibbonCustomizedSmallImage);
				Assert.Equal("Paste Special", layout.Nodes[0].Text);
			}
		}
	}
}
