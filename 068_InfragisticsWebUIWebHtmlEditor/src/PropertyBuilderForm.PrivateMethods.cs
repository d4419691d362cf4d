namespace Infragistics.WebUI.WebHtmlEditor
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms; 
	using System.Globalization;
	using System.Resources;
	using Microsoft.Win32;
	using System.Diagnostics;
	using System.IO;
	using System.Text;

	#endregion Using Directives

	/// <summary>
	/// Property builder form for the html editor.
	/// </summary>
	public partial class PropertyBuilderForm : System.Windows.Forms.Form
	{
		#region Private Methods
		/// <summary>
		/// Launch the chm help file
		/// </summary>
		/// <returns>true if the help file was started</returns>
		private bool LaunchChmHelp()
		{
			Process p = new Process();
			try
			{
				// If the registry lookup fails, the path is empty and the file name alone is
				// started, relative to the current directory.
				p.StartInfo.FileName = this.ChmPath() + "PowerWEBTextBox.chm";
				p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
				p.Start();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Get the path to dexplore.exe based on registry settings
		/// </summary>
		/// <returns>Path of dexplore.exe excluding the file name but including the trailing '\'</returns>
		private string DexplorePath()
		{
			string strPath = "";
			try
			{
				strPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\dexplore.exe").GetValue("Path").ToString();
				// A trailing backslash is added so a file name can be appended directly; on any
				// registry failure the result is the empty string.
				if(!strPath.EndsWith("\\")) strPath += "\\";
			}
			catch{}
			return strPath;
		}

		/// <summary>
		/// Get the path to the chm help file based on registry settings
		/// </summary>
		/// <returns>Root path for chm files excluding the file name but including the trailing '\'</returns>
		private string ChmPath()
		{
			string strPath = "";
			try
			{
				// The help folder is derived from the registered assembly folder by replacing
				// "\Bin" with "\Help".
				strPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders\Infragistics.WebUI.WebHtmlEditor").GetValue("").ToString().Replace("\\Bin","\\Help");
				if(!strPath.EndsWith("\\")) strPath += "\\";
			}
			catch{}
			return strPath;
		}


		/// <summary>
		/// Add the langauges to the listbox of available languages
		/// 
		/// Uses the LocalizationType Enum as the seed of the list so it 
		/// should stay up to date with current languages
		/// </summary>
		private void AddLanguages()
		{
			// The list follows the LocalizationType enum names, so new enum members show up here
			// without other changes.
			string[] s = Enum.GetNames(typeof(LocalizationType));
			foreach (string x in s)
			{
				lstLanguages.Items.Add(x);
			}
		}
        

		/// <summary>
		/// Add a list of available toolbars to the listbox of available toolbars
		/// </summary>
		/// <param name="path">path to look for the skin files</param>
		private void AddSkins(string path)
		{
			byte[] chr;
			string strBuffer = "";
			string strSkinName = "";
			string strImagePath = "";
			string strPreview = "";
			string[] strTemp = null;

			// An unreadable or missing folder leaves the current list and the cursor unchanged.
			try
			{
				strTemp = Directory.GetFiles(path);
			}
			catch
			{
				return;
			}
			skins.Clear();
			this.Cursor = Cursors.WaitCursor;
			foreach(string skinFile in strTemp)
			{
				// Any read or parse error on one file skips that file, so one bad skin does not
				// stop the rest.
				try
				{
					FileStream f = new FileStream(skinFile, FileMode.Open); 
					// The buffer is sized to the whole file so every chunk read at its own offset
					// stays inside it.
					chr = new byte[(int)f.Length];
					
					f.Read(chr,0,6);
					strBuffer = System.Text.Encoding.Default.GetString(chr,0,6);
					// Only files whose first six bytes are "<skin " in any letter case count as
					// skins; other files in the folder are skipped.
					if(strBuffer.ToLower(CultureInfo.InvariantCulture) == "<skin ")
					{
						strBuffer = "";
						int pos = 6;
						int len = 64;
						string tempBuffer = "";
						// Reads 64 bytes at a time after the six-byte tag start until a '>'
						// appears or the file ends.
						while((f.Length > pos) && (tempBuffer.IndexOf(">") < 0))
						{
							if(pos + len > f.Length) len = (int)f.Length - pos;
							f.Read(chr,pos,len);
							tempBuffer = System.Text.Encoding.Default.GetString(chr,pos,len);
							strBuffer += tempBuffer;
							pos += len;
						}
                        
						// Drops the last character before the first '>', so a closing quote
						// directly before it is removed from the final attribute value.
						strBuffer = strBuffer.Substring(0,strBuffer.IndexOf(">") - 1);
						// Each attribute ends with a quote followed by a space, so replacing that
						// pair with a single separator splits the tag into one name="value entry
						// per attribute.
						strBuffer = strBuffer.Replace("\" ","\r");
						string[] strValues = strBuffer.Split(new char[] {'\r'});
						foreach(string tempBuff in strValues)
						{
							// Substring offsets 6, 16 and 14 are the lengths of name=",
							// imagedirectory=" and previewimage=", so each result is the text
							// after the opening quote.
							if(tempBuff.ToLower(CultureInfo.InvariantCulture).StartsWith("name=\""))
								strSkinName = tempBuff.Substring(6);
							else if(tempBuff.ToLower(CultureInfo.InvariantCulture).StartsWith("imagedirectory=\""))
								strImagePath = tempBuff.Substring(16);
							else if(tempBuff.ToLower(CultureInfo.InvariantCulture).StartsWith("previewimage=\""))
								strPreview = tempBuff.Substring(14);
						}
						// The skin name is the key, and the value is the skin file path and the
						// preview image path joined by CRLF.
						skins.Add(strSkinName,skinFile + "\r\n" + this.GetPhysicalPath(strImagePath) + "\\" + strPreview);
					}
					f.Close();
				}
				catch{}
			}
			this.Cursor = Cursors.Default;
			foreach(string strItemName in skins.AllKeys)
			{
				lstSkins.Items.Add(strItemName);
			}
			// Selecting the first skin leaves a skin selected whenever any were found.
			if(lstSkins.Items.Count > 0) lstSkins.SelectedItem = lstSkins.Items[0];
		}

		/// <summary>
		/// Used to convert virtual paths to physical paths
		/// </summary>
		/// <param name="path">virtual path</param>
		/// <returns>physical path</returns>
		private string GetPhysicalPath(string path)
		{
			// Only a single trailing slash is removed; a one-character path such as "/" stays as
			// it is.
			if(path.Length > 1)
			{
				if(path.EndsWith("/") || path.EndsWith("//"))
				{
					path = path.Substring(0,path.Length - 1);
				}
			}
			
			string fileToUse;
			// Only paths starting with '/' are treated as virtual; any other path is returned
			// unchanged.
			if(path.StartsWith("/"))
			{
				try
				{
					VirtualPathConversion virtualConverter = new VirtualPathConversion();
					fileToUse = virtualConverter.ConvertVirtualToPhysicalPath(path, null);
				}
				catch
				{
					MessageBox.Show("There was a problem obtaining the Virtual Directories on this system.",
						"Error with Virtual Directories",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					// If conversion fails, the virtual path itself is used so the caller still
					// gets a value.
					fileToUse = path;
				}
			}
			else
			{
				return path;
			}
			return fileToUse;
		}

		/// <summary>
		/// Returns greeting text for currently selected language
		/// </summary>
		private string GetGreeting()
		{
			if(htmlBoxWorking == null) return string.Empty;
			// When a localization file is set, the generic label is returned instead of a resource
			// lookup.
			if(htmlBoxWorking.LocalizationFile.Length > 0) return "Custom Language";
			try
			{
				return htmlBoxWorking.Resolver["Language"];
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Return text from the localization file that matches the requested text
		/// </summary>
		/// <param name="text">text to look for searching with 'ToolbarItems.'</param>
		private string GetListItemText(string text)
		{
			if (resource == null) return text;
			// Keys are looked up with the "ToolbarItems." prefix; a missing or empty entry falls
			// back to the given text.
			string strText = resource.GetObject("ToolbarItems." + text) as string;
			if(strText != null && strText.Length > 0) return strText;
			return text;
		}

		/// <summary>
		/// Return plain text from a menu item
		/// </summary>
		private string GetMenuItemText(MenuItem menuItem)
		{
			return GetMenuItemText(menuItem, true);
		}

		/// <summary>
		/// Get the text of the given menu item optionally filtering
		/// </summary>
		/// <param name="menuItem">menuItem whose text is desired</param>
		/// <param name="filter">remove spaces and transform to lower case</param>
		private string GetMenuItemText(MenuItem menuItem, bool filter)
		{
			string text = null;
			if(menuTypes != null) text = menuTypes[menuItem] as string;
			// The mapped toolbar name wins over the caption; the caption is used only when the
			// menu item has no mapping.
			if(text == null || text.Length == 0) text = menuItem.Text; 
			// Text shorter than three characters yields null, so callers must handle a null
			// result.
			if(text == null || text.Length < 3) return null;
			// For example, "Justify Full" becomes "justifyfull" for matching.
			if(filter) return text.Replace(" ","").ToLower(CultureInfo.InvariantCulture);
			return text;
		}

		/// <summary>
		/// Provide a hashtable linkage between menu items and matching buttons 
		/// </summary>
		private void InitMenuTypes()
		{
			// Builds the map only once; later calls keep the existing table.
			if(menuTypes != null) return;
			menuTypes = new Hashtable();
			menuTypes.Add(menuButtonBold,"Bold");
			menuTypes.Add(menuButtonItalic,"Italic");
			menuTypes.Add(menuButtonUnderline,"Underline");
			menuTypes.Add(menuButtonStrikethrough,"Strikethrough");
			menuTypes.Add(menuButtonSubscript,"Subscript");
			menuTypes.Add(menuButtonSuperscript,"Superscript");
			menuTypes.Add(menuButtonCut,"Cut");
			menuTypes.Add(menuButtonCopy,"Copy");
			menuTypes.Add(menuButtonPaste,"Paste");
			menuTypes.Add(menuButtonPasteHtml,"PasteHtml");
			menuTypes.Add(menuButtonSpellCheck,"SpellCheck");
			menuTypes.Add(menuButtonUndo,"Undo");
			menuTypes.Add(menuButtonRedo,"Redo");
			menuTypes.Add(menuButtonJustify,"Justify Full");
			menuTypes.Add(menuButtonLeftJustify,"Justify Left");
			menuTypes.Add(menuButtonCenterJustify,"Justify Center");
			menuTypes.Add(menuButtonRightJustify,"Justify Right");
			menuTypes.Add(menuButtonIndent,"Indent");
			menuTypes.Add(menuButtonOutdent,"Outdent");
			menuTypes.Add(menuButtonOrderedList,"OrderedList");
			menuTypes.Add(menuButtonUnorderedList,"UnorderedList");
			menuTypes.Add(menuButtonOpenFile,"Open File");
			menuTypes.Add(menuButtonUploadFile,"Upload File");
			menuTypes.Add(menuButtonSave,"Save");
			menuTypes.Add(menuButtonPrint,"Print");
			menuTypes.Add(menuButtonFindReplace,"FindReplace");
			menuTypes.Add(menuButtonCleanWord,"CleanWord");
			menuTypes.Add(menuButtonHelp,"Help");
			menuTypes.Add(menuButtonFontColor,"FontColor");
			menuTypes.Add(menuButtonFontHighlight,"FontHighlight");
			menuTypes.Add(menuButtonSpecialCharacter,"SpecialCharacter");
			menuTypes.Add(menuButtonInsertImage,"InsertImage");
			menuTypes.Add(menuButtonInsertTable,"InsertTable");
			menuTypes.Add(menuButtonInsertRule,"InsertRule");
			menuTypes.Add(menuButtonInsertBookmark,"InsertBookmark");
			menuTypes.Add(menuButtonInsertLink,"InsertLink");
			menuTypes.Add(menuButtonRemoveLink,"RemoveLink");
			menuTypes.Add(menuButtonInsertWindowsMedia,"InsertWindowsMedia");
			menuTypes.Add(menuButtonInsertFlash,"InsertFlash");
			menuTypes.Add(menuButtonTogglePositioning,"TogglePositioning");
			menuTypes.Add(menuButtonBringForward,"BringForward");
			menuTypes.Add(menuButtonSendBackward,"SendBackward");
			menuTypes.Add(menuButtonZoom,"Zoom");
			menuTypes.Add(menuButtonToggleBorders,"ToggleBorders");		
			menuTypes.Add(menuButtonWordCount,"WordCount");		
			menuTypes.Add(menuButtonPreview,"Preview");
			menuTypes.Add(menuDropDown,"Add Drop Down");
			menuTypes.Add(menuDropDownFontName,"FontName");
			menuTypes.Add(menuDropDownFontSize,"FontSize");
			menuTypes.Add(menuDropDownFontStyle,"FontStyle");
			menuTypes.Add(menuDropDownFontFormatting,"FontFormatting");
			menuTypes.Add(menuDropDownInsert,"Insert");
			menuTypes.Add(menuSeparator,"Add Separator");
			menuTypes.Add(menuSeparatorSingle,"Single Bar |");
			menuTypes.Add(menuSeparatorDouble,"Double Bar ||");
			menuTypes.Add(menuSeparatorNoBars,"No Bars");
			menuTypes.Add(menuRowSeparator,"Add Row Separator");
			menuTypes.Add(menuRowSeparatorLine,"Horizontal Line");
			menuTypes.Add(menuRowSeparatorNoLine,"No Line");
			menuTypes.Add(menuCustomItem,"Add Custom Item");
			menuTypes.Add(menuCustomButton,"Button");
			menuTypes.Add(menuCustomDialogButton,"Dialog Button");
			menuTypes.Add(menuCustomMenuButton,"Menu Button");
			menuTypes.Add(menuCustomDropDown,"Drop Down");
			menuTypes.Add(menuCustomImage,"Image");
			menuTypes.Add(menuCustomText,"Text");
		}
		#endregion Private Methods
	}
}
