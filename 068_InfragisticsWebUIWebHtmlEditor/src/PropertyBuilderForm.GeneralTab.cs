/*
 * Runs a property-builder dialog that edits a working copy of a WebHtmlEditor, `htmlBoxWorking`,
 * rather than the live component. On load it fills the font list and ties each left-side button to
 * its panel through `Tag`. `SetInterface` then copies settings from the working copy into the
 * controls. Each change handler writes one value back into the working copy and sets the Apply
 * button to `strApply`. Apply first snapshots the component into `htmlBoxSaved` and pushes the
 * working copy onto it, turning the button into Undo; OK pushes the working copy with no snapshot.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Design;
using Infragistics.Shared;
using System.Drawing.Text;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public partial class PropertyBuilderForm : System.Windows.Forms.Form
	{
		#region Property Builder events

		/// <summary>
		/// The order here matters. The `Tag` panels must be set before `buttons_MouseDown` casts
		/// them. `tvwFormatObjects.SelectedNode` and `lstGeneralListOptions.SelectedIndex` must be
		/// set before `SetInterface`, because `tvwFormatObjects_AfterSelect` reads
		/// `SelectedNode.Text` and the font-list refresh switches on the selected index.
		/// </summary>
		private void PropertyBuilderForm_Load(object sender, System.EventArgs e)
		{
			// Populate the font names
			InstalledFontCollection installedFontCollection = new InstalledFontCollection();
			foreach(FontFamily oneFontFamily in installedFontCollection.Families)
			{
				cboFormatFontname.Items.Add(oneFontFamily.Name);
			}

			// Save the controls for buttons on left, used later to control showing and focusing each
			cmdGeneral.Tag = this.panelGeneral;
			cmdFormat.Tag = this.panelFormat;
			cmdToolbar.Tag = this.panelToolbar;
			cmdTextWindow.Tag = this.panelTextWindow;
			cmdTabstrip.Tag = this.panelTabstrip;
			cmdProgressBar.Tag = this.panelProgress;
			cmdSkin.Tag = this.panelSkin;
			cmdDownLevel.Tag = this.panelDownLevel;
			cmdLanguages.Tag = this.panelLanguages;

			// Keep the default preview image
			noPreviewImage = picSkins.Image;

			// Setup stubs for skin defaults
			txtSkinDirectory.Text = @"/ig_common/skins";
			// These become the defaults that `buttons_MouseDown` reads from `txtSkinDirectory`
			// when the Skin panel is first shown.
			txtSkinName.Text = "MySkin";
			txtSkinPreview.Text = "mySkin.gif";

			// Setup the Format  tree
			tvwFormatObjects.SelectedNode = tvwFormatObjects.Nodes[0];

			// General Tab
			lstGeneralListOptions.SelectedIndex = 0;	// Set focus to the first custom list box and load it up

			AddLanguages();

			// Load (or refresh) the interface
			SetInterface(htmlBoxWorking);

			// Show this panel first?
			if (startPanel == "General")
			{
				// A synthetic left-button press drives `buttons_MouseDown` exactly as a click
				// would. If `startPanel` is neither "General" nor "Toolbar", no button is pressed
				// from code here.
				MouseEventArgs eventargs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
				buttons_MouseDown(cmdGeneral, eventargs);
			}
			else if (startPanel == "Toolbar")
			{
				MouseEventArgs eventargs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
				buttons_MouseDown(cmdToolbar, eventargs);
			}

			// Visible/hide image uploading features under General tab?
			cmdGeneralUploads.Visible = (Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters\Virtual Roots") == null) ? false : true;

			// Put the cursor in the okay button
			cmdOK.Focus();
		}

		/// <summary>
		/// Every caller shown passes `htmlBoxWorking`. The Toolbar clearing and the Languages
		/// section read `htmlBoxWorking` directly rather than the `htmlBox` parameter.
		/// </summary>
		private void SetInterface(WebHtmlEditor htmlBox)
		{
			// General
			cboGeneralButtonMode.SelectedItem = htmlBox.ButtonMode.ToString();
			cboGeneralColorPalette.SelectedItem = htmlBox.ColorPaletteSize.ToString();
			cboGeneralRightClick.SelectedItem = htmlBox.RightClickBehavior.ToString();
			chkGeneralFocus.Checked = htmlBox.Focus;
			chkGeneralReadOnly.Checked = htmlBox.ReadOnly;
			txtGeneralBackgroundImage.Text = htmlBox.BackgroundImageName;
			txtGeneralUploads.Text = htmlBox.UploadedFilesDirectory;
			txtGeneralImages.Text = htmlBox.ImageDirectory;
			txtGeneralScripts.Text = htmlBox.JavaScriptDirectory;
			// The handler is called directly so the font list box shows the current list of the
			// working copy for whichever option is selected.
			lstGeneralListOptions_SelectedIndexChanged(this, null);

			// Toolbar
			if (!htmlBoxWorking.Toolbar.Visible)
				htmlBoxWorking.Toolbar.Items.Clear();

			// The selected row is remembered before the list view is rebuilt, so the same position
			// can be reselected afterwards.
			int selectedIndex = 0;
			if (lvwToolbarItems.SelectedItems.Count > 0)
			{
				selectedIndex = lvwToolbarItems.SelectedIndices[0];
			}
			lvwToolbarItems.Items.Clear();
			// The property grid is cleared because the object it showed may no longer be in the
			// rebuilt list.
			propToolBarItem.SelectedObject = null;
			foreach (BaseToolbarItem toolbarItem in htmlBox.Toolbar.Items)
			{
				ListViewItem listItem = new ListViewItem(GetListItemText(toolbarItem.ToString()));
				// `Tag` keeps the toolbar item object, so later code can get from a row back to
				// the item it shows.
				listItem.Tag = toolbarItem;
				lvwToolbarItems.Items.Add(listItem);
			}
			// `Items[selectedIndex]` throws when the list is now shorter, and the catch then
			// leaves nothing selected. For example, with row 5 selected before and only 3 items
			// now, nothing is reselected; an empty toolbar ends the same way.
			try
			{
				lvwToolbarItems.Focus();
				lvwToolbarItems.Items[selectedIndex].Selected = true;
			}
			catch
			{}

			// Text Window
			txtTWText.Text = htmlBox.Text;
			chkTWShowWindowBorder.Checked = htmlBox.TextWindow.ShowWindowBorder;
			chkTWTransparent.Checked = htmlBox.TextWindow.Transparent;
			chkTWUseLineBreak.Checked = htmlBox.UseLineBreak;
			txtTWBackgroundImageName.Text = htmlBox.TextWindow.BackgroundImageName;

			// Tabstrip
			if (htmlBox.StartupMode == StartupMode.DesignView)
				radioTabDesign.Checked = true;
			else
				radioTabHtml.Checked = true;
			txtTabDesignText.Text = htmlBox.TabStrip.DesignText;
			txtTabDesignImage.Text = htmlBox.TabStrip.DesignImageName;
			txtTabHtmlText.Text = htmlBox.TabStrip.HtmlText;
			txtTabHtmlImage.Text = htmlBox.TabStrip.HtmlImageName;

			// Progress Bar
			txtProgText.Text = htmlBox.ProgressBar.Text;
			// A `NumericUpDown` throws `ArgumentOutOfRangeException` when the assigned value lies
			// outside its Minimum/Maximum, and no catch surrounds this section.
			updownProgTimeout.Value = htmlBox.ProgressBar.ImageTimeout;
			chkProgEnabled.Checked = htmlBox.ProgressBar.Display;

			// Down Level
			if (htmlBox.DownlevelMode == DownlevelMode.Label)
				radioDLLabel.Checked = true;
			else
				radioDLTextbox.Checked = true;
			// The radio handler is called once explicitly so the controls that depend on the
			// down-level mode reflect the value just loaded.
			radioDLLabel_CheckedChanged(this, null);
			updownDLRows.Value = htmlBox.DownlevelTextArea.Rows;
			updownDLColumns.Value = htmlBox.DownlevelTextArea.Columns;

			// Skin
			updownSkinTopMargin.Value = htmlBox.TopMargin;
			updownSkinBottomMargin.Value = htmlBox.BottomMargin;

			// Format
			TreeViewEventArgs treeArgs = new TreeViewEventArgs(tvwFormatObjects.SelectedNode);
			// The AfterSelect handler is called directly with the current node, so the format
			// panel reloads for whatever object is already selected in the tree.
			tvwFormatObjects_AfterSelect(tvwFormatObjects, treeArgs);

			// Languages
			m_doNOTLocalize = true;
			lstLanguages.SelectedItem = htmlBoxWorking.LocalizationType.ToString();
			txtLanguagesCustom.Text = htmlBoxWorking.LocalizationFile;
			txtLanguagesGreeting.Text = GetGreeting();
			m_doNOTLocalize = false;
		}
		#endregion Property Builder events

		#region Apply, Revert, OK buttons
		
		/// <summary>
		/// Which branch runs is decided by the button's current caption. `strApply` means apply;
		/// anything else means undo to `htmlBoxSaved`.
		/// </summary>
		private void cmdApply_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.Enabled = false;
			try
			{
				if (cmdApply.Text == strApply)
				{
					// The snapshot is taken before `ApplyChanges` so the Undo branch can restore
					// the component to exactly this state.
					htmlBoxSaved = htmlBoxComponent.Clone();		// Save off original settings (for Undo) before applying
					ApplyChanges(htmlBoxComponent, htmlBoxWorking);
					// Setting the caption to `strUndo` after the refresh means any change handler
					// that sets it back to `strApply` during the refresh is overridden.
					SetInterface(htmlBoxWorking);					// Refresh interface to reflect (ApplyChanges) modifications
					cmdApply.Text = strUndo;
				}
				else
				{
					// On Undo the saved settings are pushed back onto the component. The working
					// copy then becomes a fresh clone, so later edits do not alter `htmlBoxSaved`.
					ApplyChanges(htmlBoxComponent, htmlBoxSaved);	// Reset with saved settings
					htmlBoxWorking = htmlBoxSaved.Clone();
					SetInterface(htmlBoxWorking);
					cmdApply.Text = strApply;
				}
			}
			catch (Exception err)
			{
				// When an error occurs the caption keeps its old value. The lines after the catch
				// re-enable the form and restore the cursor on both the success and the error
				// path.
				MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			this.Enabled = true;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// OK applies the working copy without taking an Undo snapshot, and any exception from
		/// `ApplyChanges` is discarded without a message.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.Enabled = false;
			try
			{
				ApplyChanges(htmlBoxComponent, htmlBoxWorking);		// Apply changes and set handlers, update skin, etc.
			}
			catch
			{}
			this.Enabled = true;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		#endregion Apply, Revert, OK buttons

		#region GUI events

		private void buttons_MouseEnter(object sender, System.EventArgs e)
		{
			// Highlight the button
			Button thisButton = (Button)sender;
			thisButton.FlatStyle = FlatStyle.Standard;
		}

		/// <summary>
		/// The selected button is recognised by its `ControlLightLight` back colour, which
		/// `buttons_MouseDown` sets, so it keeps the Standard look after the mouse leaves.
		/// </summary>
		private void buttons_MouseLeave(object sender, System.EventArgs e)
		{
			// Turn off highlight of the button if not selected
			Button thisButton = (Button)sender;
			if (thisButton.BackColor != System.Drawing.SystemColors.ControlLightLight)
				thisButton.FlatStyle = FlatStyle.Flat;
		}

		/// <summary>
		/// Only the left button acts. Every Button in `panelOptions` is reset, and then the pressed
		/// one is marked. Its `Tag` must hold a Panel, because the cast below throws otherwise.
		/// </summary>
		private void buttons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Highlight selected button, make sure all the others are off
				Button thisButton = (Button)sender;
				foreach (Control one in this.panelOptions.Controls)
				{
					if (one is Button)
					{
						Button oneButton = (Button)one;
						oneButton.BackColor = System.Drawing.SystemColors.Control;
						oneButton.FlatStyle = FlatStyle.Flat;
					}
				}
				
				thisButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
				thisButton.FlatStyle = FlatStyle.Standard;

				// Finally, switch to that item's panel of controls
				panelGeneral.Visible = false;
				panelFormat.Visible = false;
				panelToolbar.Visible = false;
				panelTabstrip.Visible = false;
				panelSkin.Visible = false;
				panelTextWindow.Visible = false;
				panelDownLevel.Visible = false;
				panelProgress.Visible = false;
				panelLanguages.Visible = false;
				Panel pnl = (Panel)thisButton.Tag;
				// Skins are loaded only the first time the Skin panel opens. A later edit of
				// `txtSkinDirectory` is not reread by this method once `skinsLoaded` is true.
				if (pnl == panelSkin && !skinsLoaded)
				{
					AddSkins( GetPhysicalPath(txtSkinDirectory.Text));
					skinsLoaded = true;
				}
				pnl.Focus();
				pnl.Visible = true;
			}
		}

		/// <summary>
		/// Like each handler below, this sets the caption back to `strApply`, so any edit made
		/// after an Apply turns Undo back into Apply.
		/// </summary>
		private void cboGeneralButtonMode_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ButtonMode = GetButtonMode(cboGeneralButtonMode.Text);
		}

		private void txtGeneralBackgroundImage_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.BackgroundImageName = txtGeneralBackgroundImage.Text;
		}

		private void cmdGeneralBackgroundImage_Click(object sender, System.EventArgs e)
		{
			// The picker starts in the directory currently typed in `txtGeneralImages` and lists
			// gif and jpg files. The text box changes only when the user confirms with OK.
			FileListForm fileListForm = new FileListForm(txtGeneralImages.Text, "Web Images", new string[] {"gif", "jpg"});
			if (fileListForm.ShowDialog() == DialogResult.OK)
				txtGeneralBackgroundImage.Text = fileListForm.SelectedFile;
		}

		private void cboGeneralRightClick_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.RightClickBehavior = GetRightClickBehavior(cboGeneralRightClick.Text);
		}

		private void cboGeneralColorPalette_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ColorPaletteSize = GetColorPalette(cboGeneralColorPalette.Text);
		}

		private void chkGeneralFocus_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.Focus = chkGeneralFocus.Checked;
		}

		private void chkGeneralReadOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ReadOnly = chkGeneralReadOnly.Checked;
		}

		private void txtGeneralUploads_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.UploadedFilesDirectory = txtGeneralUploads.Text;
		}

		private void txtGeneralImages_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ImageDirectory = txtGeneralImages.Text;
		}

		private void txtGeneralScripts_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.JavaScriptDirectory = txtGeneralScripts.Text;
		}

		/// <summary>
		/// Indexes 0 to 4 each choose one list of the working copy. Any other index, such as -1
		/// when nothing is selected, leaves the list box as it is.
		/// </summary>
		private void lstGeneralListOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstGeneralListOptions.SelectedIndex == 0)
			{
				AddToFontList(htmlBoxWorking.FontNameList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 1)
			{
				AddToFontList(htmlBoxWorking.FontSizeList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 2)
			{
				AddToFontList(htmlBoxWorking.FontFormattingList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 3)
			{
				AddToFontList(htmlBoxWorking.FontStyleList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 4)
			{
				AddToFontList(htmlBoxWorking.SpecialCharacterList);
			}
		}

		/// <summary>
		/// An ArrayList is shown item by item. A NameValueCollection shows each pair as a quoted
		/// key and value: key a with value b appears as "a","b". Any other collection type leaves
		/// the box empty after the Clear.
		/// </summary>
		private void AddToFontList(ICollection list)
		{
			lstGeneralFontLists.Items.Clear();
			if (list is ArrayList)
			{
				ArrayList myList = (ArrayList)list;
				for (int i = 0; i < myList.Count; i++)
				{
					lstGeneralFontLists.Items.Add(myList[i]);
				}
			}
			else if (list is NameValueCollection )
			{
				NameValueCollection myList = (NameValueCollection)list;
				for (int i = 0; i < myList.Count; i++)
				{
					lstGeneralFontLists.Items.Add("\"" + myList.GetKey(i) + "\",\"" + myList[i] + "\"");
				}
			}
		}

		/// <summary>
		/// After the dialog closes, the list box is refreshed from the working copy, so it reflects
		/// the list as it stands after the dialog, whether or not OK was pressed.
		/// </summary>
		private void cmdGeneralEditList_Click(object sender, System.EventArgs e)
		{
			if (lstGeneralListOptions.SelectedIndex == 0)
			{
				ShowFontListForm(htmlBoxWorking.FontNameList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 1)
			{
				ShowFontListForm(htmlBoxWorking.FontSizeList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 2)
			{
				ShowFontListForm(htmlBoxWorking.FontFormattingList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 3)
			{
				ShowFontListForm(htmlBoxWorking.FontStyleList);
			}
			else if (lstGeneralListOptions.SelectedIndex == 4)
			{
				ShowFontListForm(htmlBoxWorking.SpecialCharacterList);
			}
			lstGeneralListOptions_SelectedIndexChanged(this, null);
		}

		private void ShowFontListForm(ICollection list)
		{
			FontListForm fontListForm = new FontListForm(list);
			// The Apply caption is reset only when the dialog returns OK.
			if (fontListForm.ShowDialog() == DialogResult.OK)
				cmdApply.Text = strApply;
		}

		private void cmdGeneralUploads_Click(object sender, System.EventArgs e)
		{
			SelectDirectoryForm selectDirectoryForm = new SelectDirectoryForm( txtGeneralUploads.Text, false);
			if (selectDirectoryForm.ShowDialog() == DialogResult.OK)
				txtGeneralUploads.Text = selectDirectoryForm.SelectedDirectory;
		}

		private void cmdGeneralImages_Click(object sender, System.EventArgs e)
		{
			SelectDirectoryForm selectDirectoryForm = new SelectDirectoryForm( txtGeneralImages.Text, true);
			if (selectDirectoryForm.ShowDialog() == DialogResult.OK)
				txtGeneralImages.Text = selectDirectoryForm.SelectedDirectory;
		}

		private void cmdGeneralScripts_Click(object sender, System.EventArgs e)
		{
			SelectDirectoryForm selectDirectoryForm = new SelectDirectoryForm( txtGeneralScripts.Text, true);
			if (selectDirectoryForm.ShowDialog() == DialogResult.OK)
				txtGeneralScripts.Text = selectDirectoryForm.SelectedDirectory;
		}

		/// <summary>
		/// The outgoing node's manual highlight is removed here because AfterSelect paints the
		/// incoming node with highlight colours.
		/// </summary>
		private void tvwFormatObjects_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (tvwFormatObjects.SelectedNode != null)
			{
				tvwFormatObjects.SelectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
				tvwFormatObjects.SelectedNode.BackColor = System.Drawing.SystemColors.Window;
			}
		}

		/// <summary>
		/// `tvwFormatObjects_AfterSelect` assumes `SelectedNode` is not null.
		/// `switchingFormatObjects` stays true only while the panel is updated.
		/// </summary>
		private void tvwFormatObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			switchingFormatObjects = true;
			string selectedItem = tvwFormatObjects.SelectedNode.Text;
			tvwFormatObjects.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
			tvwFormatObjects.SelectedNode.BackColor = System.Drawing.SystemColors.Highlight;

			// For example, "Buttons" gives `UpdateFormatSpecial(true, true)` and "Menus" gives
			// `(true, false)`. A node text missing from every case skips `UpdateFormatSpecial`,
			// but `UpdateFormatPanel` still runs.
			switch (selectedItem)
			{
				case "WebHtmlEditor":
				case "Toolbar":
				case "Text Window":
				case "Normal":
				case "Highlight":
				case "Progress Bar":
				case "Pane":
				case "Dropdowns":
				case "Tabstrip":
				case "Dialogs":
				case "Titlebar":
				case "Down Level":
				case "Label":
				case "Textbox":
					UpdateFormatSpecial(false, false);
					break;

				case "Buttons":
				case "Default":
				case "Mouse Over":
				case "Mouse Down":
				case "Mouse Up":
					UpdateFormatSpecial(true, true);
					break;
			
				case "Menus":
					UpdateFormatSpecial(true, false);
					break;
			}
			UpdateFormatPanel(selectedItem);
			switchingFormatObjects = false;
		}

		#endregion GUI events
	}
}
