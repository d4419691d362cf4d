/*
 * Fills the customize dialog's tabs, labels, buttons, menu items and tooltips with localized
 * strings from SR.GetString, then gives many of those controls accessible names copied from the
 * captions just set, plus localized accessible descriptions. Dispose releases design-time state
 * when called with disposing true. It deselects the current tool, clears the toolbar property
 * grid, ends change notification on the selected toolbar, disposes the tool customizer and, in
 * design mode, detaches the tool list resize handler. OnLoad passes the app-styling flag, style
 * set and style library to the inbox styler before the base load runs. It then syncs the child
 * controls' styling and shrinks two group boxes to the height of their headers.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    using Infragistics.Win;
    using Infragistics.Win.Misc;

    using Infragistics.Win.AppStyling;

	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
        /// <summary>
        /// Assigns every user-visible string in one pass, each looked up by resource key through
        /// SR.GetString. Tab captions are reached through the Tabs indexer with literal keys such
        /// as "Toolbars", "Basic Props" and "All Props", so those literals must match the keys the
        /// tabs were created with. Assignments in the first block can be reordered freely. The
        /// accessibility block further down must stay after them, because it reads the Text values
        /// set here.
        /// </summary>
        void InitializeDialogStrings()
        {
            // The main tab control has four tabs, keyed "Toolbars", "Commands", "Tools" and
            // "Options". Each caption is set here in the same order the matching controls appear.
            this.tabMain.Tabs["Toolbars"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Toolbars");
            this.label1.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ToolbarsList");
            this.cmdNewToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_New");
            this.cmdResetToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ResetAmp");
            this.cmdRenameToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_RenameAmp");
            this.cmdImport.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Import");
            this.cmdDeleteToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Delete");
            // One resource key, "CustomizeDialog_Delete", supplies the caption for three controls:
            // the toolbar delete button, the toolbar delete menu item and the tool delete button.
            this.mnuDeleteToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Delete");
            this.cmdDeleteTool.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Delete");
            this.cmdLoadSave.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_LoadSave");
            // The load/save button gets a tooltip through toolTip1 in addition to its caption. The
            // tooltip is a separate resource string, so it can be longer than the button text.
            this.toolTip1.SetToolTip(this.cmdLoadSave, Infragistics.Shared.SR.GetString("CustomizeDialog_LoadSave_ToolTip"));
            this.mnuNewToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_NewToolbar");
            this.mnuRenameToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Rename");
            this.mnuResetToolbar.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ResetMidAmp");
            this.tabMain.Tabs["Commands"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Commands");
            this.mnuSortCommands.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_SortCommands");
            this.lblSelectedCommand.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_SelectedCommand");
            this.cmdModifySelection.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ModifySelection");
            this.cmdCommandDescription.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Description");
            this.cmdRearrangeCommands.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_RearrangeCommands");
            this.label3.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CommandsEndAmp");
            this.label2.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CategoriesMidAmp");
            this.tabMain.Tabs["Tools"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Tools");
            // The nested property tabs use keys containing spaces, "Basic Props" here and "All
            // Props" below. These must match exactly as written.
            this.tabProps.Tabs["Basic Props"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_BasicProps");
            this.opSmallImages.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_SmallImage");
            this.opLargeImages.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_LargeImage");
            this.chEnabled.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Enabled");
            this.label10.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Caption");
            this.lblImage.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Image");
            this.lblCaption.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CaptionCategoryKey");
            this.lblUniqueToolProps.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_QuestionProperties");
            this.label13.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Key");
            this.label11.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Category");
            this.lblEnabledVisible.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_EnabledVisible");
            this.label14.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Shortcut");
            this.chVisible.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Visible");
            this.tabProps.Tabs["All Props"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_AllProps");
            this.pgTools.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_PgTools");
            this.mnuNewTool.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_NewTool");
            this.mnuCopyTool.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CreateCopyOfTool");
            this.mnuDeleteTool.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_DeleteTool");
            this.mnuSortTools.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_SortToolsAlphabetically");
            this.label8.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ToolsByCategory");
            this.cmdNewTool.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_NewBeginAmp");
            this.tabMain.Tabs["Options"].Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Options");
            this.lblFloatingToolbarFadeDelay.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_FloatingToolbarFadeDelay");
            this.label7.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_MenuAnimations");
            this.chLargeIconsOnMenus.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_LargeIconsOnMenus");
            this.grpOther.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Other");
            this.grpPersonalized.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_PersonalizedMenusAndToolbars");
            this.cmdResetUsageData.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ResetMyUsageData");
            this.chAlwaysShowFullMenus.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_AlwaysShowFullMenus");
            this.chShowFullMenusAfterShortDelay.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay");
            this.chFontNamesInFont.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ListFontNamesInTheirFont");
            this.chShowToolTips.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowScreenTipsOnToolbars");
            this.chShowShortcutKeys.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips");
            this.chLargeIconsOnToolbars.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_LargeIconsOnToolbars");
            this.lblMilliseconds.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_Milliseconds");
            this.cmdClose.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CloseNoAmp");
            this.cmdKeyboard.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_KeyboardBeginAmp");
            this.mnuImportMenus.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ImportMenusFromForm");
            this.mnuImportToolbars.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_ImportToolbarsFromForm");

            // Sets the form's own title bar caption. The end of this method copies it into the
            // form's AccessibleName, so it has to be assigned before that point.
            this.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CustomizeMain");
            this.lblInheritedToolWarning.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CantModifyInheritedToolProperties");
            this.lblInheritedToolbarWarning.Text = Infragistics.Shared.SR.GetString("CustomizeDialog_CantModifyInheritedToolbarProperties");

            // The delete and new tool buttons get tooltips from resource keys with the
            // "CustomizeDlgTooltip" prefix, not the "CustomizeDialog_" prefix used elsewhere in
            // this method.
            toolTip1.SetToolTip(this.cmdDeleteTool, Infragistics.Shared.SR.GetString("CustomizeDlgTooltipDeleteTool"));
            toolTip1.SetToolTip(this.cmdNewTool, Infragistics.Shared.SR.GetString("CustomizeDlgTooltipCreateNewTool"));

            #region additional stuff

            // From here on, accessible names are copied from the Text values assigned above rather
            // than looked up again. A later change to a caption does not update the accessible
            // name unless this code runs again.
            this.tabMain.Tabs["Toolbars"].AccessibilityObject.Name = this.tabMain.Tabs["Toolbars"].Text;

            this.cmdNewToolbar.AccessibleName = this.cmdNewToolbar.Text;
            // The toolbar buttons pair a name taken from the caption with a separate localized
            // description. For example, cmdNewToolbar gets the "CustomizeDialog_New" caption as
            // its name and a longer "_AccessibleDescription" string as its description.
            this.cmdNewToolbar.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_New_Toolbar_AccessibleDescription");

            this.cmdResetToolbar.AccessibleName = this.cmdResetToolbar.Text;
            this.cmdResetToolbar.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_Reset_Toolbar_AccessibleDescription");

            this.cmdRenameToolbar.AccessibleName = this.cmdRenameToolbar.Text;
            this.cmdRenameToolbar.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_Rename_Toolbar_AccessibleDescription");

            this.cmdDeleteToolbar.AccessibleName = this.cmdDeleteToolbar.Text;
            this.cmdDeleteToolbar.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_Delete_Toolbar_AccessibleDescription");

            this.cmdDeleteTool.AccessibleName = this.cmdDeleteTool.Text;
            this.cmdDeleteTool.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_Delete_Tool_AccessibleDescription");

            this.tabMain.Tabs["Commands"].AccessibilityObject.Name = this.tabMain.Tabs["Commands"].Text;

            this.cmdModifySelection.AccessibleName = this.cmdModifySelection.Text;
            this.cmdModifySelection.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ModifySelection_AccessibleDescription");

            this.cmdRearrangeCommands.AccessibleName = this.cmdRearrangeCommands.Text;
            this.cmdRearrangeCommands.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_RearrangeCommands_AccessibleDescription");

            this.tabMain.Tabs["Options"].AccessibilityObject.Name = this.tabMain.Tabs["Options"].Text;

            // The fade-delay spinner takes its accessible name from the text of
            // lblFloatingToolbarFadeDelay, not from its own Text. Screen readers then announce the
            // same words the user sees in the label beside it.
            this.spinFloatingToolbarFadeDelay.AccessibleName = this.lblFloatingToolbarFadeDelay.Text;
            this.spinFloatingToolbarFadeDelay.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_FloatingToolbarFadeDelay_AccessibleDescription");

            this.chLargeIconsOnMenus.AccessibleName = this.chLargeIconsOnMenus.Text;
            this.chLargeIconsOnMenus.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_LargeIconsOnMenus_AccessibleDescription");

            this.cmdResetUsageData.AccessibleName = this.cmdResetUsageData.Text;
            this.cmdResetUsageData.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ResetMyUsageData_AccessibleDescription");

            this.chAlwaysShowFullMenus.AccessibleName = this.chAlwaysShowFullMenus.Text;
            this.chAlwaysShowFullMenus.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_AlwaysShowFullMenus_AccessibleDescription");

            this.chShowFullMenusAfterShortDelay.AccessibleName = this.chShowFullMenusAfterShortDelay.Text;
            this.chShowFullMenusAfterShortDelay.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay_AccessibleDescription");

            this.chFontNamesInFont.AccessibleName = this.chFontNamesInFont.Text;
            this.chFontNamesInFont.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ListFontNamesInTheirFont_AccessibleDescription");

            this.chShowToolTips.AccessibleName = this.chShowToolTips.Text;
            this.chShowToolTips.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowScreenTipsOnToolbars_AccessibleDescription");

            this.chShowShortcutKeys.AccessibleName = this.chShowShortcutKeys.Text;
            this.chShowShortcutKeys.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips_AccessibleDescription");

            this.chLargeIconsOnToolbars.AccessibleName = this.chLargeIconsOnToolbars.Text;
            this.chLargeIconsOnToolbars.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_LargeIconsOnToolbars_AccessibleDescription");

            // Like the spinner, the menu animations combo takes its accessible name from label7's
            // text, the "CustomizeDialog_MenuAnimations" string.
            this.coMenuAnimations.AccessibleName = this.label7.Text;
            this.coMenuAnimations.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_MenuAnimations_AccessibleDescription");

            // The close button gets an accessible name only. No accessible description is assigned
            // to it here.
            this.cmdClose.AccessibleName = this.cmdClose.Text;

            this.cmdKeyboard.AccessibleName = this.cmdKeyboard.Text;
            this.cmdKeyboard.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_KeyboardBeginAmp_AccessibleDescription");

            // added a generic accessible name and description
            this.AccessibleName = this.Text;
            // The form's own accessible description comes from a separate resource key. Its name
            // reuses the title set earlier in this method.
            this.AccessibleDescription = Infragistics.Shared.SR.GetString("CustomizeDialog_CustomizeMain_AccessibleDescription");

            #endregion	//
        }


		protected override void Dispose( bool disposing )
		{
			// With disposing false, none of the managed cleanup below runs, and only base.Dispose
			// is called.
			if( disposing )
			{
				// release design-time related members
				this.OnToolDeselected();

				// Clearing SelectedObject drops the property grid's reference to the object it was
				// showing. It is done only when something is selected.
				if (this.pgToolbars.SelectedObject != null)
				{
					this.pgToolbars.SelectedObject = null;
				}
				
				// Change notification on the selected toolbar is ended before the field is set to
				// null. Once the field is cleared, the toolbar can no longer be reached here to
				// end it.
				if (this.selectedToolbar != null)
				{
					this.selectedToolbar.EndSubObjectPropertyChangeNotification();
					this.selectedToolbar = null;
				}
				// The tool customizer is disposed, and the field is then nulled. A second call to
				// Dispose skips this block instead of disposing the customizer twice.
				if (this.toolCustomizer != null)
				{
					this.toolCustomizer.Dispose();
					this.toolCustomizer = null;
				}
				
				// The resize handler is removed using a new delegate instance. This works because
				// C# delegates with the same target and method compare equal, so the matching
				// subscription is removed.
				if (this.designMode)
					this.lstTools.Resize -= new System.EventHandler(this.OnToolListResized);
			}
			// The base Form disposal runs in both cases, whether disposing is true or false.
			base.Dispose( disposing );
		}

    #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            // The styler is configured before base.OnLoad raises the Load event, so the styling is
            // in place when Load handlers run. A true useAppStyling maps to Always and false maps
            // to Never; no other mode is selected.
            this.inboxControlStyler1.ApplyAppStyling = this.useAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Always : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            this.inboxControlStyler1.DefaultStyleSetName = this.styleSetName;

            this.inboxControlStyler1.DefaultStyleLibraryName = this.styleLibraryName;

            base.OnLoad(e);

			// After the base load, the same styling flag, style set and style library are passed
			// down to the child controls. The true argument is passed as given, with no effect
			// stated in this code.
			StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.StyleSetName, true, this.styleLibraryName);

            // Looks for the GroupBoxHeaderUIElement among grpOther's UI elements and sets the
            // box's height to that header's height, so only the header strip shows. For example, a
            // header rect 18 pixels tall leaves grpOther 18 pixels tall.
            GroupBoxHeaderUIElement header = this.grpOther.UIElement.GetDescendant(typeof(GroupBoxHeaderUIElement)) as GroupBoxHeaderUIElement;

            // If no header element is found, the cast yields null and the group box keeps its
            // designed height.
            if (null != header)
                this.grpOther.Height = header.Rect.Height;

            // The same header lookup and resize is repeated for the personalized menus group box.
            // The header variable is reused from the previous lookup.
            header = this.grpPersonalized.UIElement.GetDescendant(typeof(GroupBoxHeaderUIElement)) as GroupBoxHeaderUIElement;

            if (null != header)
                this.grpPersonalized.Height = header.Rect.Height;

        }
    #endregion	//OnLoad


    }
}
