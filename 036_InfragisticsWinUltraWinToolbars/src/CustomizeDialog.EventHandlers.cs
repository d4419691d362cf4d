/*
 * Event handlers for the toolbar customize dialog translate clicks, checks, selections and focus
 * changes into changes on the toolbars manager and keep the dialog's buttons and menu items in
 * step with the current selection. Load shapes the dialog for design time or run time, and the
 * designMode flag then decides which branches the handlers take. The toolbar, tool and command
 * lists share the current selection, and several handlers re-run a list's selection handler to
 * refresh the enabled states. Tool drags start in a list's MouseDown, pass through the form's
 * mouse handlers while the manager reports capture, and end in MouseUp, which refreshes the list
 * that started the drag.
 */
#region Using directives

using System;
using Infragistics.Shared;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using System.Security;

using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinEditors;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// Summary description for CustomizeDialog.
	/// </summary>
	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
        /// <summary>
        /// Moves the fade delay by a fixed step of 100 in either direction and clamps the result to
        /// the range 0 to MaxValue. For example, with a value of 450 and a maximum of 1000, Next
        /// gives 550. With a value of 950, Next gives 1000, and with a value of 60, Previous gives
        /// 0.
        /// </summary>
        private void spinFloatingToolbarFadeDelay_EditorSpinButtonClick(object sender, Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs e)
        {
            #region Convert value to milliseconds and cast to int
            // Value and MaxValue are read as objects. Each becomes an int only if it implements
            // IConvertible, and otherwise it counts as 0.
            object value = this.spinFloatingToolbarFadeDelay.Value;
            object maxValue = this.spinFloatingToolbarFadeDelay.MaxValue;
            int intValue = 0;
            if (value is IConvertible)
            {
                IConvertible convert = (IConvertible)value;
                // A null format provider makes the conversion use the current culture.
                intValue = convert.ToInt32(null);
            }
            int maxValueInt = 0;
            if (maxValue is IConvertible)
            {
                IConvertible convert = (IConvertible)maxValue;
                maxValueInt = convert.ToInt32(null);
            }
            #endregion
            if (e.ButtonType == UltraWinEditors.SpinButtonItem.Next)
            {
                // If a step would pass the maximum, the value is set to the maximum itself rather
                // than being refused.
                if (intValue + 100 > maxValueInt)
                    this.spinFloatingToolbarFadeDelay.Value = maxValueInt;
                else
                {
                    // Once the new value would exceed 9999999, the input mask is switched to the
                    // nine-place mask before the value is assigned, so the mask is in place when
                    // the larger number arrives.
                    if (intValue + 100 > 9999999)
                        this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";
                    this.spinFloatingToolbarFadeDelay.Value = intValue + 100;
                }
            }
            else if (e.ButtonType == UltraWinEditors.SpinButtonItem.Previous)
            {
                // Values below one step snap to 0, so the spinner never goes negative.
                if (intValue < 100)
                    this.spinFloatingToolbarFadeDelay.Value = 0;
                else
                {
                    this.spinFloatingToolbarFadeDelay.Value = intValue - 100;
                } 
            }
        }



        /// <summary>
        /// Builds the dialog's final layout before it is shown. The mode-specific tab is removed
        /// first, then the first remaining tab is selected, saved settings are applied, and the
        /// minimum size is adjusted, all inside one SuspendLayout/ResumeLayout pair.
        /// </summary>
        private void CustomizeDialog_Load(object sender, System.EventArgs e)
		{
			this.SuspendLayout();
			// ResetListboxSelectionModes(false) here pairs with the store-then-reset sequence in
			// the Closed handler.
			this.ResetListboxSelectionModes( false);
            this.CreatePopupMenuDesignerTab();
            InitDialogFields();

			// At design time the Commands tab goes away and the toolbar property grid is shown. At
			// run time the Tools tab goes away instead.
			if( this.designMode )
			{
				this.tabMain.Tabs.Remove( this.tabMain.Tabs["Commands"] );

                this.spToolbars.Visible = true;
				this.pgToolbars.Visible = true;

				// Widens the form by 30 percent to make room for the property grid; for example, a
				// width of 600 becomes 780.
				this.Width = (int)( 1.3 * this.Width);
			
				lstTools.Resize += new EventHandler(this.OnToolListResized);
				this.cmdImport.Visible = false;
                // Load/Save stays disabled when the toolbars manager is inherited.
                if (this.toolbarsManager.IsInherited)
                    this.cmdLoadSave.Enabled = false;
                else
                    this.cmdLoadSave.Enabled = true;

                this.cmdKeyboard.Visible = false;
                this.cmdResetToolbar.Visible = false;
                this.mnuResetToolbar.Visible = false;
			}
			else
			{
                // At run time the grid and its splitter are hidden, so the toolbar list is docked
                // to fill the space they leave.
                this.tabMain.Tabs.Remove(this.tabMain.Tabs["Tools"]);

				this.spToolbars.Visible = false;
				this.pgToolbars.Visible = false;

                // manage toolbars list
                this.lstToolbars.Dock = DockStyle.Fill;

                this.cmdResetUsageData.Enabled = true;
                this.cmdImport.Visible = false;
                this.cmdLoadSave.Visible = false;

                // The colors ui uses Command List for column chooser. For that reason we are reusing
                // the Command List editor. We will therefore not show the description button
                // on this editor because we have another button for this - "Modify Selection".
                //
                if ( null != this.toolbarsManager.MSColors )
                {
                    this.lblSelectedCommand.Visible = false;
                    this.cmdCommandDescription.Visible        = false;
                    this.cmdModifySelection.Location          = lblSelectedCommand.Location;
                    this.cmdRearrangeCommands.Location        = new System.Drawing.Point( cmdModifySelection.Location.X + cmdModifySelection.Width + 12, cmdModifySelection.Location.Y );
                    this.cmdRearrangeCommands.Visible         = true;
                }
			}

			// Index 0 is whichever tab survived the removal above.
			this.tabMain.SelectedTab = this.tabMain.Tabs[0];

			ApplySettingsFromRegistry();

			// Raises MinimumSize to the positions of the two sizing labels, so the listboxes stay
			// inside the form; for example, a label Left of 520 against a minimum width of 480
			// makes the minimum 520.
			if( !this.IsFullTrust )
			{
				// Enforce the right and bottom boundaries of each listbox that are originally
				// coincided with the form boundaries.
				if ( this.lblForSizingMinWidthWhenUsingLargeFonts.Left > this.MinimumSize.Width )
					this.MinimumSize = new Size( this.lblForSizingMinWidthWhenUsingLargeFonts.Left, this.MinimumSize.Height );

				if ( this.lblForSizingMinHeightWhenUsingLargeFonts.Top > this.MinimumSize.Height )
					this.MinimumSize = new Size( this.MinimumSize.Width, this.lblForSizingMinHeightWhenUsingLargeFonts.Top );
			}

			this.ResumeLayout();

			// Since we've added a checkbox, move the combo
			//
			this.label7.AutoSize = true;
			// Places the animation combo 4 pixels to the right of the autosized label, so its
			// position follows the label's real width.
			this.coMenuAnimations.Location = new Point(this.label7.Right + 4, this.coMenuAnimations.Top);

            if (!this.designMode)
            {
                cmdKeyboard.Refresh();
            }
            cmdClose.Refresh();
        }

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Don't allow close if currently dragging a tool or toolbar.
			//
			if( this.toolbarsManager.ToolBeingDragged == null && this.toolbarsManager.ToolBeingResized == null )
				this.Close();
		}

		/// <summary>
		/// Opens the new-toolbar dialog and rebuilds the toolbar list around the new toolbar only
		/// when that dialog ends with OK. The child dialog is disposed either way.
		/// </summary>
		private void cmdNewToolbar_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogNewToolbar cd = new CustomizeDialogNewToolbar( this.toolbarsManager );
			this.ShowDialog( cd );
			if ( cd.DialogResult == DialogResult.OK )
				this.InitToolbarList( cd.NewToolbar );

			cd.Dispose();
		}

		/// <summary>
		/// Turns a toolbar's check state into its visibility. The loadingToolbarList guard stops
		/// this from running while the list itself is being filled.
		/// </summary>
		private void lstToolbars_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if( !loadingToolbarList )
			{
				ToolbarListWrapper tlw = this.lstToolbars.Items[e.Index] as ToolbarListWrapper;
				
				if( tlw != null )
				{
					// Don't allow toolbars to be hidden if they are not all hidable.
					//
					if ( e.NewValue ==  CheckState.Unchecked &&
						 tlw.Toolbar.VisibleResolved &&
						 !tlw.Toolbar.SettingsResolved.AllowHidingResolved )
					{
						// Writing the old value back into e.NewValue cancels the uncheck, so a
						// visible toolbar that may not be hidden stays checked.
						e.NewValue = CheckState.Checked;
						return;
					}

					// To allow a state to be applied before a toolbar is visible
					//
					this.ignoreToolbarVisiblePropChange = true;

					// If the toolbar may not be modified, or if setting its visibility throws, the
					// check box reverts to its current state. Because the bare catch takes every
					// exception, the flag below is always cleared.
					try
					{
						tlw.Toolbar.VerifyCanBeModified();
						tlw.Toolbar.InternalSetVisible( e.NewValue == CheckState.Checked, false );
					}
					catch
					{
						e.NewValue = e.CurrentValue;
					}

					// To allow a state to be applied before a toolbar is visible
					//
					this.ignoreToolbarVisiblePropChange = false;
				}
			}
		}

		/// <summary>
		/// Opens the new-tool dialog. The category is taken from the category combo only when the
		/// selected entry is a real category, and any other entry type leaves it empty.
		/// </summary>
		private void cmdNewTool_Click(object sender, System.EventArgs e)
		{
			// Pass in the current category as the last argument to CustomizeDialogNewTool constructor.
			//
			string category = string.Empty;
			if ( this.coCategories.SelectedIndex > -1 )
			{
				CategoryWrapper cw = this.coCategories.Items[ this.coCategories.SelectedIndex ].DataValue as CategoryWrapper;
				if ( cw != null && cw.Type == CategoryWrapper.CategoryType.Category )
					category = cw.Text;
			}

			CustomizeDialogNewTool cd = new CustomizeDialogNewTool( this.toolbarsManager
				, this.ToolCustomizer, category );
			this.ShowDialog( cd );
			cd.Dispose();		
		}

		/// <summary>
		/// Deselects first and then selects again, so the customizer always works with the tool
		/// that is now selected. Delete, as a button and as a menu item, is enabled only for a
		/// selected tool that does not resolve as inherited.
		/// </summary>
		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.OnToolDeselected();

			if( this.SelectedTool != null )
			{
				this.OnToolSelected();

				if( this.SelectedTool.InheritedResolved )
				{
					this.cmdDeleteTool.Enabled = false;
					this.mnuDeleteTool.Enabled = false;
				}
				else
				{
					this.cmdDeleteTool.Enabled = true;
					this.mnuDeleteTool.Enabled = true;
				}
			}
			else
			{
				this.cmdDeleteTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
			}
		}

		private void coCategories_SelectionChanged(object sender, System.EventArgs e)
		{
			this.ReloadToolsList( null, true );
		}

		/// <summary>
		/// Deletes the selected toolbar after confirmation. If nothing valid is selected, the
		/// button is disabled instead.
		/// </summary>
		private void cmdDeleteToolbar_Click(object sender, System.EventArgs e)
		{
			if( this.lstToolbars.SelectedIndex < 0 )
			{
				this.cmdDeleteToolbar.Enabled = false;
				return;
			}

			ToolbarListWrapper tlw = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarListWrapper;


			if( tlw == null )
			{
				this.cmdDeleteToolbar.Enabled = false;
				return;
			}

			String message = SR.GetString("CustomizeConfirmToolbarDelete", this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ].ToString() );
            DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( this, message, SR.GetString("CustomizeConfirmToolbarDeleteTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

			if( result == DialogResult.OK )
			{
				// The toolbar is removed from the manager before its list item, so the saved index
				// still refers to the item being removed.
				this.toolbarsManager.Toolbars.Remove( tlw.Toolbar );
				// Save the index of the toolbar
				int index = this.lstToolbars.SelectedIndex;

				// Remove the toolbar from the toolbar list.
				this.lstToolbars.Items.RemoveAt( this.lstToolbars.SelectedIndex );

				// When an item is removed from a list, it doesn't raise the selection
				// changed event so we need to do selection ourselves.
				//
				if ( index + 1 <= this.lstToolbars.Items.Count )
				{
					// Set the index
					this.lstToolbars.SelectedIndex = index;
				}
				else
				{
					// Picks the next selection by hand. With 5 items, deleting index 2 leaves 4
					// items, and index 2 (the item that moved up) is selected. Deleting index 4
					// selects index 3. An empty list keeps no selection.
					if ( this.lstToolbars.Items.Count > 0 )
						// Set the index
						this.lstToolbars.SelectedIndex = this.lstToolbars.Items.Count - 1;
				}
			}
		}

		/// <summary>
		/// Sets the enabled state of the delete, rename and reset buttons and their menu items from
		/// the selected toolbar. In design mode it also moves the property-change subscription and
		/// the property grid to that toolbar.
		/// </summary>
		private void lstToolbars_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Hide the warning label. 
            // 
            this.lblInheritedToolbarWarning.Visible = false;

			if ( this.lstToolbars.SelectedIndex < 0 )
			{
				// With no selection, every toolbar action is disabled and the method returns
				// before the design-time subscription is touched.
				this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = 
				this.cmdResetToolbar.Enabled = false;

				this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;
				return;
			}
			
			ToolbarListWrapper tlw = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarListWrapper;

			if( tlw == null )
			{
				this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled = 
				this.cmdResetToolbar.Enabled = false;

				this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;
				return;
			}

			// At design time, inherited toolbars block delete and rename and show the warning. At
			// run time, stock toolbars block them and reset is always allowed.
			if ( this.designMode )
			{
				// Toolbars marked as Inherited cannot be deleted or renamed.
				//
				if ( tlw.Toolbar.Inherited )
				{
					this.cmdDeleteToolbar.Enabled = false;
					this.cmdRenameToolbar.Enabled = false;

                    // Show the warning label.
                    // 
                    this.lblInheritedToolbarWarning.Visible = true;
				}
				else
				{
					this.cmdDeleteToolbar.Enabled = true;
					this.cmdRenameToolbar.Enabled = true;
				}
			}
			else
			{
				// Toolbars marked as StockToolbar cannot be deleted or renamed.
				//
				this.cmdDeleteToolbar.Enabled = !tlw.Toolbar.IsStockToolbar;
				this.cmdRenameToolbar.Enabled = !tlw.Toolbar.IsStockToolbar;
				this.cmdResetToolbar.Enabled = true;
			}

			
			if( this.designMode )
			{
				// Now stop receiving notificaton of sub object property changes on
				// the previously selected toolbar and listen only on the toolbar
				// that got selected.
				//
				if ( null != this.selectedToolbar )
					this.selectedToolbar.EndSubObjectPropertyChangeNotification( );

                // selectedToolbar holds the only active sub-object subscription. The old one is
                // ended before the field is replaced, and the new one begins after the grid is
                // pointed at the toolbar.
                this.selectedToolbar = tlw.Toolbar;

                // Use the cached toolbar for the property grid since it is used throughout
                // the customize dialog and for the floating toolbars at design-time.
                //
				this.pgToolbars.SelectedObject = tlw.Toolbar.ToolbarForPropertyGrid;

				// Only the change ids in relevantToolbarSubObjectPropChangedIds are routed to
				// OnToolbarSubObjectPropChanged.
				this.selectedToolbar.BeginSubObjectPropertyChangeNotification( this.relevantToolbarSubObjectPropChangedIds, new Action<Enum, object>( this.OnToolbarSubObjectPropChanged ) );
			}

			// We keep the buttons and the menu items synchronized so
			// they enabled state is all handled in this method.
			//
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
			this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
		}


		/// <summary>
		/// Renames the selected toolbar through the rename dialog and, on OK, rebuilds the list
		/// while keeping the same toolbar selected.
		/// </summary>
		private void cmdRenameToolbar_Click(object sender, System.EventArgs e)
		{
			if( this.lstToolbars.SelectedIndex < 0 )
			{
				this.cmdRenameToolbar.Enabled = false;
				return;
			}

			ToolbarListWrapper tlw = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarListWrapper;

			if( tlw == null )
			{
				this.cmdRenameToolbar.Enabled = false;
				return;
			}

			CustomizeDialogRenameToolbar rd = new CustomizeDialogRenameToolbar( this.toolbarsManager, tlw.Toolbar );
			this.ShowDialog( rd );
			if ( rd.DialogResult == DialogResult.OK )
				this.InitToolbarList( tlw.Toolbar );
			rd.Dispose( );
		}

		private void cmdDeleteTool_Click(object sender, System.EventArgs e)
		{
			DeleteTool();
		}


		/// <summary>
		/// Resets the selected toolbar's state only after the user confirms with OK.
		/// </summary>
		private void cmdResetToolbar_Click(object sender, System.EventArgs e)
		{
			if( this.lstToolbars.SelectedIndex < 0 )
			{
				this.cmdResetToolbar.Enabled = false;
				return;
			}
			
			ToolbarListWrapper tlw = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarListWrapper;

			if( tlw == null )
			{
				this.cmdResetToolbar.Enabled = false;
				return;
			}

			string message = SR.GetString("CustomizeConfirmToolbarReset", this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ].ToString() );
            DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( this, message, SR.GetString("CustomizeConfirmToolbarResetTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

			if( result == DialogResult.OK )
				tlw.Toolbar.ResetState();
		}


		private void cmdKeyboard_Click(object sender, System.EventArgs e)
		{
            // The keyboard dialog receives the design-mode flag and the excluded shortcuts along
            // with the manager.
            CustomizeDialogKeyboard cd = new CustomizeDialogKeyboard(this.toolbarsManager, this.designMode, ExcludedShortcuts);

			this.ShowDialog( cd );

			cd.Dispose( );
		}


		// Shows the description of the selected tool.
        private void cmdCommandDescription_Click(object sender, EventArgs e)
        {
            // A tool selected in the command list takes priority over the tool being customized.
            // If neither is present, no dialog is created.
            DescriptionToolTipDialog descriptionDialog = null;

            // Handle a tool that is selected from
            // the listbox but not currently being
            // customized.
            //
            if (this.lstCommands.SelectedIndex > -1)
            {
                ToolWrapper toolWrapper = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;

                if (null != toolWrapper)
                {
                    // Centers the tooltip horizontally on the cursor, 10 pixels below it; for
                    // example, a width of 200 and a mouse at (500, 300) give (400, 310).
                    descriptionDialog = new DescriptionToolTipDialog(toolWrapper.Tool.CaptionResolved, toolWrapper.Tool.CustomizerDescriptionResolved);

                    // Set its location to be right below the current mouse position.
                    descriptionDialog.Location = new Point(Control.MousePosition.X - descriptionDialog.Size.Width / 2, Control.MousePosition.Y + 10);
                }
                else
                    return;
            }
            else if (this.selectedCustomizeTool != null)
            {
                descriptionDialog = new DescriptionToolTipDialog(this.selectedCustomizeTool.CaptionResolved, this.selectedCustomizeTool.CustomizerDescriptionResolved);

                // Set its location to be right below the current mouse position.
                descriptionDialog.Location = this.selectedCustomizeToolPoint;
            }
            else
                return;

            // Show is non-modal, so the dialog returns at once and the description stays up
            // independently.
            descriptionDialog.Show();
        }

        private void cmdModifySelection_Click( object sender, System.EventArgs e )
        {
            // The menu opens at the button's lower-left corner in screen coordinates. The button's
            // screen rectangle is passed as the area the menu must not cover.
            System.Drawing.Point location = this.cmdModifySelection.PointToScreen( new Point( 0, this.cmdModifySelection.Height ) );
            System.Drawing.Rectangle rect = this.cmdModifySelection.RectangleToScreen( this.cmdModifySelection.ClientRectangle );
            this.DisplayToolContextMenu( this.selectedCustomizeTool, location, rect, DropDownPosition.BelowExclusionRect );
        }

		// Resets the usage data of the tools.
		//
		private void cmdResetUsageData_Click(object sender, System.EventArgs e)
		{
			// Resetting usage data happens only at run time, and only after a Yes.
			if( !this.designMode )
			{
                DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show( this, SR.GetString("CustomizeConfirmResetUsageData"), SR.GetString("CustomizeConfirmResetUsageDataTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question );

				// If the user chooses Yes...
				if ( result == DialogResult.Yes )
				{
					// Fire this event so any host program can take some type of optional action before
					// we reset usage data.
					CancelEventArgs e2 = new CancelEventArgs( );
					// A handler can set Cancel on BeforeComponentReset to stop the reset. In that
					// case AfterComponentReset is not raised either.
					this.toolbarsManager.FireEvent( ToolbarEventIds.BeforeComponentReset, e2 );

					if ( e2.Cancel )
						return;

					// Iterate through all the tools and change the SharedProps.ClickCount to 0 
					foreach ( IToolBaseDesignerInfo tool in this.toolbarsManager.Tools ) 
					{
						// The click count is reset on every instance of each tool, reached through
						// its shared properties.
						foreach ( IToolBaseDesignerInfo tool2 in tool.SharedProps.ToolInstances )
							tool2.ResetClickCount( );
					}

					this.toolbarsManager.FireEvent( ToolbarEventIds.AfterComponentReset, EventArgs.Empty );
				}
			}


		}


		private void chAlwaysShowFullMenus_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts only when the checkbox differs from the resolved setting, so a change that
			// matches the current setting writes nothing and leaves the short-delay option as it
			// is.
			if ( this.toolbarsManager.AlwaysShowMenusExpandedResolved != chAlwaysShowFullMenus.Checked )
			{
				this.toolbarsManager.AlwaysShowMenusExpanded = this.chAlwaysShowFullMenus.Checked ? DefaultableBoolean.True : DefaultableBoolean.False;

				if ( this.chAlwaysShowFullMenus.Checked )
				{
					// When full menus are always shown, the short-delay option is disabled.
					this.chShowFullMenusAfterShortDelay.Enabled = false;
					return;
				}

				this.chShowFullMenusAfterShortDelay.Enabled = true;
			}
		}
		private void chShowFullMenusAfterShortDelay_CheckedChanged(object sender, System.EventArgs e)
		{			
			// A checked box sets the delay to 500 and an unchecked box sets it to 0.
			this.toolbarsManager.ShowFullMenusDelay = this.chShowFullMenusAfterShortDelay.Checked ? 500 : 0;
		}
		private void chLargeIconsOnMenus_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.UseLargeImagesOnMenu = this.chLargeIconsOnMenus.Checked;
		}

		private void chLargeIconsOnToolbars_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.UseLargeImagesOnToolbar = this.chLargeIconsOnToolbars.Checked;
		}

		private void chShowToolTips_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowToolTips = this.chShowToolTips.Checked;
			// The shortcut-keys option can be changed only while tooltips are on.
			this.chShowShortcutKeys.Enabled = this.chShowToolTips.Checked;
		}

		private void chShowShortcutKeys_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowShortcutsInToolTips = this.chShowShortcutKeys.Checked;
		}

		private void chFontNamesInFont_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowFontNamesInFont = this.chFontNamesInFont.Checked;
		}

		private void coMenuAnimations_SelectionChanged(object sender, System.EventArgs e)
		{
			// The combo's index is cast straight to MenuAnimationStyle, so the item order must
			// match the enum's values.
			if ( this.coMenuAnimations.SelectedIndex > -1 )
				this.toolbarsManager.MenuAnimationStyle = (MenuAnimationStyle)this.coMenuAnimations.SelectedIndex;
		}

		/// <summary>
		/// Refills the command list from the chosen category. The list is cleared before the
		/// wrapper is checked, so a non-category item leaves it empty.
		/// </summary>
		private void lstCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.lstCategories.SelectedIndex < 0 )
			{
				return;
			}

			try
			{
				this.lstCommands.BeginUpdate( );
				this.lstCommands.Items.Clear( );

				CategoryWrapper categoryWrapper = this.lstCategories.Items[ this.lstCategories.SelectedIndex ] as CategoryWrapper;

				if ( categoryWrapper == null )
					return;

				DesignerUtilities.LoadToolsList( this.toolbarsManager, this.lstCommands, categoryWrapper, this.designMode );
			}
			finally
			{
				// EndUpdate runs in the finally block even after the early return, and any
				// exception it throws is swallowed.
				try
				{
					this.lstCommands.EndUpdate( );
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Starts a tool drag from the selected command and records which list started it, so
		/// MouseUp can refresh that list.
		/// </summary>
		private void lstCommands_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // For Win2K and WinXP, that handle correctly, I should move the code to the MouseMove event.
            // However, for WinME, if MouseMove is used then you only get one mouse move event
            //
            if (e.Button == System.Windows.Forms.MouseButtons.Left && this.lstCommands.SelectedIndex > -1 && this.lstCommands.SelectedIndex < this.lstCommands.Items.Count)
            {
                ToolWrapper toolWrapper = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;

                if (null != toolWrapper)
                {
                    this.toolbarsManager.OnDragToolBegin(toolWrapper.Tool);
                    this.listBoxThatStartedToolDrag = this.lstCommands;
                }
            }
        }

		/// <summary>
		/// A left button starts a drag of the selected tool. A right button selects the item under
		/// the pointer, because IndexFromPoint returns -1 off the items.
		/// </summary>
		private void lstTools_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left && this.SelectedTool != null )
			{
				this.toolbarsManager.OnDragToolBegin( this.SelectedTool );
				this.listBoxThatStartedToolDrag = this.lstTools;
			}

			if ( e.Button == MouseButtons.Right )
			{
				int index = this.lstTools.IndexFromPoint(e.X, e.Y);

                if (index > -1 && index < this.lstTools.Items.Count)
                    this.lstTools.SelectedIndex = index;
            }
        }

		/// <summary>
		/// A right click moves the selection to the toolbar under the pointer, so later toolbar
		/// actions apply to it.
		/// </summary>
		private void lstToolbars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Right )
			{
				// the mouse cursor is over a toolbar in the list, so select it
				int index = this.lstToolbars.IndexFromPoint(e.X, e.Y);
				
				if (index > -1 && index < this.lstToolbars.Items.Count)
					this.lstToolbars.SelectedIndex = index;
			}
		}

		private void lstCommands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Description stays available while either a command is selected or a tool is being
			// customized.
			this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1 || this.selectedCustomizeTool != null;

            this.cmdModifySelection.Enabled = null != this.selectedCustomizeTool;

			// At run time, selecting a command ends the customization of any tool, clearing its
			// stored point and the manager's ToolBeingCustomized.
			if( !this.designMode && this.lstCommands.SelectedIndex > -1 )
			{
				this.selectedCustomizeTool = null;

				this.selectedCustomizeToolPoint = Point.Empty;
				this.toolbarsManager.ToolBeingCustomized = null;
			}
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// Handles the customize dialog mouse down event.
		/// </summary>
		private void CustomizeDialog_MouseDown(object sender, MouseEventArgs e)
		{
			// The manager's capture flag decides whether mouse messages are forwarded during a
			// tool drag from a list.
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				// The form has mouse capture. Since it did not get to the
				// OnMouseDown it must mean that we're tracking within one
				// of the list boxes.
				//
				this.toolbarsManager.OnCustomizeDialogMouseDown( e );
			}
		}

		/// <summary>
		/// Handles the customize dialog mouse move event.
		/// </summary>
		private void CustomizeDialog_MouseMove(object sender, MouseEventArgs e)
		{
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				// The form has mouse capture, so we're tracking within one
				// of the list boxes.
                this.toolbarsManager.OnCustomizeDialogMouseMove(e);
			}
		}

		/// <summary>
		/// Handles the customize dialog mouse up event.
		/// </summary>
		private void CustomizeDialog_MouseUp(object sender, MouseEventArgs e)
		{
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				// Let the UltraToolbar Manager handle the mouse up message.
				this.toolbarsManager.OnCustomizeDialogMouseUp( e );
			}

			// After the drag ends, the selection handler of the list that started it is run again
			// to refresh the buttons. The field is then cleared, so this happens once per drag.
			if ( null != this.listBoxThatStartedToolDrag )
			{
				if ( this.listBoxThatStartedToolDrag == this.lstCommands )
					this.lstCommands_SelectedIndexChanged( this.lstCommands, EventArgs.Empty );
				else if ( this.listBoxThatStartedToolDrag == this.lstTools )
					this.lstTools_SelectedIndexChanged( this.lstTools, EventArgs.Empty );

				this.listBoxThatStartedToolDrag = null;
			}
		}

		private void CustomizeDialog_Closed(object sender, System.EventArgs e)
		{
			// Selection modes are stored before they are reset, so the stored values are the ones
			// in effect while the dialog was open.
			this.SaveSettingsToRegistry();
			this.StoreListboxSelectionModes();
			this.ResetListboxSelectionModes(true);
		}

		private void txtCaption_Enter(object sender, System.EventArgs e)
		{
			// Clearing AcceptButton keeps Enter from triggering the close button while the caption
			// is being edited. Leave restores it and commits the caption.
			this.AcceptButton = null;
			this.activeEditType = ActiveEditType.Caption;
		}

		private void txtCaption_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;
			this.UpdateSelectedToolCaption();
		}

		private void txtKey_Enter(object sender, System.EventArgs e)
		{
			// Same pattern as the caption box: Enter is freed while editing, and leaving commits
			// the key.
			this.AcceptButton = null;
			this.activeEditType = ActiveEditType.Key;
		}

		private void txtKey_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;
			this.UpdateSelectedToolKey();
		}

		private void coShortcut_Enter(object sender, System.EventArgs e)
		{
			// Unlike the other editors, AcceptButton is left unchanged here. Only the active edit
			// type is recorded.
			this.activeEditType = ActiveEditType.Shortcut;
		}

		private void coShortcut_Leave(object sender, System.EventArgs e)
		{
			this.UpdateSelectedToolShortcut(true);
		}

		private void coCategory_Enter(object sender, System.EventArgs e)
		{
			// AcceptButton is cleared while the category combo has focus, then restored on leave,
			// when the category is committed.
			this.AcceptButton = null;
			this.activeEditType = ActiveEditType.Category;
		}

		private void coCategory_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;
			this.UpdateSelectedToolCategory(true);
		}

		private void coCategory_SelectionChanged(object sender, System.EventArgs e)
		{
			// ignoreCategoryComboIndexChanged lets code change the combo without updating the
			// tool.
			if ( this.ignoreCategoryComboIndexChanged )
				return;

			// The previous flag value is saved and restored instead of simply being set to false,
			// so nested calls leave the outer state as it was.
			bool inCategorySelectionChanged = this.isInCategorySelectionChanged;
			this.isInCategorySelectionChanged = true;
			try
			{
				this.UpdateSelectedToolCategory( false );
			}
			finally
			{
				this.isInCategorySelectionChanged = inCategorySelectionChanged;
			}
		}

		private void coCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter commits the category immediately, without waiting for focus to leave.
			if ( e.KeyChar == '\r')
			{
				// Update the desired field.
				//
				this.UpdateSelectedToolCategory( false );
			}
		}

		private void coShortcut_SelectionChanged(object sender, System.EventArgs e)
		{
			this.UpdateSelectedToolShortcut(false);
		}

		private void tabProps_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Re-runs the tool selection handler to refresh the tool panel for the new tab, then
			// scrolls the basic-properties panel back to the top.
			if ( this.SelectedTool != null )
				this.lstTools_SelectedIndexChanged(this.lstTools, EventArgs.Empty);

			this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );
		}

		private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Set the AutoScrollPosition of the panel to 0,0 to reset the scrolling.
			//
			this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );

            // The first tab is the toolbar list, so its buttons are refreshed. Any other tab hides
            // the inherited-toolbar warning.
            if (e.Tab.Index == 0)
            {
                this.lstToolbars_SelectedIndexChanged(this.lstToolbars, EventArgs.Empty);
            }
            else
            {
                // Hide the warning label. 
                // 
                this.lblInheritedToolbarWarning.Visible = false;
            }

			// Lists on the popup menu designer tab are refreshed each time that tab is selected.
			if ( e.Tab.Key == "PopupMenuDesigner" )
				this.popupMenuDesigner.RefreshLists( );
		}

		private void imageSelectionControl1_OnImageSelected(object sender, EventArgs e)
		{
			// The picked image is applied to the selected tool's small appearance through its
			// shared properties.
			if ( null != this.SelectedTool )
				this.SelectedTool.SharedProps.AppearancesSmall.SetAppearanceImage( this.imageSelectionControl1.SelectedImage );
		}
	}
}
