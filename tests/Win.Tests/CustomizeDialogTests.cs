using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
	// The toolbars manager's customize dialog, opened by the manager as the user would open it.
	public class CustomizeDialogTests
	{
		/// <summary>
		/// Reads a private field by name. A renamed field makes GetField return null and the call
		/// throw.
		/// </summary>
		static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Only Open is placed on the toolbar. Save and Bold exist only in Tools, and Bold has no
		/// category.
		/// </summary>
		static UltraToolbarsManager MakeManager(Form form)
		{
			var manager = new UltraToolbarsManager();
			manager.DockWithinContainer = form;
			var open = new ButtonTool("Open");
			open.SharedProps.Caption = "Open";
			open.SharedProps.Category = "File";
			var save = new ButtonTool("Save");
			save.SharedProps.Caption = "Save";
			save.SharedProps.Category = "File";
			var bold = new StateButtonTool("Bold", "");
			bold.SharedProps.Caption = "Bold";
			manager.Tools.AddRange(new ToolBase[] { open, save, bold });
			var toolbar = new UltraToolbar("Standard");
			manager.Toolbars.Add(toolbar);
			toolbar.Tools.AddTool("Open");
			return manager;
		}

		// Runs the action on the first open form of the type once it shows (for the modal sub-dialogs).
		static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
				if (form == null)
					return;
				timer.Dispose();
				action(form);
			};
			timer.Start();
		}

		static string MessageText(Control control)
		{
			var box = control as Infragistics.Win.UltraMessageBox.MessageBoxControl;
			// Searches the whole control tree and joins the text of every message box control
			// found.
			return box != null ? box.MessageBoxInfo.Text : string.Concat(control.Controls.Cast<Control>().Select(MessageText));
		}

		static void Click(object form, string button)
		{
			var control = Field<Control>(form, button);
			// Looked up by name, so any button type with a public PerformClick works through a
			// Control-typed field.
			control.GetType().GetMethod("PerformClick").Invoke(control, null);
		}

		[Fact]
		public void ANewToolbarNamedAsAnExistingOneIsRefused()
		{
			using (var form = new Form())
			{
				var manager = MakeManager(form);
				form.Show();
				string refusal = null; bool stillOpen = false;
				// ShowCustomizeDialog blocks until the dialog closes, so everything is driven from
				// the dialog's Shown event.
				manager.BeforeDisplayCustomizeDialog += (s, e) =>
				{
					var dialog = e.CustomizerForm;
					dialog.Shown += delegate
					{
						// Scheduled before the click, because cmdNewToolbar opens this dialog
						// modally and does not return until it closes.
						WhenShown<CustomizeDialogNewToolbar>(nd =>
						{
							Field<Control>(nd, "txtToolbarName").Text = "Standard";
							// The refusal is a message box over the new toolbar dialog; it is closed and the dialog cancelled.
							WhenShown<Form>(box => { refusal = MessageText(box); box.Close(); WhenShown<CustomizeDialogNewToolbar>(again => { stillOpen = true; Click(again, "cmdCancel"); }); },
								f => f.GetType().Name == "MessageBoxDialog");
							// The message box watcher is set up before OK for the same reason.
							// After the box closes, the new toolbar dialog is still open and is
							// cancelled.
							Click(nd, "cmdOK");
						});
						Click(dialog, "cmdNewToolbar");
						dialog.Close();
					};
				};

				manager.ShowCustomizeDialog();

				Assert.Contains("'Standard' already exists", refusal);
				Assert.True(stillOpen);
				// The refused name added nothing: only "Standard" remains.
				Assert.Equal(1, manager.Toolbars.Count);
			}
		}

		[Fact]
		public void ListsToolbarsAndCommandsAndMakesANewToolbar()
		{
			using (var form = new Form())
			{
				var manager = MakeManager(form);
				form.Show();
				string[] toolbarsShown = null, toolbarsAfterNew = null, categories = null, fileCommands = null;
				manager.BeforeDisplayCustomizeDialog += (s, e) =>
				{
					var dialog = (CustomizeDialog)e.CustomizerForm;
					dialog.Shown += delegate
					{
						var lstToolbars = Field<CheckedListBox>(dialog, "lstToolbars");
						toolbarsShown = lstToolbars.Items.Cast<object>().Select(i => i.ToString()).ToArray();

						var lstCategories = Field<ListBox>(dialog, "lstCategories");
						categories = lstCategories.Items.Cast<object>().Select(i => i.ToString()).ToArray();
						// Selecting File fills lstCommands. Bold has no category, so it cannot
						// appear there.
						lstCategories.SelectedIndex = Array.IndexOf(categories, "File");
						fileCommands = Field<ListBox>(dialog, "lstCommands").Items.Cast<object>().Select(i => i.ToString()).ToArray();

						// The new toolbar dialog offers the next free name; OK adds the toolbar.
						WhenShown<CustomizeDialogNewToolbar>(nd => Field<Control>(nd, "cmdOK").GetType().GetMethod("PerformClick").Invoke(Field<Control>(nd, "cmdOK"), null));
						Field<Control>(dialog, "cmdNewToolbar").GetType().GetMethod("PerformClick").Invoke(Field<Control>(dialog, "cmdNewToolbar"), null);
						toolbarsAfterNew = lstToolbars.Items.Cast<object>().Select(i => i.ToString()).ToArray();
						dialog.Close();
					};
				};

				manager.ShowCustomizeDialog();

				Assert.Equal(new[] { "Standard" }, toolbarsShown);
				Assert.Contains("File", categories);
				Assert.Equal(new[] { "Open", "Save" }, fileCommands);
				// With OK pressed on the offered name, the new toolbar is "UltraToolbar1".
				Assert.Equal(new[] { "Standard", "UltraToolbar1" }, toolbarsAfterNew);
				Assert.True(manager.Toolbars.Exists("UltraToolbar1"));
				// Closing the dialog ends customizing mode.
				Assert.False(((IUltraToolbarsManagerDesignerInfo)manager).Customizing);
			}
		}

		[Fact]
		public void RenamesAToolbarAndAssignsAShortcutThroughItsSubDialogs()
		{
			using (var form = new Form())
			{
				var manager = MakeManager(form);
				form.Show();
				bool assigned = false;
				manager.BeforeDisplayCustomizeDialog += (s, e) =>
				{
					var dialog = (CustomizeDialog)e.CustomizerForm;
					dialog.Shown += delegate
					{
						WhenShown<CustomizeDialogRenameToolbar>(rd =>
						{
							Field<Control>(rd, "txtName").Text = "Main";
							((Button)rd.AcceptButton).PerformClick();
						});
						// The toolbar must be selected before Rename, which acts on the selected
						// entry.
						Field<CheckedListBox>(dialog, "lstToolbars").SelectedIndex = 0;
						Click(dialog, "cmdRenameToolbar");

						WhenShown<CustomizeDialogKeyboard>(kd =>
						{
							var categories = Field<ListBox>(kd, "lstCategories");
							categories.SelectedIndex = categories.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("File");
							var commands = Field<ListBox>(kd, "lstCommands");
							commands.SelectedIndex = commands.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Save");
							var shortcuts = Field<ComboBox>(kd, "coShortcut");
							shortcuts.SelectedItem = shortcuts.Items.Cast<ShortcutWrapper>().First(w => w.Shortcut == Shortcut.CtrlS);
							// AssignShortcut is called directly once the category, command and
							// shortcut are selected. It returns whether the shortcut was assigned.
							assigned = kd.AssignShortcut();
							kd.Close();
						});
						Click(dialog, "cmdKeyboard");
						dialog.Close();
					};
				};

				manager.ShowCustomizeDialog();

				Assert.Equal("Main", manager.Toolbars["Standard"].Text);
				Assert.True(assigned);
				Assert.Equal(Shortcut.CtrlS, manager.Tools["Save"].SharedProps.Shortcut);
				Assert.Equal(Shortcut.None, manager.Tools["Open"].SharedProps.Shortcut);
			}
		}

		[Fact]
		public void SavingTheLayoutOverALongerFileLeavesOnlyTheNewLayout()
		{
			string path = System.IO.Path.GetTempFileName();
			try
			{
				// A file of 200000 zero bytes, longer than the saved layout, so a save that did
				// not truncate would leave it at this length.
				System.IO.File.WriteAllBytes(path, new byte[200000]);
				using (var form = new Form())
				{
					var manager = MakeManager(form);
					form.Show();
					string message = null;
					manager.BeforeDisplayCustomizeDialog += (s, e) =>
					{
						var dialog = e.CustomizerForm;
						dialog.Shown += delegate
						{
							WhenShown<CustomizeDialogLoadSave>(ls =>
							{
								Field<RadioButton>(ls, "opSave").Checked = true;
								Field<TextBox>(ls, "txtFilename").Text = path;
								// The save reports with a message box. Closing it lets the modal
								// flow continue.
								WhenShown<Form>(box => { message = MessageText(box); box.Close(); }, f => f.GetType().Name == "MessageBoxDialog");
								Click(ls, "cmdLoadSave");
							});
							// The Load/Save button sits on a page not shown here; its handler runs as its click would.
							dialog.GetType().GetMethod("cmdLoadSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
							dialog.Close();
						};
					};

					manager.ShowCustomizeDialog();

					var expected = new System.IO.MemoryStream();
					manager.SaveAsBinary(expected, true);
					Assert.NotNull(message);
					// The file's length equals a fresh binary save of the same manager, so nothing
					// of the longer old content is left.
					Assert.Equal(expected.Length, new System.IO.FileInfo(path).Length);
				}
			}
			finally
			{
				System.IO.File.Delete(path);
			}
		}
	}
}
