/*
 * Handlers in this part of the property builder form push each tab's control changes straight into
 * htmlBoxWorking, a working editor instance, and set cmdApply's caption to strApply to show that
 * unapplied changes exist. Nothing reaches the real control until ApplyChanges runs. ApplyChanges
 * uses CopyProperties to copy the whole working editor, property by property and collection by
 * collection, onto a destination editor, and then tells the designer that the component changed.
 * The rest of the file holds small helpers: splitting paths, formatting colors as property
 * strings, shallow list copies, and case-insensitive mapping of strings or flags onto the editor's
 * enums.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Web.UI;
using System.Globalization;
using Infragistics.WebUI.WebHtmlEditor;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public partial class PropertyBuilderForm : System.Windows.Forms.Form
	{
		#region Toolbar Tab events
		/// <summary>
		/// Adds a menu-type toolbar button chosen from a menu, keeping the list view and the
		/// working toolbar in step. A null menu text ends the handler with no change. The text
		/// "menubutton" is renamed "custom" before it is parsed.
		/// </summary>
		private void menuMenuButtonType_Click(object sender, EventArgs e)
		{
			MenuItem mnuItem = (MenuItem)sender;
			string menuText = GetMenuItemText(mnuItem);
			if (menuText == null)
				return;

			if (menuText.Equals("menubutton"))
				menuText = "custom";
			
			// Enum.Parse ignores case here, but it throws ArgumentException for text that names no
			// ToolbarMenuButtonType member, and nothing in this handler catches it.
			ToolbarMenuButton item = new ToolbarMenuButton((ToolbarMenuButtonType)Enum.Parse(typeof(ToolbarMenuButtonType), menuText, true));
			ListViewItem newItem = new ListViewItem(GetListItemText(item.ToString()));
			// The list item's Tag and the working toolbar hold the same ToolbarMenuButton object,
			// so later edits made through the Tag reach the working editor too.
			newItem.Tag = item;
			lvwToolbarItems.Items.Add(newItem);
			lvwToolbarItems.Focus();
			// Items.Add appends, so Count-1 is the item just added; it is scrolled into view and
			// selected.
			lvwToolbarItems.Items[lvwToolbarItems.Items.Count-1].EnsureVisible();
			lvwToolbarItems.Items[lvwToolbarItems.Items.Count-1].Selected = true;
			htmlBoxWorking.Toolbar.Items.Add(item);
			// Adding any item forces the working toolbar visible.
			htmlBoxWorking.Toolbar.Visible = true;
			cmdApply.Text = strApply;
		}

		/// <summary>
		/// Does the same as the menu-button handler for upload buttons, but first normalises the
		/// menu text into a ToolbarUploadButtonType name.
		/// </summary>
		private void menuUploadButtonType_Click(object sender, EventArgs e)
		{
			MenuItem mnuItem = (MenuItem)sender;
			string menuText = GetMenuItemText(mnuItem, false);
			if (menuText == null)
				return;

			// Text ending in " File" keeps only the part before the first space, so "Two Word
			// File" becomes "Two". Any other text loses all its spaces and is lowercased, so "Two
			// Word" becomes "twoword".
			if (menuText.EndsWith(" File"))
			{
				menuText = menuText.Substring(0, menuText.IndexOf(' '));
			}
			else
			{
				menuText = menuText.Replace(" ", "").ToLower(CultureInfo.InvariantCulture);
			}
			
			ToolbarUploadButton item = new ToolbarUploadButton((ToolbarUploadButtonType)Enum.Parse(typeof(ToolbarUploadButtonType), menuText, true));
			ListViewItem newItem = new ListViewItem(GetListItemText(item.ToString()));
			newItem.Tag = item;
			lvwToolbarItems.Items.Add(newItem);
			lvwToolbarItems.Focus();
			lvwToolbarItems.Items[lvwToolbarItems.Items.Count-1].EnsureVisible();
			lvwToolbarItems.Items[lvwToolbarItems.Items.Count-1].Selected = true;
			htmlBoxWorking.Toolbar.Items.Add(item);
			htmlBoxWorking.Toolbar.Visible = true;
			cmdApply.Text = strApply;
		}
		#endregion

		#region Text Window Tab events
		/// <summary>
		/// Each Text Window handler below follows one pattern: flag pending changes through
		/// cmdApply, then copy the control's value onto the matching property of the working
		/// editor.
		/// </summary>
		private void txtTWText_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.Text = txtTWText.Text;
		}

		private void chkTWShowWindowBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TextWindow.ShowWindowBorder = chkTWShowWindowBorder.Checked;
		}

		private void chkTWTransparent_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TextWindow.Transparent = chkTWTransparent.Checked;
		}

		private void chkTWUseLineBreak_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.UseLineBreak = chkTWUseLineBreak.Checked;
		}

		private void txtTWBackgroundImageName_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TextWindow.BackgroundImageName = txtTWBackgroundImageName.Text;
		}

		/// <summary>
		/// Opens the image picker on the folder typed in txtGeneralImages, limited to gif and jpg.
		/// Only the text box is set here; the working editor takes the value if
		/// txtTWBackgroundImageName_TextChanged is wired to that box.
		/// </summary>
		private void cmdTWBackgroundImageName_Click(object sender, System.EventArgs e)
		{
			string[] images = {"gif", "jpg"};
			FileListForm imageDialog = new FileListForm(txtGeneralImages.Text, "Web Images", images);
			if (imageDialog.ShowDialog() == DialogResult.OK)
			{
				txtTWBackgroundImageName.Text = imageDialog.SelectedFile;
			}
		}
		#endregion

		#region Tabstrip Tab events
		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so this one handler covers both radio
		/// states: checked maps to StartupMode.Design, unchecked to StartupMode.HTML.
		/// </summary>
		private void radioTabDesign_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.StartupMode = GetStartupMode(radioTabDesign.Checked);
		}

		private void txtTabDesignText_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TabStrip.DesignText = txtTabDesignText.Text;
		}

		private void txtTabDesignImage_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TabStrip.DesignImageName = txtTabDesignImage.Text;
		}

		private void txtTabHtmlText_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TabStrip.HtmlText = txtTabHtmlText.Text;
		}

		private void txtTabHtmlImage_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TabStrip.HtmlImageName = txtTabHtmlImage.Text;
		}

		/// <summary>
		/// Works the same way as the text window image picker, but fills the design-tab image box.
		/// </summary>
		private void cmdTabDesignImage_Click(object sender, System.EventArgs e)
		{
			string[] images = {"gif", "jpg"};
			FileListForm imageDialog = new FileListForm(txtGeneralImages.Text, "Web Images", images);
			if (imageDialog.ShowDialog() == DialogResult.OK)
			{
				txtTabDesignImage.Text = imageDialog.SelectedFile;
			}
		}

		private void cmdTabHtmlImage_Click(object sender, System.EventArgs e)
		{
			string[] images = {"gif", "jpg"};
			FileListForm imageDialog = new FileListForm(txtGeneralImages.Text, "Web Images", images);
			if (imageDialog.ShowDialog() == DialogResult.OK)
			{
				txtTabHtmlImage.Text = imageDialog.SelectedFile;
			}
		}
		#endregion

		#region Progress Bar Tab events
		private void txtProgText_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ProgressBar.Text = txtProgText.Text;		
		}

		/// <summary>
		/// NumericUpDown.Value is a decimal, and the cast to int drops any fractional part.
		/// </summary>
		private void updownProgTimeout_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ProgressBar.ImageTimeout = (int)updownProgTimeout.Value;
		}

		private void chkProgEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.ProgressBar.Display = chkProgEnabled.Checked;
		}
		#endregion

		#region Skins Tab events
		/// <summary>
		/// Each skins entry maps a display name to a string of the form "xmlpath\r\npreviewpath".
		/// The preview path is taken from that string and loaded as a Bitmap. Any failure,
		/// including no selected item or a missing file, shows noPreviewImage.
		/// </summary>
		private void lstSkins_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				string details = (string)skins[lstSkins.SelectedItem.ToString()];
				// this gets rid of the filename
				int index = details.IndexOf("\r\n") + 2;
				details = details.Substring(index, details.Length - index);
				picSkins.Image = new Bitmap(details);
			}
			catch
			{
				picSkins.Image = noPreviewImage;
			}
		}

		/// <summary>
		/// After a directory is picked, the list and the preview are emptied before AddSkins fills
		/// them again from the physical path, so entries from the old directory don't stay.
		/// </summary>
		private void cmdSkinDirectory_Click(object sender, System.EventArgs e)
		{
			SelectDirectoryForm SD = new SelectDirectoryForm(txtSkinDirectory.Text, false);
			if (SD.ShowDialog() == DialogResult.OK)
			{
				txtSkinDirectory.Text = SD.SelectedDirectory;
				lstSkins.Items.Clear();
				picSkins.Image = null;
				AddSkins(GetPhysicalPath(SD.SelectedDirectory));
			}
		}

		private void updownSkinTopMargin_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.TopMargin = (int)updownSkinTopMargin.Value;
		}

		private void updownSkinBottomMargin_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.BottomMargin = (int)updownSkinBottomMargin.Value;
		}

		/// <summary>
		/// Rebuilds the skin list from the directory currently typed in the box, without asking for
		/// a new one.
		/// </summary>
		private void cmdSkinRefresh_Click(object sender, System.EventArgs e)
		{
			lstSkins.Items.Clear();
			AddSkins(GetPhysicalPath(txtSkinDirectory.Text));
		}

		/// <summary>
		/// Loads the selected skin's XML into the working editor only; as the message says, Apply
		/// is what carries it onward. Any exception, such as no selection, is shown as a message
		/// box.
		/// </summary>
		private void cmdSkinLoad_Click(object sender, System.EventArgs e)
		{
			try
			{
				string xmlFile = (string)skins[lstSkins.SelectedItem.ToString()];
				// Keeps the part before the CRLF, so "a.xml\r\nb.gif" yields "a.xml".
				xmlFile = xmlFile.Substring(0, xmlFile.IndexOf("\r\n"));
				htmlBoxWorking.LoadSkin(xmlFile);
			
				// The working editor is passed back to SetInterface after LoadSkin has changed
				// many of its properties at once.
				SetInterface(htmlBoxWorking);

				MessageBox.Show("The skin \"" + lstSkins.SelectedItem.ToString() + "\" " +
					"has been loaded.\r\n" +
					"Press \"Apply\" to administer the skin.",
					"Skin loaded", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Saves the working editor's current settings as a skin under the chosen directory, name
		/// and preview text; any exception is shown to the user.
		/// </summary>
		private void cmdSkinSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				htmlBoxWorking.SaveSkin(GetPhysicalPath(txtSkinDirectory.Text),
					txtSkinName.Text, txtSkinPreview.Text);

				MessageBox.Show("The skin \"" + txtSkinName.Text + "\" " +
					"has been saved.",
					"Skin saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region Language Tab events
		/// <summary>
		/// m_doNOTLocalize guards a re-entrant call. If the user declines the warning, the flag is
		/// set and the selection is put back to the editor's current LocalizationType. That can
		/// raise this event again; the second call then skips the prompt and the parse, refreshes
		/// the greeting and clears the flag.
		/// </summary>
		private void lstLanguages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_doNOTLocalize)
			{
				// The warning appears only when a custom localization file path is filled in.
				if (txtLanguagesCustom.Text.Length > 0)
				{
					if (MessageBox.Show("If LocalizationFile is set, then that change will have no effect, " +
						"otherwise, it will reset all labels to the new language.\r\n" +
						"Proceed?",
						"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						m_doNOTLocalize = true;
						lstLanguages.SelectedItem = htmlBoxWorking.LocalizationType.ToString();
						return;
					}
				}
				htmlBoxWorking.LocalizationType = (LocalizationType)Enum.Parse(typeof(LocalizationType), lstLanguages.SelectedItem.ToString(), true);
			}
			
			// These lines run on every path that does not return early, including the re-entrant
			// one.
			txtLanguagesGreeting.Text = GetGreeting();
			m_doNOTLocalize = false;
			cmdApply.Text = strApply;
		}

		/// <summary>
		/// Switches the editor to a custom XML localization file picked from the scripts folder.
		/// Declining the warning returns before the picker opens.
		/// </summary>
		private void cmdLanguagesCustom_Click(object sender, System.EventArgs e)
		{
			string[] xmlFiles = {"xml"};
			FileListForm fileDialog = new FileListForm(txtGeneralScripts.Text, "XML Files", xmlFiles);
			if (MessageBox.Show("This will reset all labels to the new language. It will also disable the LocalizationType property.\r\n" +
				"Proceed?",
				"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				// If the LocalizationFile setter throws, the text box and the Apply caption stay
				// as they were and a warning is shown. The greeting is refreshed either way.
				try
				{
					htmlBoxWorking.LocalizationFile = fileDialog.SelectedFile;
					txtLanguagesCustom.Text = fileDialog.SelectedFile;
					cmdApply.Text = strApply;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error With Localization File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				txtLanguagesGreeting.Text = GetGreeting();
			}
		}
		#endregion
		
		#region Downlevel Tab events
		/// <summary>
		/// Switching between label and text area fills txtDLText from the newly chosen downlevel
		/// control. Rows and columns apply only to the text area, so they are enabled only when the
		/// label is not chosen.
		/// </summary>
		private void radioDLLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			if (radioDLLabel.Checked)
			{
				// Setting the text box can raise txtDLText_TextChanged. Since radioDLLabel.Checked
				// already reflects the new state, that handler writes the same text back to the
				// same control.
				txtDLText.Text = htmlBoxWorking.DownlevelLabel.Text;
			}
			else
			{
				txtDLText.Text = htmlBoxWorking.DownlevelTextArea.Text;
			}
			lblDLRows.Enabled = !radioDLLabel.Checked;
			lblDLColumns.Enabled = !radioDLLabel.Checked;
			updownDLRows.Enabled = !radioDLLabel.Checked;
			updownDLColumns.Enabled = !radioDLLabel.Checked;

			htmlBoxWorking.DownlevelMode = GetDownlevelMode(radioDLLabel.Checked);
		}

		/// <summary>
		/// Writes the text into the downlevel label or text area, following the radio button rather
		/// than htmlBoxWorking.DownlevelMode.
		/// </summary>
		private void txtDLText_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				cmdApply.Text = strApply;
				if (radioDLLabel.Checked)
				{
					htmlBoxWorking.DownlevelLabel.Text = txtDLText.Text;
				}
				else
				{
					htmlBoxWorking.DownlevelTextArea.Text = txtDLText.Text;
				}
			}
			catch {}
		}

		private void updownDLRows_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.DownlevelTextArea.Rows = (int)updownDLRows.Value;
		}

		private void updownDLColumns_TextChanged(object sender, System.EventArgs e)
		{
			cmdApply.Text = strApply;
			htmlBoxWorking.DownlevelTextArea.Columns = (int)updownDLColumns.Value;
		}
		#endregion

		/// <summary>
		/// Commits the working editor onto the sited control. The copy always happens; the designer
		/// is told only when the site, the designer host and the designer are all present, so the
		/// designer can record the change.
		/// </summary>
		private void ApplyChanges(WebHtmlEditor htmlBoxDest, WebHtmlEditor htmlBoxSource)
		{
			CopyProperties(htmlBoxDest, htmlBoxSource);

			ISite site = htmlBoxDest.Site;
			if (site == null) return;
			IDesignerHost host = (IDesignerHost)site.GetService(typeof(IDesignerHost));
			if (host == null) return;
			System.Web.UI.Design.ControlDesigner designer = ((System.Web.UI.Design.ControlDesigner)host.GetDesigner(htmlBoxDest));
			if (designer == null) return;
			// The ComponentChangedEventArgs passes no member and no old or new values, so it
			// reports the whole component as changed.
			designer.OnComponentChanged(designer, new ComponentChangedEventArgs(htmlBoxDest, null, null, null));
		}

		/// <summary>
		/// Copies in this order: plain properties, styles, sub-objects (CopyProps and then their
		/// own fields), lists (each cleared and then refilled), toolbar items, base attributes, and
		/// last the localization settings.
		/// </summary>
		private void CopyProperties(WebHtmlEditor htmlBoxDest, WebHtmlEditor htmlBoxSource)
		{
			// General information
			htmlBoxDest.BackgroundImageName = htmlBoxSource.BackgroundImageName;
			htmlBoxDest.ButtonMode = htmlBoxSource.ButtonMode;
			htmlBoxDest.ColorPaletteSize = htmlBoxSource.ColorPaletteSize;
			htmlBoxDest.DownlevelMode = htmlBoxSource.DownlevelMode;
			htmlBoxDest.Focus = htmlBoxSource.Focus;
			htmlBoxDest.ImageDirectory = htmlBoxSource.ImageDirectory;
			htmlBoxDest.StartupMode = htmlBoxSource.StartupMode;
			htmlBoxDest.ReadOnly = htmlBoxSource.ReadOnly;
			htmlBoxDest.RightClickBehavior = htmlBoxSource.RightClickBehavior;
			htmlBoxDest.JavaScriptDirectory = htmlBoxSource.JavaScriptDirectory;
			htmlBoxDest.Text = htmlBoxSource.Text;
			htmlBoxDest.ToolTip = htmlBoxSource.ToolTip;
			htmlBoxDest.TabIndex = htmlBoxSource.TabIndex;
			htmlBoxDest.UploadedFilesDirectory = htmlBoxSource.UploadedFilesDirectory;
			htmlBoxDest.UseLineBreak = htmlBoxSource.UseLineBreak;
			htmlBoxDest.Visible = htmlBoxSource.Visible;

			htmlBoxDest.TopMargin = htmlBoxSource.TopMargin;
			htmlBoxDest.BottomMargin = htmlBoxSource.BottomMargin;

			// Styles
			htmlBoxDest.ApplyStyle(htmlBoxSource.ControlStyle);

			htmlBoxDest.ButtonStyle.CopyFrom(htmlBoxSource.ButtonStyle);
			htmlBoxDest.DialogStyle.CopyFrom(htmlBoxSource.DialogStyle);
			htmlBoxDest.MenuStyle.CopyFrom(htmlBoxSource.MenuStyle);
			htmlBoxDest.DropDownStyle.CopyFrom(htmlBoxSource.DropDownStyle);

			// After CopyFrom, each drop-down font field is assigned one by one, with Names set
			// before Name.
			htmlBoxDest.DropDownStyle.Font.Bold = htmlBoxSource.DropDownStyle.Font.Bold;
			htmlBoxDest.DropDownStyle.Font.Italic = htmlBoxSource.DropDownStyle.Font.Italic;
			htmlBoxDest.DropDownStyle.Font.Names = htmlBoxSource.DropDownStyle.Font.Names;
			htmlBoxDest.DropDownStyle.Font.Name = htmlBoxSource.DropDownStyle.Font.Name;
			htmlBoxDest.DropDownStyle.Font.Overline = htmlBoxSource.DropDownStyle.Font.Overline;
			htmlBoxDest.DropDownStyle.Font.Size = htmlBoxSource.DropDownStyle.Font.Size;
			htmlBoxDest.DropDownStyle.Font.Strikeout = htmlBoxSource.DropDownStyle.Font.Strikeout;
			htmlBoxDest.DropDownStyle.Font.Underline = htmlBoxSource.DropDownStyle.Font.Underline;

			// Downlevel
			htmlBoxDest.DownlevelLabel.CopyProps(htmlBoxSource.DownlevelLabel);
			htmlBoxDest.DownlevelLabel.Text = htmlBoxSource.DownlevelLabel.Text;

			htmlBoxDest.DownlevelTextArea.CopyProps(htmlBoxSource.DownlevelTextArea);
			htmlBoxDest.DownlevelTextArea.Columns = htmlBoxSource.DownlevelTextArea.Columns;
			htmlBoxDest.DownlevelTextArea.Rows = htmlBoxSource.DownlevelTextArea.Rows;
			htmlBoxDest.DownlevelTextArea.Text = htmlBoxSource.DownlevelTextArea.Text;
			htmlBoxDest.DownlevelTextArea.Wrap = htmlBoxSource.DownlevelTextArea.Wrap;

			// Skins
			htmlBoxDest.TabStrip.CopyProps(htmlBoxSource.TabStrip);
			htmlBoxDest.TabStrip.DesignImageName = htmlBoxSource.TabStrip.DesignImageName;
			htmlBoxDest.TabStrip.DesignText = htmlBoxSource.TabStrip.DesignText;
			htmlBoxDest.TabStrip.HighlightBackColor = htmlBoxSource.TabStrip.HighlightBackColor;
			htmlBoxDest.TabStrip.HighlightBorderColor = htmlBoxSource.TabStrip.HighlightBorderColor;
			htmlBoxDest.TabStrip.HighlightBorderStyle = htmlBoxSource.TabStrip.HighlightBorderStyle;
			htmlBoxDest.TabStrip.HighlightForeColor = htmlBoxSource.TabStrip.HighlightForeColor;
			htmlBoxDest.TabStrip.HtmlImageName = htmlBoxSource.TabStrip.HtmlImageName;
			htmlBoxDest.TabStrip.HtmlText = htmlBoxSource.TabStrip.HtmlText;


			htmlBoxDest.RightClickMenu.CopyProps(htmlBoxSource.RightClickMenu);
			htmlBoxDest.RightClickMenu.ImageColumnColor = htmlBoxSource.RightClickMenu.ImageColumnColor;
			htmlBoxDest.RightClickMenu.MouseOverColor = htmlBoxSource.RightClickMenu.MouseOverColor;
			
			// Clearing first keeps menu items from piling up over repeated applies. Clones are
			// added instead of the source's own items.
			htmlBoxDest.RightClickMenu.Items.Clear();
			foreach (HtmlBoxMenuItem item in htmlBoxSource.RightClickMenu.Items)
			{
				htmlBoxDest.RightClickMenu.Items.Add(item.Clone());
			}

			htmlBoxDest.ProgressBar.CopyProps(htmlBoxSource.ProgressBar);
			htmlBoxDest.ProgressBar.BoxBackColor = htmlBoxSource.ProgressBar.BoxBackColor;
			htmlBoxDest.ProgressBar.BoxBorderColor = htmlBoxSource.ProgressBar.BoxBorderColor;
			htmlBoxDest.ProgressBar.BoxBorderStyle = htmlBoxSource.ProgressBar.BoxBorderStyle;
			htmlBoxDest.ProgressBar.BoxBorderWidth = htmlBoxSource.ProgressBar.BoxBorderWidth;
			htmlBoxDest.ProgressBar.ImageTimeout = htmlBoxSource.ProgressBar.ImageTimeout;
			htmlBoxDest.ProgressBar.Text = htmlBoxSource.ProgressBar.Text;
			htmlBoxDest.ProgressBar.Display = htmlBoxSource.ProgressBar.Display;

			htmlBoxDest.TextWindow.CopyProps(htmlBoxSource.TextWindow);
			htmlBoxDest.TextWindow.BackgroundImageName = htmlBoxSource.TextWindow.BackgroundImageName;
			htmlBoxDest.TextWindow.ShowWindowBorder = htmlBoxSource.TextWindow.ShowWindowBorder;
			htmlBoxDest.TextWindow.Text = htmlBoxSource.TextWindow.Text;
			htmlBoxDest.TextWindow.Transparent = htmlBoxSource.TextWindow.Transparent;

			htmlBoxDest.FontFormattingList.Clear();
			// The i-th key is read with GetKey and the i-th value with the indexer, so order and
			// pairing carry over to the destination.
			for (int i = 0; i < htmlBoxSource.FontFormattingList.Count; i++)
			{
				htmlBoxDest.FontFormattingList.Add(htmlBoxSource.FontFormattingList.GetKey(i).ToString(), htmlBoxSource.FontFormattingList[i]);
			}

			htmlBoxDest.FontNameList.Clear();
			foreach (string current in htmlBoxSource.FontNameList)
			{
				htmlBoxDest.FontNameList.Add(current);
			}
			
			htmlBoxDest.FontSizeList.Clear();
			foreach (string current in htmlBoxSource.FontSizeList)
			{
				htmlBoxDest.FontSizeList.Add(current);
			}

			htmlBoxDest.FontStyleList.Clear();
			for (int i = 0; i < htmlBoxSource.FontStyleList.Count; i++)
			{
				htmlBoxDest.FontStyleList.Add(htmlBoxSource.FontStyleList.GetKey(i).ToString(), htmlBoxSource.FontStyleList[i]);
			}

			htmlBoxDest.SpecialCharacterList.Clear();
			foreach (string current in htmlBoxSource.SpecialCharacterList)
			{
				htmlBoxDest.SpecialCharacterList.Add(current);
			}

			htmlBoxDest.Toolbar.CopyProps(htmlBoxSource.Toolbar);
			htmlBoxDest.Toolbar.Items.Clear();
			// Each item is cloned through its concrete type. An item that matches none of these
			// seven types is not copied to the destination.
			foreach (BaseToolbarItem current in htmlBoxSource.Toolbar.Items)
			{
				if (current is ToolbarButton)
				{
					ToolbarButton newItem = (ToolbarButton)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarDialogButton)
				{
					ToolbarDialogButton newItem = (ToolbarDialogButton)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarDropDown)
				{
					ToolbarDropDown newItem = (ToolbarDropDown)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarImage)
				{
					ToolbarImage newItem = (ToolbarImage)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarMenuButton)
				{
					ToolbarMenuButton newItem = (ToolbarMenuButton)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarText)
				{
					ToolbarText newItem = (ToolbarText)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
				if (current is ToolbarUploadButton)
				{
					ToolbarUploadButton newItem = (ToolbarUploadButton)current;
					htmlBoxDest.Toolbar.Items.Add(newItem.Clone());
				}
			}

			htmlBoxDest.CopyBaseAttributes(htmlBoxSource);
			htmlBoxDest.LocalizationFile = htmlBoxSource.LocalizationFile;
			htmlBoxDest.LocalizationType = htmlBoxSource.LocalizationType;
		}

		/// <summary>
		/// Returns everything up to and including the last '\' or '/', whichever comes later.
		/// "/img/a.jpg" gives "/img/". With no separator, index is -1 and the result is an empty
		/// string.
		/// </summary>
		private string GetPath(string Filename)
		{
			/* Given a filename, return the path of
			 * the file. It's /path/file.jpg -> /path/
			 */
			string temp;
			int index = Filename.LastIndexOf("\\");
			int index2 = Filename.LastIndexOf("/");
			if (index2 > index) index = index2;

			temp = Filename.Substring(0, index + 1);
			return temp;
		}

		/// <summary>
		/// Returns everything after the last '\' or '/'. "/img/a.jpg" gives "a.jpg", and a string
		/// with no separator comes back whole. A null argument throws NullReferenceException.
		/// </summary>
		public static string GetFilename(string Path)
		{
			/* Given a path, return the filename.
			 * It's /path/file.jpg -> file.jpg
			 */
			string temp;
			int index = Path.LastIndexOf("\\");
			int index2 = Path.LastIndexOf("/");
			if (index2 > index) index = index2;
			temp = Path.Substring(index + 1);
			return temp;
		}

		/// <summary>
		/// Alpha is ignored. A color built with Color.FromArgb is not named, so it takes the hex
		/// branch.
		/// </summary>
		private string SetColor(Color c)
		{
			/* Given a color, return the value
			 * that should be used in the properties
			 * of the control. Could be a named color,
			 * like white or brown, or it could be a hexadecimal
			 * like #FFFFFF (white)
			 */
			if (c == Color.Empty)
				return "Empty";

			string returnColor = "";
			string temp1 = "";
			string temp2 = "";
			string temp3 = "";
			if (c.IsNamedColor)
			{
				returnColor = c.Name;
			}
			else
			{
				// have to use Hexadecimal color
				temp1 = c.R.ToString("X", CultureInfo.InvariantCulture);
				// Each channel is padded to two hex digits. RGB (10,200,5) gives "A", "C8" and
				// "5", which become "0A", "C8" and "05", so the result is "#0AC805".
				if (temp1.Length == 1) temp1 = "0" + temp1;
				temp2 = c.G.ToString("X", CultureInfo.InvariantCulture);
				if (temp2.Length == 1) temp2 = "0" + temp2;
				temp3 = c.B.ToString("X", CultureInfo.InvariantCulture);
				if (temp3.Length == 1) temp3 = "0" + temp3;
				returnColor = "#" + temp1 + temp2 + temp3;
			}
			return returnColor;
		}

		/// <summary>
		/// Makes a shallow copy: the new list holds the same element references, so changing an
		/// element shows through both lists, while adding or removing items does not. A null source
		/// throws ArgumentNullException.
		/// </summary>
		private ArrayList CopyList(ArrayList source)
		{
			/* Copies the items of the array list into
			 * a new array list and returns it.
			 */
			ArrayList list = new ArrayList();
			list.AddRange(source);
			
			return list;
		}

		/// <summary>
		/// Copies every key and its values into a new collection. The string values are shared, but
		/// later additions to either collection do not affect the other.
		/// </summary>
		private NameValueCollection CopyList(NameValueCollection source)
		{
			/* Copies the entries of the collection into
			 * a new collection and returns it.
			 */
			NameValueCollection colTemp = new NameValueCollection();
			colTemp.Add(source);

			return colTemp;
		}


		private StartupMode GetStartupMode(bool design)
		{
			/* Return the proper mode, depending on whether
			 * the users wants to display designtime or html
			 */
			if (design)
				return StartupMode.Design;
			else
				return StartupMode.HTML;
		}

		private DownlevelMode GetDownlevelMode(bool label)
		{
			/* Return the proper mode, depending on whether
			 * the users wants to display label or textarea
			 */
			if (label)
				return DownlevelMode.Label;
			else
				return DownlevelMode.TextArea;
		}

		/// <summary>
		/// The match ignores case, so "TwoStateImage" gives ButtonMode.TwoStateImage. Any
		/// unrecognized string, including an empty one, gives ButtonMode.Image. A null string
		/// throws NullReferenceException.
		/// </summary>
		private ButtonMode GetButtonMode(string mode)
		{
			switch (mode.ToLower(CultureInfo.InvariantCulture))
			{
				case "html":
				{
					return ButtonMode.HTML;
				}

				case "twostateimage":
				{
					return ButtonMode.TwoStateImage;
				}

				case "threestateimage":
				{
					return ButtonMode.ThreeStateImage;
				}

				default:
				{
					return ButtonMode.Image;
				}
			}
		}

		/// <summary>
		/// The match ignores case. Any string other than verylarge, large, extended or small gives
		/// ColorPaletteSize.Average.
		/// </summary>
		private ColorPaletteSize GetColorPalette(string mode)
		{
			switch (mode.ToLower(CultureInfo.InvariantCulture))
			{
				case "verylarge":
				{
					return ColorPaletteSize.VeryLarge;
				}

				case "large":
				{
					return ColorPaletteSize.Large;
				}

				case "extended":
				{
					return ColorPaletteSize.Extended;
				}

				case "small":
				{
					return ColorPaletteSize.Small;
				}

				default:
				{
					return ColorPaletteSize.Average;
				}
			}
		}

		/// <summary>
		/// The match ignores case. Anything other than "nothing" or "windowsmenu" gives
		/// RightClickBehavior.HtmlBoxMenu.
		/// </summary>
		private RightClickBehavior GetRightClickBehavior(string mode)
		{
			switch (mode.ToLower(CultureInfo.InvariantCulture))
			{
				case "nothing":
				{
					return RightClickBehavior.Nothing;
				}

				case "windowsmenu":
				{
					return RightClickBehavior.WindowsMenu;
				}

				default:
				{
					return RightClickBehavior.HtmlBoxMenu;
				}
			}
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
		}

		private bool UsingIntegratedHelp()
		{
			return false;
		}

		private bool LaunchIntegratedHelp()
		{
			return true;
		}

	}
}
