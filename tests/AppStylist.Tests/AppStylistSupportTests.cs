using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Xunit;
using Appearance = Infragistics.Win.Appearance;

namespace AppStylist.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test and disposes it afterwards, so the form, the style
	/// manager and the temp files never outlive one test.
	/// </summary>
	public class AppStylistSupportTests : IDisposable
	{
		// The engine with its questions answered by the test: the file it asks for, the button
		// chosen for a message; the messages it showed are kept.
		class TestSupport : AppStylistSupport
		{
			public string SaveFile, OpenFile;
			public DialogResult Answer = DialogResult.OK;
			public List<string> Messages = new List<string>();

			/// <summary>
			/// These overrides answer the file dialogs and message boxes, so no window waits for a
			/// user.
			/// </summary>
			protected override string GetSaveFileName(string filter, string suggestedName) => SaveFile;
			protected override string GetOpenFileName(string filter, string initialDirectory) => OpenFile;
			protected override DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
			{
				Messages.Add(text);
				return Answer;
			}
		}

		readonly List<string> files = new List<string>();
		readonly Form form = new Form();

		public void Dispose()
		{
			form.Dispose();
			// The style manager is static. A library applied in one test would otherwise still
			// style the controls of the next.
			StyleManager.Reset();
			foreach (string file in files)
				File.Delete(file);
		}

		string TempFile(string extension)
		{
			// A Guid name cannot collide. The file is recorded here so Dispose deletes it even
			// when the test fails.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
			files.Add(file);
			return file;
		}

		// A saved library whose "Office" style set gives the button role a back colour.
		string SavedLibrary()
		{
			var library = new ApplicationStyleLibrary();
			library.AddStyleSet("Office").GetRole("Button", true).GetAppearance(RoleState.Normal).BackColor = Color.Navy;
			string file = TempFile(".isl");
			library.Save(file);
			return file;
		}

		// The engine's explorer and editor on a shown form, as the designer docks them.
		TestSupport ShownSupport()
		{
			// Creating the control is what registers its roles. The explorer later lists
			// UltraButton and UltraTree for this reason.
			new UltraButton().Dispose();    // registers the button with the style manager
			new UltraTree().Dispose();
			var support = new TestSupport();
			form.Controls.Add(support.PropertyEditor);
			form.Controls.Add(support.RoleExplorer);
			support.PropertyEditor.Dock = DockStyle.Fill;
			support.RoleExplorer.Dock = DockStyle.Left;
			// Shown so that handles exist and the controls can draw.
			form.Show();
			return support;
		}

		static void SetInEditor(AppStylistSupport support, string property, object value)
		{
			PropertyGrid grid = support.PropertyEditor.Grid;
			// Written through the property descriptor, the way the grid itself writes an edited
			// value.
			TypeDescriptor.GetProperties(grid.SelectedObject)[property].SetValue(grid.SelectedObject, value);
		}

		[Fact]
		public void ARoleChangedInThePropertyEditorMakesTheLibraryDirtyAndIsThereAfterSaveAsAndReopen()
		{
			TestSupport support = ShownSupport();
			var button = new UltraButton { Size = new Size(60, 20), Location = new Point(200, 0) };
			form.Controls.Add(button);
			Assert.True(support.OpenStyleLibrary(SavedLibrary(), false));
			Assert.False(support.IsDirty);
			int dirtyChanges = 0;
			// Attached after the open, so only the edits below are counted.
			support.DirtyChanged += (s, e) => dirtyChanges++;

			support.SelectedObjectName = "Button";
			SetInEditor(support, "ForeColor", Color.Gold);
			SetInEditor(support, "BackColor", Color.Olive);
			Assert.True(support.IsDirty);
			// Two edits raise DirtyChanged once: it fires on the change from clean to dirty, not
			// on each edit.
			Assert.Equal(1, dirtyChanges);
			using (var bitmap = new Bitmap(60, 20))     // auto refresh: the style manager has the change
			{
				button.DrawToBitmap(bitmap, new Rectangle(0, 0, 60, 20));
				// (30, 10) is the centre of the 60 by 20 button.
				Assert.Equal(Color.Olive.ToArgb(), bitmap.GetPixel(30, 10).ToArgb());
			}

			support.SaveFile = TempFile(".isl");
			Assert.True(support.SaveStyleLibraryAs());
			Assert.False(support.IsDirty);
			Assert.Equal(support.SaveFile, support.FileName);

			var reopened = new TestSupport();
			Assert.True(reopened.OpenStyleLibrary(support.SaveFile, false));
			Appearance saved = reopened.StyleLibrary.GetStyleSet("Office").GetRole("Button", false).GetAppearance(RoleState.Normal);
			Assert.Equal(Color.Gold.ToArgb(), saved.ForeColor.ToArgb());
			Assert.Equal(Color.Olive.ToArgb(), saved.BackColor.ToArgb());
		}

		[Fact]
		public void AFileThatIsNotAStyleLibraryIsRefusedWithTheEnginesMessageAndTheOpenLibraryStays()
		{
			var support = new TestSupport();
			string library = SavedLibrary();
			Assert.True(support.OpenStyleLibrary(library, false));
			string text = TempFile(".isl");
			// The file has the .isl extension and is XML, but it is not a library; the extension
			// alone does not get it accepted.
			File.WriteAllText(text, "<settings><window width=\"3\"/></settings>");

			Assert.False(support.OpenStyleLibrary(text, false));
			Assert.Single(support.Messages);
			Assert.Contains("is not a style library", support.Messages[0]);
			// FileName holds the full path.
			Assert.Equal(Path.GetFullPath(library), support.FileName);
			Assert.NotNull(support.StyleLibrary.GetStyleSet("Office"));
		}

		[Fact]
		public void PromptToSaveAsksBeforeADirtyLibraryIsClosedAndCancelKeepsItOpen()
		{
			TestSupport support = ShownSupport();
			string first = SavedLibrary();
			support.OpenStyleLibrary(first, false);
			support.SelectedObjectName = "Button";
			SetInEditor(support, "BackColor", Color.Red);

			support.Answer = DialogResult.Cancel;
			// Cancel refuses the open after a single prompt. The library stays dirty and keeps its
			// file.
			Assert.False(support.OpenStyleLibrary(SavedLibrary(), false));
			Assert.Single(support.Messages);
			Assert.True(support.IsDirty);
			Assert.Equal(Path.GetFullPath(first), support.FileName);

			support.Answer = DialogResult.Yes;      // saves to its own file, then opens the other
			support.NewStyleLibrary();
			Assert.Equal(2, support.Messages.Count);
			// A new library has an empty FileName, not null.
			Assert.Equal(string.Empty, support.FileName);
			// Read back from disk to show that Yes saved the edit into the first file.
			Assert.Equal(Color.Red.ToArgb(), ApplicationStyleLibrary.Load(first).GetStyleSet("Office").GetRole("Button", false).GetAppearance(RoleState.Normal).BackColor.ToArgb());
		}

		[Fact]
		public void TheRoleExplorerListsTheRegisteredControlsRolesAndSelectingOneEditsItInThePropertyEditor()
		{
			TestSupport support = ShownSupport();
			support.NewStyleLibrary();
			TreeView explorer = support.RoleExplorer;

			TreeNode button = explorer.Nodes["UltraButton"];
			TreeNode tree = explorer.Nodes["UltraTree"];
			Assert.Equal(new[] { "Button" }, button.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal(new[] { "TreeNode" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

			string selected = null;
			support.SelectedObjectNameChanged += (s, e) => selected = support.SelectedObjectName;
			explorer.SelectedNode = tree.Nodes[0];
			Assert.Equal("TreeNode", selected);
			Assert.IsType<Appearance>(support.PropertyEditor.Grid.SelectedObject);
			// Controls[1] is the state list, and its last state is Selected.
			Assert.Equal(RoleState.Selected, ((ComboBox)support.PropertyEditor.Controls[1]).Items.Cast<RoleState>().Last());

			support.PropertyEditor.SelectedState = RoleState.Active;
			SetInEditor(support, "ForeColor", Color.Teal);
			// A new library's style set is named "Default". The edit lands in the state chosen in
			// the editor, here Active.
			Assert.Equal(Color.Teal, support.StyleLibrary.GetStyleSet("Default").GetRole("TreeNode", false).GetAppearance(RoleState.Active).ForeColor);
		}

		[Fact]
		public void ExportedResourcesImportedIntoAnotherLibraryGiveTheSameAppearances()
		{
			var library = new ApplicationStyleLibrary();
			library.AddStyleSet("Office");
			var accent = new Appearance { BackColor = Color.Orange, BorderColor = Color.Brown, TextHAlign = HAlign.Right };
			accent.FontData.Bold = DefaultableBoolean.True;
			library.Resources["Accent"] = accent;
			string file = TempFile(".isl");
			library.Save(file);

			// The export's file is reused as the import's file at the open below.
			var support = new TestSupport { SaveFile = TempFile(".isr") };
			support.OpenStyleLibrary(file, false);
			support.ExportResources();

			support.NewStyleLibrary();
			Assert.Empty(support.StyleLibrary.Resources);
			support.OpenFile = support.SaveFile;
			support.ImportResources();
			Assert.True(support.IsDirty);

			Appearance imported = support.StyleLibrary.Resources["Accent"];
			// Comparing NonDefaultSettings shows the import set no property beyond those exported
			// and dropped none.
			Assert.Equal(accent.NonDefaultSettings, imported.NonDefaultSettings);
			Assert.Equal(Color.Orange.ToArgb(), imported.BackColor.ToArgb());
			Assert.Equal(Color.Brown.ToArgb(), imported.BorderColor.ToArgb());
			Assert.Equal(HAlign.Right, imported.TextHAlign);
			Assert.Equal(DefaultableBoolean.True, imported.FontData.Bold);
		}
	}
}
