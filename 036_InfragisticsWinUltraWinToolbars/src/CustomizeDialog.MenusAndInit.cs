#region Using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Collections.Generic;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the design-time editor for ToolbarManagers.
	/// </summary>
	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{

		private void imageSelectionControl2_OnImageSelected(object sender, EventArgs e)
		{
			if (this.SelectedTool != null )
				this.SelectedTool.SharedProps.AppearancesLarge.SetAppearanceImage( this.imageSelectionControl2.SelectedImage );
		}

		private void CustomizeDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( e.KeyChar == '\r' )
			{
				if ( this.txtCaption.Focused )
				{
					this.UpdateSelectedToolCaption();
				}
				else if ( this.txtKey.Focused )
				{
					this.UpdateSelectedToolKey();
				}
				else if ( this.coCategory.Focused )
				{
					this.UpdateSelectedToolCategory(false);
				}
			}
			if ( e.KeyChar == (char)Keys.Escape )
			{
				if ( this.toolbarsManager.ToolBeingDragged != null )
					this.toolbarsManager.DragToolCancelled();
			}
		}

		private void cmdLoadSave_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogLoadSave dlg = new CustomizeDialogLoadSave( this.toolbarsManager );
			int oldLoadVersion = this.toolbarsManager.LoadVersion;
			// The sub dialog may load a saved layout; LoadVersion changes only when it does, so
			// the lists are rebuilt only when the manager's tools and toolbars were actually
			// replaced.
			this.ShowDialog( dlg );
			if ( oldLoadVersion != this.toolbarsManager.LoadVersion )
				this.ReinitializeDialog();
			// The sub dialog is disposed only after the load version has been compared, since the
			// check reads state the dialog may have changed.
			dlg.Dispose();
		}

		private void mnuSortCommands_Click(object sender, System.EventArgs e)
		{
			this.mnuSortCommands.Checked = ! this.mnuSortCommands.Checked;

			this.lstCommands.Sorted = this.mnuSortCommands.Checked;
			// Turning sorting off leaves the commands in sorted order, so the selected category is
			// reloaded to bring back the manager's own order.
			if ( ! this.mnuSortCommands.Checked )
				lstCategories_SelectedIndexChanged( this.lstCategories, EventArgs.Empty );
		}

		private void mnuSortTools_Click(object sender, System.EventArgs e)
		{
			this.mnuSortTools.Checked = ! this.mnuSortTools.Checked;

			this.lstTools.Sorted = this.mnuSortTools.Checked;
			// Unsorting does not restore the original order by itself, so the tools list is
			// rebuilt with the current selection kept.
			if ( ! this.mnuSortTools.Checked )
				this.ReloadToolsList( this.SelectedTool, true );
		}

		private void mnuCopyTool_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedTool == null )
				return;

			IToolBaseDesignerInfo newTool = this.SelectedTool.Clone(false);
			
			if ( newTool != null )
			{
				string copyOfCaption = SR.GetString("CustomizeDlgCopyOf");
				string newKey		 = string.Empty;

				// A tool that already starts with the "copy of" prefix is not prefixed again, so
				// copying a copy gives a numbered key rather than a doubled prefix.
				if ( newTool.Key.StartsWith( copyOfCaption ) )
					newKey = this.GetUniqueToolName( newTool.Key );
				else
					newKey = this.GetUniqueToolName( copyOfCaption + newTool.Key );
				
				// An empty key means no free name was found within the numbered range, and the
				// copy is dropped instead of being added under a clashing key.
				if ( newKey != null && newKey.Length > 0 )
				{
					// since the clone copies all of the properties we want to make sure that
					// the key, caption and shortcut of the copy are different otherwise
					// there will be conflicts.
					//
					newTool.Key = newKey;

					// An empty caption is left empty; only a caption without the prefix gets one.
					if ( ! ToolbarsManagerUtilities.IsNullOrEmpty(newTool.SharedProps.Caption) &&
						! newTool.SharedProps.Caption.StartsWith( copyOfCaption ) )
						newTool.SharedProps.Caption = copyOfCaption + newTool.SharedProps.Caption;

					// The tool is added to the manager before the list reload so that the reload
					// can find and select it.
					this.toolbarsManager.Tools.Add( newTool );

					this.ReloadToolsList( newTool, true );

					this.toolCustomizer.OnNewToolAdded( newTool );
				}
			}
		}

		private void mnuNewTool_Click(object sender, System.EventArgs e)
		{
			this.cmdNewTool_Click( this.cmdNewTool, System.EventArgs.Empty );
		}

		private void mnuDeleteTool_Click(object sender, System.EventArgs e)
		{
			this.cmdDeleteTool_Click( this.cmdDeleteTool, System.EventArgs.Empty );
		}

		private void contextMenuTools_Popup(object sender, System.EventArgs e)
		{
			if ( this.SelectedTool == null )
			{
				this.mnuCopyTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
				return;
			}

			// An inherited tool cannot be deleted. The method returns here, so the copy item keeps
			// whatever enabled state it had before.
			if ( this.SelectedTool.InheritedResolved )
			{
				this.cmdDeleteTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
				return;
			}
			
			this.mnuCopyTool.Enabled   = true;
			this.mnuDeleteTool.Enabled = true;
		}

		private void contextMenuToolbars_Popup(object sender, System.EventArgs e)
		{
			// The context menu items follow the enabled state of the matching buttons, so the
			// rules for when a toolbar may be deleted, renamed or reset stay in one place.
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;	
			this.mnuResetToolbar.Enabled  = this.cmdResetToolbar.Enabled;	
		}

		private void mnuNewToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdNewToolbar_Click( this.cmdNewToolbar, EventArgs.Empty );
		}

		private void mnuRenameToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdRenameToolbar_Click( this.cmdRenameToolbar, EventArgs.Empty );
		}

		private void mnuDeleteToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdDeleteToolbar_Click( this.cmdDeleteToolbar, EventArgs.Empty );
		}

		private void mnuResetToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdResetToolbar_Click( this.cmdResetToolbar, EventArgs.Empty );
		}

		private void contextMenuImport_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void mnuImportMenus_Click(object sender, System.EventArgs e)
		{
			
		}

		private void mnuImportToolbars_Click(object sender, System.EventArgs e)
		{
			
		}

		private void lstTools_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete )
				this.DeleteTool();
		}

		private void chEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SelectedTool.SharedProps.Enabled = this.chEnabled.Checked;
		}

		private void chVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SelectedTool.SharedProps.Visible = this.chVisible.Checked;
		}

		private void spinFloatingToolbarFadeDelay_TextChanged(object sender, System.EventArgs e)
		{
			// This is set while the text is being reset below, so the reset does not run this
			// handler again.
			if ( this.ignoreSpinFadeDelayTextChanged == true )
				return;

			try
			{
				this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32( this.spinFloatingToolbarFadeDelay.Text );
			}
			catch
			{
				// Text that does not parse as an int, including empty or overflowing text, resets
				// the delay to zero and shows "0".
				this.toolbarsManager.FloatingToolbarFadeDelay = 0;
				this.ignoreSpinFadeDelayTextChanged = true;
				this.spinFloatingToolbarFadeDelay.Text = "0";
				this.ignoreSpinFadeDelayTextChanged = false;
			}
		}

		private void spinFloatingToolbarFadeDelay_ValueChanged(object sender, EventArgs e)
		{
			this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32( this.spinFloatingToolbarFadeDelay.Value );
		}

		private void opSmallImages_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two image size options are kept exclusive by hand. Clearing the other one raises
			// its own handler, so ProcessImageSizeChange can run twice for one click.
			if ( this.opSmallImages.Checked )
				this.opLargeImages.CheckState = CheckState.Unchecked;
			
			this.ProcessImageSizeChange();
		}

		private void opLargeImages_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.opLargeImages.Checked )
				this.opSmallImages.CheckState = CheckState.Unchecked;
			
			this.ProcessImageSizeChange();
		}

		private void pnlBasicPropsInner_Resize(object sender, System.EventArgs e)
		{
			int radioButtonsWidth = 
				this.opSmallImages.Width + 
				this.opLargeImages.Width +
				5; // 5 pixels of padding between the radio buttons.

			// Example: with option widths of 60 and 70, the total is 135. If the label is 200
			// wide, the small option is placed 32 pixels in from the label's left edge, because
			// integer division turns 65 / 2 into 32.
			if ( radioButtonsWidth > this.lblImage.Width )
			{	
				// resized width is insufficient for radio buttons so set left value to the left of the label
				//
				this.opSmallImages.Left = this.lblImage.Left;
			}
			else
			{
				// set the left coordinate of the opSmallImages radio button so that there is the same amount of
				// empty space between the left side of the opSmallImages radiobutton and the left side of the
				// label that there is betwen the right side of the opLargeImages radiobutton and the right side
				// of the label.
				// 
				this.opSmallImages.Left = 
					this.lblImage.Left + 
					( this.lblImage.Width - radioButtonsWidth ) / 2;
			}

			// always position the opLargeImages 5 pixels to the right of the opSmallImages radiobutton.
			//
			this.opLargeImages.Left = this.opSmallImages.Right + 5;
		}

		#region Properties

		#region StyleLibraryName

		/// <summary>
		/// Returns or sets the StyleLibrary to be used
		/// </summary>
		/// <remarks>
		/// <p class="body">The StyleLibraryName and StyleSetName properties can be used together to 
		/// apply the properties of a specified style to the control. If the StyleSetName is not specified, 
		/// the default set is applied.</p>
		/// <p class="note"><b>Note:</b> Applying value at runtime may have negative performance implications.</p>
		/// </remarks>
		[LocalizedDescription("LD_P_StyleLibraryName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if (value == null)
					value = string.Empty;

				if (value != this.styleLibraryName)
				{
					this.styleLibraryName = value;
				}
			}
		}

		#endregion StyleLibraryName

		#region StyleSetName

		/// <summary>
		/// Returns or sets the StyleSet to be used from the StyleLibrary.
		/// <p>The StyleLibraryName and StyleSetName properties can be used together to 
		/// apply the properties of a specified style to the control. If the StyleSetName is not specified, 
		/// the default set is applied.</p>
		/// <seealso cref="StyleLibraryName"/>
		/// </summary>
		[LocalizedDescription("LD_P_StyleSetName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				this.styleSetName = value;
			}
		}

		#endregion StyleSetName

		#region UseAppStyling

		/// <summary>
		/// Returns or sets a boolean value indicating whether the application's styling should be used.
		/// <seealso cref="StyleLibraryName"/>
		/// <seealso cref="Infragistics.Win.AppStyling.UltraAppStyling"/>
		/// </summary>
		[LocalizedDescription("LD_P_UseAppStyling")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				this.useAppStyling = value;
			}
		}

		#endregion UseAppStyling

		/// <summary>
		/// Returns the selected tool, if any, or null.
		/// </summary>
		private IToolBaseDesignerInfo SelectedTool
		{
			get
			{
				// The index is checked against both ends because the list can be cleared or
				// reloaded while a stale selection index is still set.
				if ( this.lstTools.SelectedIndex < 0 )
					return null;
				
				if ( this.lstTools.SelectedIndex >= this.lstTools.Items.Count )
					return null;

				// Items that are not ToolWrapper entries count as no selection.
				ToolWrapper wrapper = this.lstTools.Items[this.lstTools.SelectedIndex] as ToolWrapper;
				if ( wrapper != null )
					return wrapper.Tool;
			
				return null;
			}
		}

		private bool SelectedToolHasUniqueProps
		{
			get
			{
				if ( this.SelectedTool == null )
					return false;

				// Only plain button and label tools are exact matches here; subclasses of them
				// still count as having unique properties.
				if ( this.SelectedTool.IsExactType( new Type[]{ typeof( ButtonTool ), typeof( LabelTool )} ) )
					return false;

				return true;
			}
		}

		/// <summary>
		/// All shortcut keys that have caused a conflict and failed to be assigned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal List<Shortcut> ExcludedShortcuts
		{
			get;
			set;
		}

		#endregion Properties
		
		#region Internal Methods

		/// <summary>
		/// Displays the specified tool's context menu at the specified screen coordinates.
		/// </summary>
		/// <param name="tool">The tool that specifies the context menu to display</param>
		/// <param name="point">The screen coordinates at which to display the context menu</param>
		internal void DisplayToolContextMenu( IToolBaseDesignerInfo tool, System.Drawing.Point point )
		{
			this.DisplayToolContextMenu( tool, point, Rectangle.Empty, DropDownPosition.AbsoluteBelow );
		}

		/// <summary>
		/// Displays the specified tool's context menu at the specified screen coordinates.
		/// </summary>
		/// <param name="tool">The tool that specifies the context menu to display</param>
		/// <param name="point">The screen coordinates at which to display the context menu</param>
		/// <param name="exclusionRect">Rectangle that should not be hovered when showing the menu.</param>
		/// <param name="dropdownPosition">Position of the popup window.</param>
		internal void DisplayToolContextMenu( IToolBaseDesignerInfo tool, System.Drawing.Point point, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{
			if ( tool == null )
				return;

			if ( tool is ToolBase )
				ToolCustomizer.DisplayToolContextMenu( ( ToolBase )tool, point, exclusionRect, dropdownPosition );
		}

		internal void DragToolStart()
		{
			// Accept and cancel buttons are cleared during a drag so that Enter or Escape do not
			// close the dialog. Escape is handled in the key press handler, where it cancels the
			// drag instead.
			this.AcceptButton = null;
			this.CancelButton = null;
		}

		internal void DragToolEnd()
		{
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
		}

		/// <summary>
		/// Returns true if the specified point is in the bounds of the currently open sub form.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		internal bool IsPointInCurrentOpenSubForm( System.Drawing.Point point )
		{
			if ( this.currentOpenSubForm != null )
			{
				// The bounds come from the sub form's Location and Size, so the point is expected
				// in the same coordinates as those values.
				Rectangle bounds = new Rectangle( this.currentOpenSubForm.Location, this.currentOpenSubForm.Size );
				return bounds.Contains( point );
			}

			return false;
		}

		internal void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
		{
			// A pending edit in a text or combo field is committed before the selection moves to
			// another tool; otherwise the edit would be applied to the newly selected tool.
			if ( this.activeEditType != ActiveEditType.None )
			{
				switch ( this.activeEditType )
				{
					case ActiveEditType.Caption:
						this.UpdateSelectedToolCaption();
						break;
					case ActiveEditType.Category:
						this.UpdateSelectedToolCategory(true);
						break;
					case ActiveEditType.Key:
						this.UpdateSelectedToolKey();
						break;
					case ActiveEditType.Shortcut:
						this.UpdateSelectedToolShortcut(true);
						break;
				}
			}
			
			if ( this.designMode )
			{
				if ( tool != null )
				{
					// The root tool is looked up, because the list shows root tools while the
					// clicked tool may be an instance on a toolbar.
					int index = CustomizeDialog.FindToolInListBox( tool.SharedProps.RootTool, this.lstTools );
				
					if ( index > -1 )
						this.lstTools.SelectedIndex = index;
					else
					{
						// the item wasn't found so select the AllCommands category
						//
						CategoryWrapper wrapper = this.coCategories.SelectedItem != null ?   this.coCategories.SelectedItem.DataValue as CategoryWrapper : null;

						// If the tool is not in the current category's list, switching to All
						// Commands reloads the list so that it contains every tool, and the search
						// is tried again.
						if ( wrapper == null || wrapper.Type != CategoryType.AllCommands )
						{
							int categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.AllCommands, string.Empty, this.coCategories);
							if ( categoryIndex > -1 )
							{
								this.coCategories.SelectedIndex = categoryIndex;
								index = CustomizeDialog.FindToolInListBox( tool.SharedProps.RootTool, this.lstTools );
				
								if ( index > -1 )
									this.lstTools.SelectedIndex = index;
							}
						}
					}
				}
			}
			else
			{
				this.selectedCustomizeTool = tool;
				this.selectedCustomizeToolPoint = mousePoint;

				if ( tool != null )
				{
					// When not in design mode, choosing a tool on a toolbar clears the command
					// list selection, so only one source of selection is active at a time.
					this.lstCommands.SelectedIndex = -1;
					this.cmdModifySelection.Enabled = true;
					this.cmdCommandDescription.Enabled = true;
				}
				else
				{
					this.cmdModifySelection.Enabled = false;
					this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1;
					
				}
			}
		}

		internal void OnToolbarClicked( IUltraToolbarDesignerInfo clickedToolbar )
		{
			for ( int i = 0; i < this.lstToolbars.Items.Count; i++ )
			{
				ToolbarListWrapper wrapper = this.lstToolbars.Items[i] as ToolbarListWrapper;
				if ( wrapper != null && wrapper.Toolbar == clickedToolbar )
				{
					this.lstToolbars.SelectedIndex = i;
					return;
				}
			}
		}

		internal void OnToolbarsManagerInitialized(IUltraToolbarsManagerDesignerInfo manager)
		{
			this.ReloadToolsList( this.SelectedTool, true );
		}

		internal int ReSyncToolAndCategoryLists(IToolBaseDesignerInfo tool)
		{
			string category = tool.SharedProps.Category;
			
			// A category has to be selected before the lists can be resynced.
			if ( this.coCategories.SelectedIndex < 0 )
				this.coCategories.SelectedIndex = 0;

			// first select the category that the specified tool is in.
			//
			int toolIndex		= -1;
			int categoryIndex	= -1;
		
			if ( category != null && category.Length > 0 )
			{
				categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, category, this.coCategories);

				this.coCategories.SuspendLayout();
				this.lstTools.SuspendLayout();
				this.pgTools.SuspendLayout();

				// The tool's category may be new, for example just typed in, so the categories are
				// reloaded before the search is tried again.
				if ( categoryIndex < 0 )
				{
					this.coCategories.Items.Clear();
					this.OnToolDeselected();
					DesignerUtilities.LoadCategoriesIntoControl( this.toolbarsManager, this.coCategories, true, true );
					categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, category, this.coCategories);
				}

				if ( categoryIndex > -1 )
				{
					// Setting SelectedIndex to the value it already has raises no change event, so
					// it is set to -1 first to force the tools list to reload.
					if ( this.coCategories.SelectedIndex != categoryIndex )
						this.coCategories.SelectedIndex = categoryIndex;
					else
					{
						// force reload of the tools list
						this.coCategories.SelectedIndex = -1;
						this.coCategories.SelectedIndex = categoryIndex;
					}
				
					// after the tool list has been specified find where the tool is in the tools
					// list and select the tool.
					//
					toolIndex = CustomizeDialog.FindToolInListBox( tool, this.lstTools );
					if ( toolIndex > -1 )
					{
						this.lstTools.SelectedIndex = toolIndex;

						// If the current tool has unique properties enable them for editing
						this.OnToolSelected();
					}
				}

				this.pgTools.ResumeLayout();
				this.lstTools.ResumeLayout();
				this.coCategories.ResumeLayout();


				return toolIndex;
			}
			else if ( category == null || category.Length == 0 )
			{
				// select the UnassignedCommands category
				//
				categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UnassignedCommands, string.Empty, this.coCategories);
				if ( categoryIndex < 0 )
					return -1;

				this.coCategories.SuspendLayout();
				this.lstTools.SuspendLayout();
				
				// if the category is currently selected then bump the selected index first.
				if ( this.coCategories.SelectedIndex != categoryIndex )
					this.coCategories.SelectedIndex = categoryIndex;
				else
				{
					// force reload of the tools list
					this.coCategories.SelectedIndex = -1;
					this.coCategories.SelectedIndex = categoryIndex;
				}

				// after the tool list has been specified find where the tool is in the tools
				// list and select the tool.
				//
				toolIndex = CustomizeDialog.FindToolInListBox( tool, this.lstTools );
				if ( toolIndex > -1 )
					this.lstTools.SelectedIndex = toolIndex;

				this.lstTools.ResumeLayout();
				this.coCategories.ResumeLayout();
				
				return toolIndex;
			}
			

			// This point is reached only in theory; every category value is handled by one of the
			// branches above.
			return -1;
		}

		#endregion Internal Methods
	
		#region Private Methods

		private void ApplySettingsFromRegistry()
		{
			try
			{
				string permissionString = Microsoft.Win32.Registry.CurrentUser.Name;
				RegistryPermission registryPermissions = new RegistryPermission( RegistryPermissionAccess.AllAccess, permissionString );
				// The registry permission is asserted only when the platform allows asserting;
				// without that, the reads below rely on the caller's own rights.
				if ( Utilities.CanAssert == true )
					registryPermissions.Assert();

				// CreateSubKey also creates the key on first use, so the GetValue defaults supply
				// the layout until the dialog has saved its own values.
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(CustomizeDialog.REG_KEY);
				
				if ( key != null )
				{
					this.Location	= new System.Drawing.Point( Convert.ToInt32( key.GetValue("DialogX", this.Location.X )), 
						Convert.ToInt32( key.GetValue("DialogY", this.Location.Y) ) );
			
					
					if ( this.designMode )
					{
						// Size, splitters and the selected tab are restored only in design mode,
						// where the dialog shows the tools editor.
						this.Size		= new Size( Convert.ToInt32( key.GetValue("DialogWidth", 440)),									
										    Convert.ToInt32( key.GetValue("DialogHeight", 488 ) ) );	
						
						this.spTools.SplitPosition = Convert.ToInt32(key.GetValue("ToolsSplitterPosition", this.spTools.SplitPosition ));
						this.spToolbars.SplitPosition = Convert.ToInt32(key.GetValue("ToolbarsSplitterPosition", this.spToolbars.SplitPosition ));
						bool basicProps	= Convert.ToBoolean( key.GetValue("BasicProps", true ) );
						if ( basicProps )
							this.tabProps.SelectedTab = this.tabProps.Tabs[0];
						else
							this.tabProps.SelectedTab = this.tabProps.Tabs[1];

						this.mnuSortTools.Checked			= Convert.ToBoolean( key.GetValue("SortTools", false) );
						this.lstTools.Sorted			= this.mnuSortTools.Checked;
					}
					else
					{
						this.mnuSortCommands.Checked		= Convert.ToBoolean( key.GetValue("SortCommands", false) );
						this.lstCommands.Sorted			= this.mnuSortCommands.Checked;
					}
					
					// Since we've made the dialog resizable, we need to check to see
					// if this dialog will fit on the screen.
					Rectangle screenRect = SystemInformation.WorkingArea;
					// Stored coordinates may be off screen, for example after the display changed.
					// The right and bottom edges are clamped first, so that if the dialog is
					// larger than the working area its top-left corner stays visible.
					if ( screenRect.Contains( this.Bounds ) == false )
					{
						if ( screenRect.Right < this.Right )
							this.Left = screenRect.Right - this.Width;

						if ( this.Left < screenRect.Left )
							this.Left = screenRect.Left;

						if ( screenRect.Bottom < this.Bottom )
							this.Top = screenRect.Bottom - this.Height;

						if ( this.Top < screenRect.Top )
							this.Top = screenRect.Top;
					}
				}
			}
			catch
			{
				
			}
		}

		private void DeleteTool()
		{
			if ( this.SelectedTool == null )
			{
				this.cmdDeleteTool.Enabled = false;
				return;
			}

			string message = SR.GetString("CustomizeConfirmToolDelete", this.SelectedTool.Key);
			DialogResult response = UltraMessageBoxManager.Show(  this, message, SR.GetString("CustomizeConfirmToolDeleteTitle"),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question );
			if ( response == DialogResult.OK )
			{
				// An open popup is closed before its tool is removed.
				if ( this.SelectedTool is IPopupToolBaseDesignerInfo )
					( (IPopupToolBaseDesignerInfo)this.SelectedTool).ClosePopup();
				this.toolbarsManager.Tools.Remove( this.SelectedTool );
				
				// Since the popup menu designer is keeping a clone of the
				// original tools we need to notify the popup menu designer 
				// if a tool is removed.
				//
				if ( this.popupMenuDesigner != null )
					this.popupMenuDesigner.OnToolDeleted( this.SelectedTool );

				int oldIndex = this.lstTools.SelectedIndex;
				this.lstTools.Items.RemoveAt(this.lstTools.SelectedIndex);
				// After a deletion the same index is selected, which is now the next item. If the
				// last item was deleted, the new last item is selected; if the list is empty,
				// nothing is selected.
				if ( oldIndex + 1 <= this.lstTools.Items.Count )
					this.lstTools.SelectedIndex = oldIndex;
				else
				{
					if ( this.lstTools.Items.Count > 0 )
						this.lstTools.SelectedIndex = this.lstTools.Items.Count -1;
				}
			}
		}
		
		private static int FindToolInListBox( IToolBaseDesignerInfo tool, ListBox listBox )
		{
			if ( tool == null )
				return -1;

			for ( int i = 0; i < listBox.Items.Count; i++ )
			{
				ToolWrapper wrapper = null;
				wrapper = listBox.Items[i] as ToolWrapper;;
			
				// Tools are matched by key, not by reference, so a clone with the same key counts
				// as a match.
				if ( wrapper != null && wrapper.Tool.Key.Equals( tool.Key ) )
					return i;
			}

			return -1;
		}

		private int FindToolbarInToolbarList( IUltraToolbarDesignerInfo toolbar )
		{
			if ( toolbar == null )
				return -1;

			for ( int i = 0; i < this.lstToolbars.Items.Count; i++ )
			{
				ToolbarListWrapper wrapper = null;
				wrapper = this.lstToolbars.Items[i] as ToolbarListWrapper;
				if ( wrapper != null )
				{
					if ( wrapper.Toolbar.Equals( toolbar ) )
						return i;
				}
			}

			return -1;
		}

		private string GetUniqueToolName( string baseName )
		{
			if ( baseName != null && baseName.Length > 0 )
			{
				if ( this.toolbarsManager.Tools.Exists( baseName ) == false )
					return baseName;
			}

			// The numbers are appended directly to the base name. Example: if "Copy of Save" is
			// taken, "Copy of Save1" is tried, then "Copy of Save2", and so on up to 4999. If all
			// of them are taken, an empty string is returned.
			string newText = baseName;
			for ( int i = 1; i < 5000; i++ )
			{
				if ( this.toolbarsManager.Tools.Exists( newText + i.ToString() ) == false )
					return newText = newText + i.ToString();
			}

			return string.Empty;
		}

		private void InitDialogFields()
		{	
			this.imageSelectionControl1.Initialize( this.toolbarsManager, null, true, null );
			this.imageSelectionControl2.Initialize( this.toolbarsManager, null, false, null );
			
			// Shortcuts and toolbars are loaded before the categories. Selecting a category fills
			// the tools list, and that fill may need the shortcut list to be present.
			this.InitShortcutsList();
			
			this.InitToolbarList(null);

			this.InitCategoryAndToolsLists();
		
			this.InitCommandsTabFields();
			
			this.InitOptionsTabFields();

			this.mnuSortCommands.Text = SR.GetString("CustomizeDialogContextMenuSortCommandsLiteral");
			this.mnuSortTools.Text = SR.GetString("CustomizeDialogContextMenuSortToolsLiteral");
		}

		private void InitToolbarList( IUltraToolbarDesignerInfo toolbarToSelect )
		{
			try
			{
				// This flag lets the selection and check handlers ignore the changes made while
				// the list is being rebuilt.
				this.loadingToolbarList = true;
				this.lstToolbars.BeginUpdate();
				this.lstToolbars.SelectedIndex = -1;
				this.lstToolbars.Items.Clear();
				foreach( IUltraToolbarDesignerInfo toolbar in this.toolbarsManager.Toolbars )
				{
					// At run time, toolbars that opted out of the list are not shown; in design
					// mode every toolbar is listed.
					if ( ! this.designMode && toolbar.ShowInToolbarList == false )
						continue;

					// DO not show hidden MDIMerge toolbars for two reasons
					// #1 - If the app gets switched from a non-MDI child to an MDI child or
					// vice-versa, one set of toolbars disappear and the other come in their 
					// place. Allowing these types of toolbars to be hidden and disappear
					// when you switch between contexts was unacceptable.
					// #2 - The mdi merging code already acts as a merge, hiding the hidden
					// bars that are implicit and displaying the other ones. Forcing
					// the developer to explicitly do this rather than it happen when the dialog
					// isn'topen was better.

					// only add the toolbar to the listbox if it isn't hidden by mdi merging
					if ( this.designMode == false &&
						(toolbar.IsHiddenByMdiMerge || ( toolbar.IsMdiMergeToolbar && 
							toolbar.UnderlyingToolbar == null ) ) )
						continue;

					ToolbarListWrapper wrapper = new ToolbarListWrapper( toolbar );
					this.lstToolbars.Items.Add( wrapper, toolbar.Visible ? CheckState.Checked : CheckState.Unchecked );
				}
				if ( this.lstToolbars.Items.Count > 0 )
				{
					if ( toolbarToSelect != null )
						this.SelectToolbarInToolbarList( toolbarToSelect, true );
					else
						this.lstToolbars.SelectedIndex = 0;
				}
			}
			finally
			{
				this.loadingToolbarList = false;
				// EndUpdate is wrapped on its own so that a failure there cannot hide an exception
				// from the try block.
				try
				{
					this.lstToolbars.EndUpdate();
				}
				catch
				{
				}
			}
		}

		private void InitCategoryAndToolsLists()
		{
			if ( ! this.designMode )
				return;

			this.coCategories.Items.Clear();
			this.lstTools.Items.Clear();
			
			DesignerUtilities.LoadCategoriesIntoControl( this.toolbarsManager, this.coCategories, true, true );
			this.coCategories.SelectedIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.AllCommands, string.Empty, this.coCategories);
		}

		private void InitCommandsTabFields()
		{
			if ( this.designMode )
				return;

			this.lstCategories.Items.Clear();
			this.lstCommands.Items.Clear();
			
			DesignerUtilities.LoadCategoriesIntoControl( this.toolbarsManager, this.lstCategories, true, true );
			this.lstCategories.SelectedIndex = 0;
		}

		private void InitOptionsTabFields()
		{
			bool areMenusExpanded = true;
			// When style settings take precedence and the style sets AlwaysShowMenusExpanded to
			// anything other than Default, the user cannot change it, so both full menu options
			// are hidden.
			if (this.toolbarsManager.GetResolutionOrder().UseStyleBefore)
			{
				if ( this.toolbarsManager.GetComponentRoleProperty( "AlwaysShowMenusExpanded" ) is DefaultableBoolean )
					areMenusExpanded = (DefaultableBoolean)this.toolbarsManager.GetComponentRoleProperty( "AlwaysShowMenusExpanded" ) == DefaultableBoolean.Default;
			}

			if ( !areMenusExpanded )
			{

				this.chAlwaysShowFullMenus.Visible = false;
				this.chShowFullMenusAfterShortDelay.Visible = false;
			}
			else
			{
				this.chAlwaysShowFullMenus.Checked = this.toolbarsManager.AlwaysShowMenusExpandedResolved;
				if ( this.toolbarsManager.ShowFullMenusDelay > 0 )
					this.chShowFullMenusAfterShortDelay.Checked = true;
			}
		

			this.chLargeIconsOnMenus.Checked = this.toolbarsManager.UseLargeImagesOnMenu;
			this.chLargeIconsOnToolbars.Checked = this.toolbarsManager.UseLargeImagesOnToolbar;
			this.chFontNamesInFont.Checked = this.toolbarsManager.ShowFontNamesInFont;
			this.chShowToolTips.Checked = this.toolbarsManager.ShowToolTips;
			this.chShowShortcutKeys.Checked = this.toolbarsManager.ShowShortcutsInToolTips;

			// The default input mask allows only seven digits, so a larger stored delay widens the
			// mask to nine digits before the value is assigned.
			if ( this.toolbarsManager.FloatingToolbarFadeDelay > 9999999 )
				this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";
			this.spinFloatingToolbarFadeDelay.Value = this.toolbarsManager.FloatingToolbarFadeDelay;

			coMenuAnimations.Items.Add( SR.GetString("CustomizeMenuAnimationNone") );
			coMenuAnimations.Items.Add( SR.GetString("CustomizeMenuAnimationRandom") );
			coMenuAnimations.Items.Add( SR.GetString("CustomizeMenuAnimationUnfold") );
			coMenuAnimations.Items.Add( SR.GetString("CustomizeMenuAnimationSlide") );
			coMenuAnimations.Items.Add( SR.GetString("CustomizeMenuAnimationFade") );
			// The items are added in the order of the enum values, because the enum value is used
			// directly as the list index.
			coMenuAnimations.SelectedIndex = (int)( this.toolbarsManager.MenuAnimationStyle );
		}


        private void InitShortcutsList()
        {
            Array shortcutVals = Enum.GetValues(typeof(Shortcut));
            for ( int i = 0; i < shortcutVals.GetLength(0); i++)
            {
               this.coShortcut.Items.Add( new ShortcutWrapper( (Shortcut)shortcutVals.GetValue( i ) ) );
            }
            // Every value of the Shortcut enum is listed, and the first one is selected by
            // default.
            this.coShortcut.SelectedIndex = 0;
        }



		private void OnDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			DesignerUtilities.ProcessDrawItem(  this.toolbarsManager, this, sender, e, this.inboxControlStyler1 );
		}

		private void OnMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			DesignerUtilities.ProcessMeasureItem(  this.toolbarsManager, this, sender, e );
		}
	
	#endregion Private Methods
	
	}
}
