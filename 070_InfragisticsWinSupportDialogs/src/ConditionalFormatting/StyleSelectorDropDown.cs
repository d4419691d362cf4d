using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	#region Class StyleSelectorDropDown

	/// <summary>
    /// The UserControl that is used to assign an AppearanceBase to conditional formatting objects.
	/// <see cref="Infragistics.Win.CellFormatRuleBase"/>
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	internal partial class StyleSelectorDropDown : System.Windows.Forms.UserControl
	{
		#region Private Membership Data
		private System.ComponentModel.IContainer components;

		// The current selected style
		private object selectedStyle;

		// Stores the color schemes we will use in the selector
		private StyleAppearancesManager		styleAppearancesManager;

		// The drop down that activated the UI
		private StyleSelectorDropDownButton		owner;

		// Used while the selected item is being calculated
		private bool								suspendSelectedStyle;

		// Used while the items are being created
		private bool								suspendListViewItemSelectedProcessing;

		// The text to be used in the preview
		private string ResolvedPreviewText;
		#endregion /* Private Membership Data */

        #region Constructors

        public StyleSelectorDropDown()
        {
            this.InitializeComponent();

            // Reset the item and spacing values to account for dpi.
            Size itemSize = this.lvDefaultPalette.ViewSettingsIcons.ItemSize;
            // Designer sizes are in 96-dpi pixels. For example, at a scaling factor of 1.5 an item
            // of 14x13 becomes 21x19, because 19.5 truncates to 19.
            float scalingFactor = DrawUtility.ScalingFactor;
            this.lvDefaultPalette.ViewSettingsIcons.ItemSize = new Size( (int)(itemSize.Width * scalingFactor), (int)(itemSize.Height * scalingFactor));

            // Spacing scales the same way, so 4x4 becomes 6x6 at a factor of 1.5.
            Size spacingSize = this.lvDefaultPalette.ViewSettingsIcons.Spacing;
            this.lvDefaultPalette.ViewSettingsIcons.Spacing = new Size((int)(spacingSize.Width * scalingFactor), (int)(spacingSize.Height * scalingFactor));

        }

        public StyleSelectorDropDown(StyleAppearancesManager appearancesManager)
            : this()
        {
            this.styleAppearancesManager = appearancesManager;
        }
        #endregion //Constructors

        #region Base Class Overrides

        #region Dispose
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( this.components != null )
				{
					// References are released only when components exists, that is, after
					// InitializeComponent has run.
					this.owner = null;
					this.styleAppearancesManager = null;
					this.selectedStyle = null;

					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion // Dispose

        #region OnLoad
        protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
            // This must run before PopulateDefaultListView, because the items take their text from
            // ResolvedPreviewText.
            this.InitializeUI();

			StyleSelectorUIFilter uiFilter = new StyleSelectorUIFilter();
			this.lvDefaultPalette.DrawFilter = uiFilter;
			this.lvDefaultPalette.CreationFilter = uiFilter;

			// Create our specialized style list
			// 
			this.PopulateDefaultListView();

			// Set the list control up to handle the picking of the styles
			// 
			this.ModifyKeyActionMappings(this.lvDefaultPalette);
		}
        #endregion // OnLoad

        #region OnVisibleChanged
        protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// When we are made visible, setup our state
			// 
			if (this.Visible)
			{
				// Update the recent appearances collection
				// 
				this.PopulateRecentAppearances();
				
				// If the owner already has a style, start out with that
				// 
				if (this.owner.HasSelectedStyle)
				{
					// This initial value is always overwritten by the out parameter.
					DefaultStyle defaultStyle = DefaultStyle.Style01;
					bool isDefault = this.styleAppearancesManager.IsDefaultStyle(this.owner.SelectedStyle, out defaultStyle);

					if (isDefault)
					{
						this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs["Default"];

						// Find the item
						foreach (UltraListViewItem item in this.lvDefaultPalette.Items)
						{
							// The cast holds because PopulateDefaultListView sets every Tag to a
							// DefaultStyle.
							DefaultStyle itemStyle = (DefaultStyle)item.Tag;

							if (itemStyle == defaultStyle)
							{
								item.Activate();

								try
								{
									// Selection events are suspended so this programmatic
									// selection doesn't run lv_ItemSelectionChanged. That handler
									// would assign the style and close the owner.
									this.suspendListViewItemSelectedProcessing = true;
									this.lvDefaultPalette.SelectedItems.Add(item);
								}
								finally
								{
									this.suspendListViewItemSelectedProcessing = false;
								}

								// The style is assigned through the setter instead. That adds it
								// to the recent list, switches tabs and raises
								// SelectedStyleChanged.
								this.SelectedStyle = defaultStyle;
								break;
							}
						}
					}
					else
					{
						this.SelectedStyle = this.owner.SelectedStyle;
						this.lblPreview.Appearance = this.owner.SelectedStyle.Clone() as AppearanceBase;
						this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs["CustomStyle"];
					}
				}
			}
		}
        #endregion // OnVisibleChanged

        #region ProcessCmdKey

        /// <summary>
		/// Allow the Escape key to close up the drop down
		/// </summary>
		/// <param name="msg">The msg.</param>
		/// <param name="keyData">The key data.</param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
		    if(keyData == Keys.Escape)
		    {
			    this.owner.CloseUp();
			    return true;
		    }
		    return base.ProcessCmdKey(ref msg, keyData);
		}
        #endregion /* ProcessCmdKey */

		#endregion // Base Class Overrides

		#region Properties

		#region Internal Properties

		#region Owner
		internal StyleSelectorDropDownButton Owner
		{
			get{return this.owner;}
			set{this.owner = value;}
		}
		#endregion // Owner

		#region SelectedStyle
		internal object SelectedStyle
		{
			get{return this.selectedStyle;}
			set{this.SetSelectedStyle(value, true, true);}
		}
		#endregion // SelectedStyle

        #region RecentStyleLabels

        private List<UltraLabel> recentStyleLabels;
        private List<UltraLabel> RecentStyleLabels
        {
            get
            {
                if (this.recentStyleLabels == null)
                {
                    // Found lazily by name. The order follows the control tree, which is the flow
                    // panel order lblRecent1 to lblRecent6, so index l maps to that visual order.
                    var recentStyleLabels = this.GetAll(this).Where(l => l.Name.Contains("lblRecent"));
                    this.recentStyleLabels = recentStyleLabels.ToList();
                }

                return this.recentStyleLabels;
            }
        }
        
        private List<UltraLabel> GetAll(Control control)
        {
            var controls = new List<UltraLabel>();

            // This is an exact type match, so controls derived from UltraLabel are not collected.
            if ( control.GetType() == typeof(UltraLabel))
            {
                controls.Add(control as UltraLabel);
            }

            foreach (Control childControl in control.Controls)
            {
                controls.AddRange(this.GetAll(childControl));
            }
            
            return controls;
        }

        #endregion //RecentStyleLabels 

		#endregion // Internal Properties

		#endregion // Properties

		#region Methods

		#region Private Methods

		#region InitializeUI
		internal void InitializeUI()
		{
            this.ResolvedPreviewText = SR.GetString("ConditionalFormatting_StyleSelector_PreviewText");

            this.btnCustom.Text = SR.GetString("ConditionalFormatting_StyleSelector_CustomStyleButtonText"); //"Custom Style";
            this.llEdit.Text = SR.GetString("ConditionalFormatting_StyleSelector_EditLinkLabelText"); //"Edit";
            this.llRemove.Text = SR.GetString("ConditionalFormatting_StyleSelector_RemoveLinkLabelText"); //"Remove";
			this.lblPreview.Text = this.ResolvedPreviewText;
        }
		#endregion // InitializeUI

		#region ModifyKeyActionMappings
		private void ModifyKeyActionMappings(UltraListView listView)
		{
			// Loop backwards, remove any key action mappings for the Enter key
			// and convert the mappings that extend the selection into
			// mappings that only activate the item
			// 
			for (int i = listView.KeyActionMappings.Count - 1; i >= 0; i--)
			{
				UltraListViewKeyActionMapping keyMapping = listView.KeyActionMappings[i];

				if (keyMapping.KeyCode == System.Windows.Forms.Keys.Enter)
				{
					// Enter mappings are dropped here. The Enter behaviour the control needs is
					// added explicitly below.
					listView.KeyActionMappings.Remove(i);
					continue;
				}

				switch (keyMapping.ActionCode)
				{
					case UltraListViewAction.CurrentItemExtendSelectionOneLeft:
					case UltraListViewAction.CurrentItemExtendSelectionWhileActivatingOneLeft:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateOneLeft;
						break;
					case UltraListViewAction.CurrentItemExtendSelectionOneRight:
					case UltraListViewAction.CurrentItemExtendSelectionWhileActivatingOneRight:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateOneRight;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionPageDown:
					case UltraListViewAction.CurrentItemExtendSelectionPageDown:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivatePageDown;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionPageUp:
					case UltraListViewAction.CurrentItemExtendSelectionPageUp:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivatePageUp;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionOneDown:
					case UltraListViewAction.CurrentItemExtendSelectionOneDown:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateOneDown;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionOneUp:
					case UltraListViewAction.CurrentItemExtendSelectionOneUp:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateOneUp;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionScrollingDown:
					case UltraListViewAction.CurrentItemExtendSelectionScrollingDown:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateScrollingDown;
						break;
					case UltraListViewAction.SelectedItemsExtendSelectionScrollingUp:
					case UltraListViewAction.CurrentItemExtendSelectionScrollingUp:
						keyMapping.ActionCode = UltraListViewAction.CurrentItemActivateScrollingUp;
						break;
				}
			}

				// Map ENTER -> ACTIVATE
				listView.KeyActionMappings
					.Add(new UltraListViewKeyActionMapping(Keys.Enter, UltraListViewAction.ActivateActiveItem, (UltraListViewStates)5L, (UltraListViewStates)10L, SpecialKeys.All, SpecialKeys.None));

				// Map CTRL+ENTER -> toggle the item selection
				listView.KeyActionMappings
                    .Add(new UltraListViewKeyActionMapping(Keys.Enter, (UltraListViewAction)33, (UltraListViewStates)5L, (UltraListViewStates)10L, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl));
		}
		#endregion // ModifyKeyActionMappings

		#region PopulateDefaultListView
		private void PopulateDefaultListView()
		{
			this.lvDefaultPalette.Items.Clear();

			// Loop over all the default styles and add an item for each
			// 
			foreach (DefaultStyle style in Enum.GetValues(typeof(DefaultStyle)))
			{
				AppearanceBase appearance = this.styleAppearancesManager.GetDefaultAppearance(style);

				UltraListViewItem item = new UltraListViewItem(appearance, null);
				item.Value = this.ResolvedPreviewText;
				item.Appearance = appearance;
				item.SelectedAppearance = appearance;
				item.Tag = style;

				// Add the item
				// 
				this.lvDefaultPalette.Items.Add(item);
			}
		}
		#endregion // PopulateDefaultListView

		#region PopulateRecentAppearances
		private void PopulateRecentAppearances()
		{
			// While the flag is set, SetSelectedStyle does nothing. The old value is restored
			// afterwards so nested callers keep their state.
			bool oldSuspendSelectedStyle = this.suspendSelectedStyle;
			this.suspendSelectedStyle = true;

			try
			{
                int l = 0;

                // Loop over all the recent appearances and add an item for each
                // 
                foreach ( RecentStyle recentStyle in Enum.GetValues( typeof( RecentStyle ) ))
                {
                    var appearance = styleAppearancesManager.GetRecentAppearance(recentStyle);                  
                                        
                    // Filling stops at the first recent appearance with no render properties set.
                    // Any later entries are not shown.
                    if (appearance.HavePropertiesBeenSet(AppearancePropFlags.AllRender) == false)
					{
						break;
					}

                    // Recent styles beyond the number of labels are skipped, although the loop
                    // still reads them.
                    if (l < this.RecentStyleLabels.Count)
                    {
                        var resentStyleLabel = this.RecentStyleLabels[l];
                        l++;

                        resentStyleLabel.Text = ResolvedPreviewText;
                        resentStyleLabel.Enabled = true;
                        resentStyleLabel.Appearance = appearance;
                        resentStyleLabel.HotTrackAppearance = appearance;
                        resentStyleLabel.Tag = recentStyle;
                    }


                }

                int num = l;
                this.gbRecent.Text = SR.GetString("ConditionalFormatting_StyleSelector_RecentGroupBoxText");

                if (num > 0)
                {
                    // Display the items
                    this.gbRecent.Visible = true;

                    /*
                     * If there weren't enough items to fill to our max number 
                     * of recent items then make sure the remaining labels 
                     * are represented correctly.
                     */
                    for (int i = num; i < this.styleAppearancesManager.NUMBEROFRECENTSTYLES; i++)
                    {
                        if (i < this.RecentStyleLabels.Count)
                        {
                            this.RecentStyleLabels[i].Enabled = false;
                            this.RecentStyleLabels[i].Appearance = new Appearance();
                            this.RecentStyleLabels[i].Appearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
                        }
                    }
            }
				else
				{
					// Hide the recent appearances item
					// 
					this.gbRecent.Visible = false;
				}

				// Resize the tab control so we don't overlap 
				// the preview label with the "recent items"
				this.ResizeTabControl();
			}
			finally
			{
				this.suspendSelectedStyle = oldSuspendSelectedStyle;
			}
		}
		#endregion // PopulateRecentAppearances

		#region RemoveCustomStyle
		private void RemoveCustomStyle()
		{
			// If the user has a custom style selected
			// select the default style and remove this one
			// 
			if (this.selectedStyle is AppearanceBase)
			{
				DefaultStyle defaultStyle;
				// The boolean result is ignored. Only the out value is used to pick the palette
				// item.
				AppearanceBase defaultAppearanceStyle = this.styleAppearancesManager.GetNextDefaultStyle();
				this.styleAppearancesManager.IsDefaultStyle(defaultAppearanceStyle, out defaultStyle);

				// Select the item in the list view
				// 
				this.SetSelectedStyle(defaultStyle, false, true);

				// Find the item
				foreach (UltraListViewItem item in this.lvDefaultPalette.Items)
				{
					DefaultStyle itemStyle = (DefaultStyle)item.Tag;

					if (itemStyle == defaultStyle)
					{
						item.Activate();

						try
						{
							this.suspendListViewItemSelectedProcessing = true;
							this.lvDefaultPalette.SelectedItems.Add(item);
						}
						finally
						{
							this.suspendListViewItemSelectedProcessing = false;
						}

						break;
					}
				}

				this.PopulateRecentAppearances();
			}
		}
		#endregion // RemoveCustomStyle

		#region ResetPreview
		private void ResetPreview()
		{
			UltraLabel label = this.lblPreview;
			label.ResetAppearance();
			// The reset clears the back color, so the window color set in the designer is applied
			// again.
			label.Appearance.BackColor = SystemColors.Window;
		}
		#endregion // ResetPreview

		#region SetSelectedStyle
		private void SetSelectedStyle(object styleValue, bool closeupOwner, bool addToRecent)
		{
			// The guard stops re-entry. Clearing the palette selection below can raise
			// lv_ItemSelectionChanged, which calls back into the SelectedStyle setter. While the
			// flag is set, any nested call returns at once.
			if (this.suspendSelectedStyle)
				return;

			// The previous flag value is restored in finally rather than reset to false, so a call
			// made while an outer caller holds the guard leaves it held.
			bool oldSuspendSelectedStyle = this.suspendSelectedStyle;
			this.suspendSelectedStyle = true;

			try
			{

				// Reference comparison on object. A DefaultStyle that is boxed again always counts
				// as a change, even when the enum value is the same.
				if (this.selectedStyle != styleValue)
				{
					// Update the selection value and Preview label
					// 
					this.selectedStyle = styleValue;

					// These strings must match the tab keys set in InitializeComponent ("Default"
					// and "CustomStyle"). The indexer looks tabs up by key.
					string resolvedTab = "Default"; //Default

					if (this.selectedStyle is AppearanceBase)
					{
						// The preview and the recent list get a clone, so later edits to the
						// caller's appearance don't leak into either.
						AppearanceBase appearance = (this.selectedStyle as AppearanceBase).Clone() as AppearanceBase;
						this.lblPreview.Appearance = appearance;

						// Add the style to the recent list when requested
						if (addToRecent)
							this.styleAppearancesManager.AddRecentAppearance(appearance);

						// A custom appearance has no palette item, so any palette selection is
						// cleared to keep only one style shown as selected.
						this.lvDefaultPalette.SelectedItems.Clear();
						resolvedTab = "CustomStyle"; //Custom
					}
					else
					{
						// Make sure no item is actually selected - otherwise we end up 
						// with mutliple selected items
						if (this.selectedStyle == null)
							this.lvDefaultPalette.SelectedItems.Clear();

						// Add the style to the recent list when requested
						if (addToRecent && this.selectedStyle is DefaultStyle)
							this.styleAppearancesManager.AddRecentAppearance(this.styleAppearancesManager.GetDefaultAppearance((DefaultStyle)this.selectedStyle));

						// Reset the preview label so it uses the default values from the 
						// grids (so we can see the item directly)
						this.ResetPreview();
					}

					this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[resolvedTab];

					// Fire a public event
					// 
					this.OnSelectedStyleChanged();
				}

				// Close up the drop down (the default is to do that)
				// 
				if (closeupOwner && this.selectedStyle != null && this.owner != null && this.owner.IsDroppedDown)
					this.owner.CloseUp();
			}
			finally
			{
				this.suspendSelectedStyle = oldSuspendSelectedStyle;
			}
		}
		#endregion // SetSelectedStyle

		#region ShowCustomStyleDialog
		private void ShowCustomStyleDialog()
		{
            string cellText = String.Empty;
            string conditionType = string.Empty;

            // Set the cell text value for displaying as an example to the user
            if (owner != null)
            {
                Control parent = owner.Parent;
                while (parent != null)
                {
                    // Walks up the parents to the first IStyleSelectorOwner. If there is none, the
                    // dialog gets empty sample text and condition type.
                    IStyleSelectorOwner styleOwner = parent as IStyleSelectorOwner;
                    if (styleOwner != null)
                    {
                        cellText = styleOwner.GetStringRepresentation();
                        conditionType = styleOwner.GetConditionType();
                        break;
                    }
                    parent = parent.Parent;
                }
            }

            using (CustomStyleDialog dlg = new CustomStyleDialog(this.styleAppearancesManager, cellText, conditionType ))
            {
                // Set the dialog values with what we have now
                // 
                AppearanceBase customStyle = null;
                if (this.selectedStyle is DefaultStyle)
                {
                    customStyle = this.styleAppearancesManager.GetDefaultAppearance((DefaultStyle)this.selectedStyle);
                }
                else
                {
                    customStyle = this.selectedStyle as AppearanceBase;
                }

                // The dialog edits a clone, so cancelling leaves the current selection untouched.
                if (customStyle != null)
                    dlg.CustomStyle = customStyle.Clone() as AppearanceBase;

                // Show the dialog and see what happened
                // 
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Accepting the dialog with no render properties set clears the selection to
                    // null.
                    if (dlg.CustomStyle.HavePropertiesBeenSet(AppearancePropFlags.AllRender))
                    {
                        // Make it the selected style (note: this will add it to
                        // the custom views for us).
                        // 
                        AppearanceBase appearance = dlg.CustomStyle;

                        DefaultStyle defaultStyle;
                        // A custom style that matches a preset is stored as that preset rather
                        // than as an appearance.
                        if (this.styleAppearancesManager.IsDefaultStyle(appearance, out defaultStyle))
                            this.SelectedStyle = defaultStyle;
                        else
                            this.SelectedStyle = appearance;
                    }
                    else
                        this.SelectedStyle = null;
                }

                // The recent list is refreshed whether the dialog was accepted or cancelled.
                this.PopulateRecentAppearances();
            }
            }
        #endregion //ShowCustomStyleDialog

        #region ResizeTabControl
        private void ResizeTabControl()
		{
            UltraGroupBox recentGroupBox = this.gbRecent;
            int spacing = 10;
            if (recentGroupBox.Visible)
                spacing += recentGroupBox.Height;

            // With the designer sizes, the palette bottom is 5 + 84 = 89. With the recent group
            // that gives 89 + 10 + 74 + 21 = 194; without it, 89 + 10 + 21 = 120. Changing the
            // height raises SizeChanged, which resizes the drop-down.
            this.ultraTabControl1.Height = this.lvDefaultPalette.Bounds.Bottom + spacing + this.lblPreview.Height;
		}
		#endregion // ResizeTabControl

		#endregion // Private Methods

		#endregion // Methods

		#region Events

        internal event SelectedStyleChangedEventHandler SelectedStyleChanged;
        internal delegate void SelectedStyleChangedEventHandler(object sender, System.EventArgs e);

        #region OnSelectedStyleChanged
        private void OnSelectedStyleChanged()
        {
            if (this.SelectedStyleChanged != null)
                this.SelectedStyleChanged(this, EventArgs.Empty);
        }
        #endregion // OnSelectedStyleChanged
        #endregion // Events
	}
	#endregion // Class StyleSelectorDropDown
}
