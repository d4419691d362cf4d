using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Helpers;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Customize Dialog is used for customizing UltraWinToolbars.
	/// </summary>
	public partial class CustomizeDialog
		: Form
		, Infragistics.Win.IOwnedForm
	{
		#region Private Classes

		#region CustomizerDialogCustomizer Class

		internal class CustomizerDialogCustomizer : DesignTimeToolbarCustomizerBase
		{
			internal readonly CustomizeDialog dialog;

			internal CustomizerDialogCustomizer(CustomizeDialog dialog)
				: base(x => new CustomizerDialogUIProvider((CustomizerDialogCustomizer)(object)x))
			{
				this.dialog = dialog;
			}

			// Hides the toolbar list if there are no toolbars to display.
			//
			public override bool ShouldDisplayToolbarList
			{
				get
				{
					// Outside design mode the list is never shown. Inherited toolbars don't count,
					// so a manager with no toolbars, or only inherited ones, hides the list.
					if (this.ManagerBeingDesigned.IsDesignMode == false)
						return false;

					foreach (IUltraToolbarDesignerInfo item in this.ManagerBeingDesigned.Toolbars)
					{
						if (item.Inherited == false)
							return true;
					}

					return false;
				}
			}

			public override bool IsCustomizeDialogHandle(IntPtr handle)
			{
				// IsHandleCreated is tested first because reading Handle on a form without one
				// would create the window.
				if (null != this.dialog && this.dialog.IsHandleCreated && this.dialog.Handle == handle)
					return true;

				return base.IsCustomizeDialogHandle(handle);
			}

			public override bool ShouldDisplayNewToolPlaceHolder(object toolsOwner)
			{
				return this.IsDesignMode;
			}

			public override void OnNewToolAdded(IToolBaseDesignerInfo tool)
			{
				// The dialog's lists are resynchronized before the popup menu designer and the
				// base class are told of the new tool.
				dialog.ReSyncToolAndCategoryLists(tool);

				if (null != this.dialog.popupMenuDesigner)
					this.dialog.popupMenuDesigner.OnNewToolCreated(tool);

				base.OnNewToolAdded(tool);
			}

			public override void OnToolbarClicked(UltraToolbarBase toolbar)
			{
				// Only UltraToolbar instances are forwarded. Any other toolbar kind skips the base
				// call as well.
				if (!(toolbar is UltraToolbar))
					return;

				this.dialog.OnToolbarClicked((UltraToolbar)toolbar);

				base.OnToolbarClicked(toolbar);
			}

			public override void OnExistingToolsInserted(IToolsCollectionBaseDesignerInfo destination)
			{
				if (null != destination
					&& destination.OwnerIsPopupMenu
					&& null != this.dialog.popupMenuDesigner
					)
				{
					this.dialog.popupMenuDesigner.RefreshLists();
				}

				base.OnExistingToolsInserted(destination);
			}

			public override void OnNewCustomizeToolSelected(ToolBase tool, System.Drawing.Point mousePoint)
			{
				this.dialog.OnNewCustomizeToolSelected(tool, mousePoint);
				base.OnNewCustomizeToolSelected(tool, mousePoint);
			}

			public override void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
			{
				this.dialog.OnToolbarsManagerInitialized(manager);
				base.OnToolbarsManagerInitialized(manager);
			}

			public override void DragItemStart(DragItemType itemType)
			{
				dialog.DragToolStart();
				base.DragItemStart(itemType);
			}

			public override void DragItemEnd(DragItemType itemType)
			{
				dialog.DragToolEnd();
				base.DragItemEnd(itemType);

				// After a drag the dialog is activated again, unless it is closing, disposed or
				// hidden.
				if (!this.dialog.Disposing && !this.dialog.IsDisposed && this.dialog.Visible)
					ToolbarsManagerUtilities.ActivateForm(this.dialog);
			}

			public override bool IsPointOverCustomizer(System.Drawing.Point screenPt)
			{
				// Without a handle, RectangleToScreen would force the window to be created. Before
				// the dialog exists, no point counts as over it.
				if (!this.dialog.IsHandleCreated)
					return false;

				return this.dialog.RectangleToScreen(this.dialog.DisplayRectangle).Contains(screenPt);
			}

			public override bool IsPointInCurrentOpenSubForm(Point pt)
			{
				return dialog.IsPointInCurrentOpenSubForm(pt);
			}

			public override bool IsEnabled
			{
				get
				{
					Form activeForm = ToolbarsManagerUtilities.ActiveForm;

					// While some other modal form is active, such as a message box, customizing is
					// turned off. The rearrange commands dialog is modal too, but customizing
					// stays on while it is open.
					if (null != activeForm && activeForm != this.dialog && activeForm.Modal
						&& !(activeForm is CustomizeDialogRearrangeCommands))
						return false;

					return base.IsEnabled;
				}
			}

			/// <summary>
			/// Sub-dialogs are owned by this dialog.
			/// </summary>
			public override DialogResult ShowDialog(Form form)
			{
				return form.ShowDialog(this.dialog);
			}

			public override System.Windows.Forms.IWin32Window DialogOwner
			{
				get
				{
					return this.dialog;
				}
			}

			protected internal override bool IsDesignMode
			{
				get
				{
					return this.dialog.designMode;
				}
			}

			protected internal override Control DockWithinContainer
			{
				get
				{
					return this.dialog;
				}
			}

			protected internal override IUltraToolbarsManagerDesignerInfo ManagerBeingDesigned
			{
				get
				{
					return this.dialog.toolbarsManager;
				}
			}

			/// <summary>
			/// Returns true if specified control has capture.
			/// </summary>
			public bool HasCapture 
			{ 
				get { return this.dialog.Capture; } 
			}

			internal void ClearToolBeingCustomized()
			{
				this.PlaceHolderTool = null;
				this.ToolBeingEdited = null;
			}
		}

		#endregion // CustomizerDialogCustomizer Class

		#region CustomizerDialogUIProvider Class

		internal class CustomizerDialogUIProvider : DesignTimeToolbarCustomizerUIProvider
		{
			internal CustomizerDialogUIProvider(CustomizerDialogCustomizer customizer)
				: base(customizer)
			{
			}

			public override void SetCapture(bool capture)
			{
				Control control = ((CustomizerDialogCustomizer)(object)this.Customizer).dialog;

				if (control != null)
					ToolbarsManagerUtilities.SetControlCapture(control, capture);
			}

			protected override void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
			{
				if (e.Tool.OwnerIsToolbarsManager)
				{
					// When the context menus are opened, set AcceptButton and CancelButton properties to null.
					// 
					((CustomizerDialogCustomizer)(object)this.Customizer).dialog.AcceptButton = null;
					((CustomizerDialogCustomizer)(object)this.Customizer).dialog.CancelButton = null;
				}

				base.OnToolContextMenuDropDown(sender, e);
			}

			protected override void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
			{
				// The base handler runs before the dialog restores its buttons and raises
				// OnToolContextMenuClosed.
				base.OnToolContextMenuCloseup(sender, e);
				((CustomizerDialogCustomizer)(object)this.Customizer).dialog.OnToolContextMenuCloseup(sender, e);
			}

			protected override void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
			{
				base.OnToolContextMenuClick(sender, e);
				((CustomizerDialogCustomizer)(object)this.Customizer).dialog.OnToolContextMenuClick(sender, e);
			}
		}
		#endregion // CustomizerDialogUIProvider Class

		#endregion // Private Classes

		#region Events

		/// <summary>
		/// Occurs when a tool context menu has been closed.
		/// </summary>
		public event EventHandler OnToolContextMenuClosed;

		/// <summary>
		/// Occurs when a tool context menu item has been clicked.
		/// </summary>
		public event EventHandler OnToolContextMenuClicked;

		#endregion // Events

		#region Properties

		#region IsFullTrust

		/// <summary>
		/// The base dialog reports false. CustomizeDialogEx overrides it to report true.
		/// </summary>
		protected virtual bool IsFullTrust
		{
			get { return false; }
		}

		#endregion // IsFullTrust

		#region ToolCustomizer

		internal CustomizeDialog.CustomizerDialogCustomizer ToolCustomizer
		{
			get
			{
				// The customizer is created on first use. Once the dialog is disposed no new one
				// is made, so this returns null if none existed before disposal.
				if (null == this.toolCustomizer && !this.IsDisposed)
					this.toolCustomizer = new CustomizeDialog.CustomizerDialogCustomizer(this);

				return this.toolCustomizer;
			}
		}

		#endregion // ToolCustomizer

		#region IOwnedForm.Owner

		Control Infragistics.Win.IOwnedForm.Owner
		{
			get
			{
				// With no toolbars manager there is no owner.
				if (null == this.toolbarsManager)
					return null;

				return this.toolbarsManager.GetDialogOwner();
			}
		}

		#endregion // IOwnedForm.Owner

		#endregion // Properties

		#region Private Methods

		#region CreatePopupMenuDesignerTab

		private void CreatePopupMenuDesignerTab()
		{
			// The popup menu designer exists only in design mode. The tab key makes this
			// idempotent, and the context menu handlers check the same key.
			if (!this.designMode)
				return;

			if (this.tabMain.Tabs.IndexOf("PopupMenuDesigner") >= 0)
				return;

			this.popupMenuDesigner = new PopupMenuDesignerControl(this.ToolCustomizer, this.toolbarsManager);
			this.popupMenuDesigner.Dock = DockStyle.Fill;

			this.tabMain.Tabs.Add("PopupMenuDesigner", SR.GetString("CustomizeDialog_PopupMenuDesigner"));
			this.tabMain.Tabs["PopupMenuDesigner"].TabPage.Controls.Add(this.popupMenuDesigner);
		}

		#endregion // CreatePopupMenuDesignerTab

		#region OnToolbarSubObjectPropChanged

		private void OnToolbarSubObjectPropChanged(Enum propertyId, object source)
		{
			if (propertyId is PropertyIds)
			{
				switch ((PropertyIds)propertyId)
				{
					case PropertyIds.Text:
						{
							// Only a source that resolves to a toolbar repaints the toolbar list.
							IUltraToolbarDesignerInfo toolbarDesignerInfo = toolbarsManager.GetToolbarDesignerInfo(source);
							if ( null != toolbarDesignerInfo )
							{
								this.lstToolbars.Refresh();
							}
							
							break;
						}

					case PropertyIds.Visible:
						{
							// While the flag is set, visibility changes leave the toolbar check
							// boxes alone.
							if ( this.ignoreToolbarVisiblePropChange )
								return;

							IUltraToolbarDesignerInfo toolbarDesignerInfo = toolbarsManager.GetToolbarDesignerInfo(source);
							if ( null != toolbarDesignerInfo )
								this.lstToolbars.SetItemChecked( this.lstToolbars.SelectedIndex, toolbarDesignerInfo.Visible );
							
							break;
						}

					case PropertyIds.IsMainMenuBar:
						{
							IUltraToolbarDesignerInfo toolbarDesignerInfo = toolbarsManager.GetToolbarDesignerInfo(source);
							if (null != toolbarDesignerInfo && toolbarDesignerInfo.IsMainMenuBar )
								this.lstToolbars.SetItemChecked(this.lstToolbars.SelectedIndex, toolbarDesignerInfo.Visible);

							break;
						}
				}
			}
		}
		#endregion // OnToolbarSubObjectPropChanged

		#region OnToolSubObjectPropChanged

		private void OnToolSubObjectPropChanged(Enum propertyId, object source)
		{
			if (propertyId is PropertyIds)
			{
				switch ((PropertyIds)propertyId)
				{
					case PropertyIds.Text:
						{
							this.lstTools.Refresh();
							break;
						}
					case PropertyIds.Caption:
						// Reloading re-sorts the list and reselects the same tool. If the tool no
						// longer appears in this category, the first entry is selected.
						this.ReloadToolsList(this.SelectedTool, true);
						break;

					case PropertyIds.Key:
						this.ReloadToolsList(this.SelectedTool, true);
						break;

					case PropertyIds.DropDownArrowStyle:
						this.lstTools.Refresh();
						break;

					case PropertyIds.Category:
						// While the flag is set, category changes leave both lists untouched.
						if (this.ignoreCategoryPropChange)
							return;

						// If category doesn't match selected category, re-syncronize the lists.
						//
						IToolBaseDesignerInfo tool = this.SelectedTool;
						// Categories are compared case-insensitively in the current culture.
						// "Edit" and "edit" count as a match, and no resync happens.
						if (null != tool && 0 != string.Compare(tool.SharedProps.Category, this.coCategories.Text, true, CultureInfo.CurrentCulture))
						{
							// The returned index is the tool's position in the reloaded tools
							// list.
							int index = ReSyncToolAndCategoryLists(tool);

							// Select the tool.
							this.lstTools.SelectedIndex = index;

							// While the category selection itself is changing, focus is left where
							// it is.
							if (!this.isInCategorySelectionChanged)
							{
								// Give the focus back to the tools list.
								ToolbarsManagerUtilities.FocusControl(this.lstTools);
							}
						}
						break;

					case PropertyIds.CustomizerCaption:
						this.ReloadToolsList(this.SelectedTool, true);
						break;
				}
			}
			else if( propertyId is AppearancePropIds )
			{
				switch( (AppearancePropIds)propertyId )
				{
					case AppearancePropIds.ForeColor:
						this.lstTools.Refresh();
						break;
				}
			}
		}

		#endregion // OnToolSubObjectPropChanged

		#region OnToolContextMenuCloseup

		private void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
			if (e.Tool.OwnerIsToolbarsManager)
			{
				// Restore the AcceptButton and CancelButton that were cleared when the context menu opened.
				// 
				this.AcceptButton = this.cmdClose;
				this.CancelButton = this.cmdClose;

				// The popup menu designer lists are refreshed only while its tab is the one shown.
				if (null != this.popupMenuDesigner && null != this.tabMain.SelectedTab && this.tabMain.SelectedTab.Key == "PopupMenuDesigner")
					this.popupMenuDesigner.RefreshLists();
			}

			if ( null != OnToolContextMenuClosed )
				OnToolContextMenuClosed( this, EventArgs.Empty );
		}

		#endregion // OnToolContextMenuCloseup

		#region OnToolContextMenuClick

		private void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
		{
			if (null != this.popupMenuDesigner && null != this.tabMain.SelectedTab && this.tabMain.SelectedTab.Key == "PopupMenuDesigner")
				this.popupMenuDesigner.RefreshLists();

			if ( null != OnToolContextMenuClicked )
				OnToolContextMenuClicked( this, EventArgs.Empty );
		}

		#endregion // OnToolContextMenuClick

		#region OnToolDeselected
		private void OnToolDeselected()
		{
			// Remove bindings from the property grids.
			//
			if (null != this.pgTools.SelectedObject)
			{
				this.pgTools.SelectedObject = null;
				this.pgUniqueToolProps.SelectedObject = null;
			}

			// Cancel monitoring of property changes on the previously selected tool.
			//
			if (null != this.selectedTool)
			{
				// Without ending notification, the previous tool would keep calling
				// OnToolSubObjectPropChanged and refresh lists for a tool no longer shown.
				this.selectedTool.EndSubObjectPropertyChangeNotification();
				this.selectedTool = null;
			}

			// Refresh the tool type label.
			//
			this.lblSelectedToolType.Text = SR.GetString("CustomizeDlgSelectedToolTypeLiteral", SR.GetString("CustomizeDlgSelectedToolTypeLiteralNone"));

			// Disable the property tabs.
			//
			this.tabProps.Enabled = false;
		}
		#endregion //OnToolDeselected

		#region OnToolListResized

		private void OnToolListResized(object sender, EventArgs e)
		{
			((Control)sender).Refresh();
		}

		#endregion // OnToolListResized

		#region OnToolSelected

		private void OnToolSelected()
		{
			// Save the current scroll position of the basic properties panel so we can restore it
			// after refreshing the selected tool.
			// 
			try
			{
				this.tabProps.SuspendLayout();

				// First deselect any previously selected tool.
				//
				this.OnToolDeselected();

				// The scroll position is read after deselection. Loading the new tool's values
				// below can move it, and it is put back afterwards.
				System.Drawing.Point relPosition = this.pnlBasicProps.AutoScrollPosition;

				// Then reselect the current tool if any.
				//
				if (null != this.SelectedTool)
				{
					// Enable the property tabs.
					this.tabProps.Enabled = true;

					this.pgTools.Enabled = true;
					this.pgUniqueToolProps.Enabled = true;

					// Monitor changes to the selected tool.
					//
					this.SelectedTool.BeginObjectSubPropertyChangeNotification(this.relevantToolSubObjectPropChangedIds, this.OnToolSubObjectPropChanged);

					// The field keeps the exact object whose notifications were begun.
					// OnToolDeselected can then end them on that object even after SelectedTool
					// points elsewhere.
					this.selectedTool = this.SelectedTool;

					this.pgTools.SelectedObject = this.SelectedTool.ObjectForPropertyGrid;

					// Refresh basic properties tab.
					//           
					this.txtCaption.Text = this.SelectedTool.SharedProps.Caption;
					this.txtKey.Text = this.SelectedTool.Key;
					this.chEnabled.Checked = this.SelectedTool.SharedProps.Enabled;
					this.chVisible.Checked = this.SelectedTool.SharedProps.Visible;

					// Refresh the tool type label.
					//
					this.lblSelectedToolType.Text = SR.GetString("CustomizeDlgSelectedToolTypeLiteral", this.SelectedTool.GetTypeName());

					// Always reload the tool's category list.
					//
					this.coCategory.Items.Clear();
					DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.coCategory, true, false);

					int index = -1;
					// A null or empty resolved category selects the Unassigned entry.
					// UpdateSelectedToolCategory maps that entry back to an empty string.
					if ((null == this.SelectedTool.CategoryResolved) || this.SelectedTool.CategoryResolved.Length == 0)
					{
						index = DesignerUtilities.FindCategoryInListControl(CategoryType.UnassignedCommands, "", this.coCategory);
						// The flag is raised only around this programmatic selection, so setting
						// the index is not taken as a user edit of the category.
						this.ignoreCategoryComboIndexChanged = true;
						this.coCategory.SelectedIndex = index;
						this.ignoreCategoryComboIndexChanged = false;
					}
					else
					{
						index = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, this.SelectedTool.CategoryResolved, this.coCategory);
						this.ignoreCategoryComboIndexChanged = true;
						this.coCategory.SelectedIndex = index;
						this.ignoreCategoryComboIndexChanged = false;
					}

					// Refresh shortcut setting.
					//
					this.SelectEntryInShortcutsList(this.SelectedTool.SharedProps.Shortcut);

					// Refresh appearance tab.
					//
					this.imageSelectionControl1.Initialize(this.toolbarsManager, this.toolbarsManager.ImageListSmallResolved, true, this.SelectedTool.SharedProps.AppearancesSmall.GetAppearanceImage());
					this.imageSelectionControl2.Initialize(this.toolbarsManager, this.toolbarsManager.ImageListLargeResolved, false, this.SelectedTool.SharedProps.AppearancesLarge.GetAppearanceImage());

					// Refresh tool properties tab.
					//
					if (this.SelectedToolHasUniqueProps)
					{
						// Use the SelectedTool.ObjectForPropertyGrid so the tool may return a different object for the 
						// PropertyGrid.
						// 
						CustomizeToolCustomTypeDescriptorAdapter wrapper = new CustomizeToolCustomTypeDescriptorAdapter(this.SelectedTool.ObjectForPropertyGrid);
						this.pgUniqueToolProps.SelectedObject = wrapper;

						this.lblUniqueToolProps.Text = SR.GetString("CustomizeToolPropertiesLiteral");
						this.lblUniqueToolProps.Visible = true;
						this.pgUniqueToolProps.Visible = true;

						// The scroll area only ever grows here. It is made tall enough to leave
						// 160 units below the unique-properties label, and it is never shrunk for
						// tools without unique properties.
						if (this.pnlBasicProps.AutoScrollMinSize.Height < this.lblUniqueToolProps.Bottom + 160)
						{
							this.pnlBasicProps.AutoScrollMinSize = new Size(this.pnlBasicProps.AutoScrollMinSize.Width, this.lblUniqueToolProps.Bottom + 160);
						}
					}
					else
					{
						this.lblUniqueToolProps.Visible = false;
						this.pgUniqueToolProps.Visible = false;
					}

					if (this.pnlBasicProps.AutoScrollPosition.X != relPosition.X || this.pnlBasicProps.AutoScrollPosition.Y != relPosition.Y)
						this.pnlBasicProps.AutoScrollPosition = new Point(relPosition.X, relPosition.Y);

					// Inherited tools show their values with the basic-properties panel disabled,
					// and a warning label appears instead.
					if (this.SelectedTool.InheritedResolved)
					{
						this.pnlBasicPropsInner.Enabled = false;
						this.lblInheritedToolWarning.Visible = true;
					}
					else
					{
						this.pnlBasicPropsInner.Enabled = true;
						this.lblInheritedToolWarning.Visible = false;

						this.pgUniqueToolProps.Refresh();
					}
				}
			}
			finally { this.tabProps.ResumeLayout(); }

		}
		#endregion //OnToolSelected

		#region ProcessImageSizeChange
		private void ProcessImageSizeChange()
		{
			if (this.opSmallImages.Checked)
			{
				this.pnlSmallImages.Visible = true;
				this.pnlLargeImages.Visible = false;
			}
			else
			{
				this.pnlSmallImages.Visible = false;
				this.pnlLargeImages.Visible = true;
			}
		}
		#endregion //ProcessImageSizeChange

		#region ReinitializeDialog
		/// <summary>
		/// Should be called after any major change is made that should cause the dialog to construct itself from scratch. 
		/// </summary>
		private void ReinitializeDialog()
		{
			// StyleResolved picks the spin editor's display style. VisualStudio2005 maps to the
			// Office2000 display style, and any other style leaves it unchanged.
			switch ( this.toolbarsManager.StyleResolved )
			{
				case ToolbarStyle.Office2000:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;
					break;

				case ToolbarStyle.OfficeXP:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.OfficeXP;
					break;

				case ToolbarStyle.VisualStudio2005:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
					break;

				case ToolbarStyle.Office2003:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2003;
					break;

				case ToolbarStyle.Office2007:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
					break;

				case ToolbarStyle.WindowsVista:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
					break;
			}

			// now we need to reset the state of the dialog to consider the toolbars 
			// collections that have been added (or maybe removed) since we initialized.
			// The easiest way to do this is just to re-run init.
			// 
			this.InitDialogFields();
		}
		#endregion // End ReinitializeDialog

		#region ReLoadToolsList
		/// <summary>
		/// Reloads the currently selected category. When completed attempts to select the 
		/// specified tool if passed in. If the specified tool is not found and 
		/// "selectFirstToolifNotFound" is true, then selects the first tool.
		/// </summary>
		/// <param name="toolToSelectAfterLoad">If not null, will attempt to select the 
		/// tool referenced by this param.</param>
		/// <param name="selectFirstToolIfNotFound">If true, if the tool could not be found
		/// in the new list, the first tool will be selected.</param>
		private void ReloadToolsList(IToolBaseDesignerInfo toolToSelectAfterLoad, bool selectFirstToolIfNotFound)
		{
			// With no category selected, the tools list is left as it was and is not cleared.
			if (this.coCategories.SelectedIndex < 0)
				return;

			// We don't really want updates happening on the list controls while loading.
			// At the end of this block, finally end the update.
			try
			{
				// begin the update.
				this.lstTools.BeginUpdate();

				// Clear any existing entries.
				this.lstTools.Items.Clear();
            
				// Refresh the dialog.
				//
				this.OnToolDeselected();

				// Load the relevant tools into the tools list control.
				CategoryWrapper category = this.coCategories.Items[this.coCategories.SelectedIndex].DataValue as CategoryWrapper;
				// Returning here still runs EndUpdate in the finally block, but skips the
				// selection step at the end.
				if( null == category )
					return;

				DesignerUtilities.LoadToolsList(this.toolbarsManager, this.lstTools, category, this.designMode);
			}
			finally
			{
				// Stop the update.
				// try catch here to handle situation when the control has been disposed.
				try
				{
					this.lstTools.EndUpdate();
				}
				catch {}
			}

			// The selection is made after EndUpdate so the list is painting again when the
			// selected entry changes.
			this.SelectToolInToolsList( toolToSelectAfterLoad, selectFirstToolIfNotFound );
		}
		#endregion // End ReLoadToolsList

		#region RemoveFromToolsList
		/// <summary>
		/// Removes the entry at the specified index from the tools list.
		/// </summary>
		/// <param name="index">The index of the tool to remove.</param>
		private void RemoveToolFromList( int index )
		{
			// remove the entry from the tools list control.
			this.lstTools.Items.RemoveAt( index );
		}

		#endregion // End RemoveFromToolsList

		#region ResetListboxSelectionModes

		/// <summary>
		/// Passing true turns off selection in all four lists. Passing false restores the modes
		/// saved by StoreListboxSelectionModes, which must run first.
		/// </summary>
		private void ResetListboxSelectionModes(bool forceNone)
		{
			if (forceNone)
			{
				this.lstCategories.SelectionMode = SelectionMode.None;
				this.lstCommands.SelectionMode = SelectionMode.None;
				this.lstTools.SelectionMode = SelectionMode.None;
				this.lstToolbars.SelectionMode = SelectionMode.None;
			}
			else 
			{
				this.lstCategories.SelectionMode = this.lastSelectModeCategories;
				this.lstCommands.SelectionMode = this.lastSelectModeCommands;
				this.lstTools.SelectionMode = this.lastSelectModeTools;
				this.lstToolbars.SelectionMode = this.lastSelectModeToolbars;
			}
		}
		#endregion // ResetListboxSelectionModes

		#region SaveSettingsToRegistry
		private void SaveSettingsToRegistry()
		{
			try
			{
				string regPath = Registry.CurrentUser.Name;

				// Assert permission.
				//
				RegistryPermission perm = new RegistryPermission( RegistryPermissionAccess.AllAccess, regPath );
				if ( Utilities.CanAssert )
					perm.Assert();

				// Open the key and write the values.
				//
				RegistryKey userSettings = Registry.CurrentUser.OpenSubKey(REG_KEY, true);
				if (null != userSettings)
				{
					// Write the dialog location.
					userSettings.SetValue( "DialogX", this.Location.X );
					userSettings.SetValue( "DialogY", this.Location.Y );

					// Size, splitters, tab and tool sorting are saved only in design mode. At run
					// time only the location and the command sort are written.
					if (this.designMode)
					{
						// Write the dialog size.
						userSettings.SetValue( "DialogWidth", this.Size.Width );
						userSettings.SetValue( "DialogHeight", this.Size.Height );

						// Write the splitter position.
						userSettings.SetValue( "ToolsSplitterPosition", this.spTools.SplitPosition );
						userSettings.SetValue( "ToolbarsSplitterPosition", this.spToolbars.SplitPosition );

						// Write the selected tab.
						userSettings.SetValue( "BasicProps", ( 0 == this.tabProps.SelectedTab.Index ));

						// Write the sort types.
						userSettings.SetValue( "SortTools", this.mnuSortTools.Checked);
					}
					else
					{
						// Write the sort type.
						userSettings.SetValue( "SortCommands", this.mnuSortCommands.Checked);
					}
				}
			}
			catch
			{}
		}

		#endregion // SaveSettingsToRegistry

		#region SelectEntryInShortcutsList
		/// <summary>
		/// Takes the passed in shortcut value and tries to select the corresponding entry in the shortcuts
		/// combo list.
		/// </summary>
		/// <param name="shortcut"></param>
		private void SelectEntryInShortcutsList( Shortcut shortcut )
		{
			// Entries are matched by their wrapped Shortcut value. With no match, the first entry
			// is selected.
			for ( int i = 0; i < this.coShortcut.Items.Count; i++ )
			{
				ShortcutWrapper wrapper = this.coShortcut.Items[i].DataValue as ShortcutWrapper;
				if ( null != wrapper && wrapper.Shortcut == shortcut )
				{
					this.coShortcut.SelectedIndex = i;
					return;
				}
			}

			// We couldn't find the shortcut being set. Just select the first index
			// in the list control.
			//
			this.coShortcut.SelectedIndex = 0;
		}

		#endregion // SelectEntryInShortcutsList

		#region SelectToolInToolsList
		/// <summary>
		/// Selects the passed in tool (if found) in the tools list control. If the tool is
		/// not found and if 'selectFirstEntryIfNotFound' is true, the first entry in the 
		/// tools list is selected.
		/// </summary>
		/// <param name="toolToSelect">Tool to select</param>
		/// <param name="selectFirstEntryIfNotFound"></param>
		private void SelectToolInToolsList(IToolBaseDesignerInfo toolToSelect, bool selectFirstEntryIfNotFound)
		{
			int ind = CustomizeDialog.FindToolInListBox( toolToSelect, this.lstTools );
            
			// The index is bounds-checked, so a tool missing from the list falls through to the
			// first-entry rule.
			if ( ind > -1 && ind < this.lstTools.Items.Count )
			{
				this.lstTools.SelectedIndex = ind;
				return;
			}
            
			if ( selectFirstEntryIfNotFound && this.lstTools.Items.Count > 0 )
				this.lstTools.SelectedIndex = 0;
		}
		#endregion // End SelectToolInToolsList

		#region SelectToolbarInToolbarList
		/// <summary>
		/// Takes the passed in toolbar wrapper and selects the relevant 
		/// entry in the toolbar list. If 'selectFirstEntryIfNotFound' is 
		/// true, and the relevant toolbar was not found, then the first 
		/// entry is selected.
		/// </summary>
		/// <param name="toolbarToSelect"></param>
		/// <param name="selectFirstEntryIfNotFound"></param>
		private void SelectToolbarInToolbarList( IUltraToolbarDesignerInfo toolbarToSelect, bool selectFirstEntryIfNotFound )
		{
			int ind = this.FindToolbarInToolbarList( toolbarToSelect );
			if ( ind > -1 && ind < this.lstToolbars.Items.Count )
			{
				this.lstToolbars.SelectedIndex = ind;
			}
			else if ( selectFirstEntryIfNotFound && this.lstToolbars.Items.Count > 0 )
			{
				this.lstToolbars.SelectedIndex = 0;
			}
		}
		#endregion // End SelectToolbarInToolbarList

		#region ShowDialog

		/// <summary>
		/// App styling is applied to styled sub-dialogs. The open sub form is tracked for the
		/// duration of the modal call and restored afterwards, so nested sub-dialogs hand back the
		/// outer one. IsPointInCurrentOpenSubForm relies on this field.
		/// </summary>
		private DialogResult ShowDialog(Form dialog)
		{
			AppStyledDialogBase styledDialog = dialog as AppStyledDialogBase;
			if (null != styledDialog)
				styledDialog.SetApplicationStylingProperties(this.StyleLibraryName, this.StyleSetName, this.UseAppStyling);

			Form previousSubForm = this.currentOpenSubForm;
			try
			{
				this.currentOpenSubForm = dialog;
				// The place holder and the tool being edited are cleared before a modal sub-dialog
				// takes input.
				this.ToolCustomizer.ClearToolBeingCustomized();
				return dialog.ShowDialog(this);
			}
			finally
			{
				this.currentOpenSubForm = previousSubForm;
			}
		}

		#endregion // ShowDialog

		#region StoreListboxSelectionModes

		private void StoreListboxSelectionModes()
		{
			this.lastSelectModeCategories = this.lstCategories.SelectionMode;
			this.lastSelectModeCommands = this.lstCommands.SelectionMode;
			this.lastSelectModeTools = this.lstTools.SelectionMode;
			this.lastSelectModeToolbars = this.lstToolbars.SelectionMode;
		}
		#endregion // StoreListboxSelectionModes

		#region UpdateSelectedToolCaption
		/// <summary>
		/// Updates the caption of the selected tool based on the current active edit type.
		/// </summary>
		private void UpdateSelectedToolCaption()
		{
			// Only a pending caption edit is applied. The edit state is cleared even when no tool
			// is selected.
			if ( this.activeEditType == ActiveEditType.Caption )
			{
				if ( null != this.SelectedTool )
					this.SelectedTool.SharedProps.Caption = this.txtCaption.Text;

				this.activeEditType = ActiveEditType.None;
			}
		}
		#endregion // UpdateSelectedToolCaption

		#region UpdateSelectedToolCategory
		/// <summary>
		/// Updates the category of the selected tool based on the current active edit type.
		/// </summary>
		/// <param name="clearActiveEditType">Indicates whether to clear out the active edit type.</param>
		private void UpdateSelectedToolCategory(bool clearActiveEditType)
		{
			if (this.activeEditType == ActiveEditType.Category)
			{
				if ( null != this.SelectedTool )
				{
					// The localized Unassigned caption stands for no category and is stored as an
					// empty string.
					if (this.coCategory.Text != SR.GetString("CustomizeCategoryUnassigned"))
						this.SelectedTool.SharedProps.Category = this.coCategory.Text;
					else
						this.SelectedTool.SharedProps.Category = "";
				}

				if (clearActiveEditType)
					this.activeEditType = ActiveEditType.None;
			}
		}
		#endregion // UpdateSelectedToolCategory

		#region UpdateSelectedToolKey
		/// <summary>
		/// Updates the key of the selected tool based on the current active edit type.
		/// </summary>
		private void UpdateSelectedToolKey()
		{
			if ( this.activeEditType == ActiveEditType.Key )
			{
				if ( null != this.SelectedTool )
				{
					// Any exception from the Key setter is reported with the key-exists message.
					// The edit state is cleared either way.
					try
					{
						this.SelectedTool.Key = this.txtKey.Text;
					}
					catch
					{
						string message = SR.GetString( "CustomizeToolKeyExistsError", this.txtKey.Text );
						UltraMessageBoxManager.Show( this, message, SR.GetString( "CustomizeToolKeyExistsErrorTitle" ),
							MessageBoxButtons.OK, MessageBoxIcon.Warning );
					}
				}

				this.activeEditType = ActiveEditType.None;
			}
		}
		#endregion // UpdateSelectedToolKey

		#region UpdateSelectedToolShortcut

		private void UpdateSelectedToolShortcut(bool clearActiveEditType)
		{
			if (this.activeEditType == ActiveEditType.Shortcut)
			{
				// A shortcut is applied only when a tool and a combo entry are selected and the
				// entry carries a ShortcutWrapper.
				if (null != this.SelectedTool && this.coShortcut.SelectedIndex > -1)
				{
					ShortcutWrapper shortcutWrapper = this.coShortcut.Items[this.coShortcut.SelectedIndex].DataValue as ShortcutWrapper;
					if (null != shortcutWrapper)
						this.SelectedTool.SharedProps.Shortcut = shortcutWrapper.Shortcut;
				}

				if (clearActiveEditType)
					this.activeEditType = ActiveEditType.None;
			}
		}
		#endregion // UpdateSelectedToolShortcut

		#endregion // Private Methods

		#region Event Handling

		#region cmdRearrangeCommands_Click

		private void cmdRearrangeCommands_Click(object sender, EventArgs e)
		{
			CustomizeDialogRearrangeCommands dlg = new CustomizeDialogRearrangeCommands(this.toolbarsManager, this);

			// Show the newly created instance rather than the one on this customize dialog.
			// This way the tools are not synced themselves in case the user were to click 
			// cancel on the newly created customize dialog.
			//
			this.ShowDialog(dlg);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			dlg.Dispose();
		}
		#endregion // cmdRearrangeCommands_Click

		#endregion // Event Handling

	}

	#region CustomizeDialogEx Class

	/// <summary>
	/// A variant of the dialog that enforces a minimum tracking size through WM_GETMINMAXINFO and
	/// reports full trust.
	/// </summary>
	internal class CustomizeDialogEx : CustomizeDialog
	{
		private const int WM_GETMINMAXINFO = 0x0024;

		internal CustomizeDialogEx(IUltraToolbarsManagerDesignerInfo toolbarsManager, bool designMode)
			: base(toolbarsManager, designMode)
		{
		}

		protected override void WndProc(ref Message message)
		{
			if (message.Msg == WM_GETMINMAXINFO)
			{
				// The default handler runs first so Windows fills in every MINMAXINFO field. The
				// structure is then read back whole and only the minimum tracking size is
				// replaced.
				base.WndProc(ref message);

				IntPtr lParam = message.LParam;

				NativeWindowMethods.MINMAXINFO minMaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.MINMAXINFO));

				// This is the minimum tracking size unless a sizing label sits past MinimumSize.
				// Each label is compared with MinimumSize, not with this default. Example: label
				// Left 450 with MinimumSize.Width 400 gives a minimum width of 450. Label Left 300
				// with MinimumSize.Width 0 gives 300, which is below 384.
				Size minSize = new Size(384, 374);

				if (this.lblForSizingMinWidthWhenUsingLargeFonts.Left > this.MinimumSize.Width)
					minSize.Width = this.lblForSizingMinWidthWhenUsingLargeFonts.Left;

				if (this.lblForSizingMinHeightWhenUsingLargeFonts.Top > this.MinimumSize.Height)
					minSize.Height = this.lblForSizingMinHeightWhenUsingLargeFonts.Top;

				minMaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(minSize.Width, minSize.Height);
				// The updated structure is written back into the buffer Windows passed in. A zero
				// result tells Windows the message was handled.
				Marshal.StructureToPtr(minMaxInfo, lParam, true);
				message.Result = IntPtr.Zero;

				// Returning here keeps the default handler from running a second time over the
				// written values.
				return;
			}

			base.WndProc(ref message);
		}

		protected override bool IsFullTrust
		{
			get { return true; }
		}
	}

	#endregion // CustomizeDialogEx Class
}
