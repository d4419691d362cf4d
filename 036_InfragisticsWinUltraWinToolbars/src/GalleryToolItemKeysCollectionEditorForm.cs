/*
 * Implements a modal dialog for choosing and ordering which items of a gallery tool belong to one
 * key collection. The left list shows candidate items, filtered by the combo box to items in no
 * group or items not already in this collection. The right list mirrors the edited collection. The
 * Add, Remove and move buttons change the collection immediately and then rebuild both lists from
 * it, and SetButtonsEnabledState runs after every change to keep the buttons in step with the
 * current selections.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form editor for editing <see cref="GalleryToolItemKeysCollection"/> objects.
    /// </summary>
    internal class GalleryToolItemKeysCollectionEditorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps the edited collection, builds the controls, overwrites their designer text with
        /// localized strings, fills the filter choices and sets the arrow images on the move
        /// buttons.
        /// </summary>
        public GalleryToolItemKeysCollectionEditorForm(IGalleryToolItemKeysCollectionDesignerInfo collection)
        {
            this.collection = collection;

            InitializeComponent();

            this.LocalizeStrings();

            // The order these two entries are added fixes their meaning: RepopulateAvailableKeys
            // treats index 0 as "not in any group" and any other index as "not in this
            // collection".
            cbFilterType.Items.Add(Infragistics.Shared.SR.GetString("ItemsCollectionEditorDlg_AllItemsNotInAnyGroup"));
            cbFilterType.Items.Add(Infragistics.Shared.SR.GetString("ItemsCollectionEditorDlg_AllItemsNotInThisGroup"));

            this.btMoveUp.Image = this.collection.ToolbarsManager.GetArrowBitmap1(true);
            this.btMoveDown.Image = this.collection.ToolbarsManager.GetArrowBitmap1(false);
        }

        /// <summary>
        /// Creates and lays out the controls. Add, Remove and both move buttons start disabled
        /// until SelectedIndexChanged handlers enable them, and the OK and Cancel buttons only
        /// close the dialog with their DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbFilterType = new System.Windows.Forms.ComboBox();
            this.lbAvailableKeys = new System.Windows.Forms.ListBox();
            this.lbKeysInCollection = new System.Windows.Forms.ListBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.btRemove = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbItemsInCollection = new System.Windows.Forms.Label();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbFilterType
            // 
            this.cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterType.Location = new System.Drawing.Point(8, 40);
            this.cbFilterType.Name = "cbFilterType";
            this.cbFilterType.Size = new System.Drawing.Size(248, 21);
            this.cbFilterType.TabIndex = 0;
            this.cbFilterType.SelectedIndexChanged += new System.EventHandler(this.cbFilterType_SelectedIndexChanged);
            // 
            // lbAvailableKeys
            // 
            this.lbAvailableKeys.IntegralHeight = false;
            this.lbAvailableKeys.Location = new System.Drawing.Point(8, 71);
            this.lbAvailableKeys.Name = "lbAvailableKeys";
            this.lbAvailableKeys.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbAvailableKeys.Size = new System.Drawing.Size(248, 272);
            this.lbAvailableKeys.TabIndex = 1;
            this.lbAvailableKeys.SelectedIndexChanged += new System.EventHandler(this.lbAvailableKeys_SelectedIndexChanged);
            // 
            // lbKeysInCollection
            // 
            this.lbKeysInCollection.IntegralHeight = false;
            this.lbKeysInCollection.Location = new System.Drawing.Point(352, 40);
            this.lbKeysInCollection.Name = "lbKeysInCollection";
            this.lbKeysInCollection.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbKeysInCollection.Size = new System.Drawing.Size(256, 303);
            this.lbKeysInCollection.TabIndex = 2;
            this.lbKeysInCollection.SelectedIndexChanged += new System.EventHandler(this.lbKeysInCollection_SelectedIndexChanged);
            // 
            // btAdd
            // 
            this.btAdd.Enabled = false;
            this.btAdd.Location = new System.Drawing.Point(264, 152);
            this.btAdd.Name = "btAdd";
            this.btAdd.TabIndex = 3;
            this.btAdd.Text = "Add >>";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btRemove
            // 
            this.btRemove.Enabled = false;
            this.btRemove.Location = new System.Drawing.Point(264, 192);
            this.btRemove.Name = "btRemove";
            this.btRemove.TabIndex = 4;
            this.btRemove.Text = "<< Remove";
            this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(448, 352);
            this.btOK.Name = "btOK";
            this.btOK.TabIndex = 5;
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(533, 352);
            this.btCancel.Name = "btCancel";
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Cancel";
            // 
            // lbItemsInCollection
            // 
            this.lbItemsInCollection.Location = new System.Drawing.Point(352, 16);
            this.lbItemsInCollection.Name = "lbItemsInCollection";
            this.lbItemsInCollection.Size = new System.Drawing.Size(240, 23);
            this.lbItemsInCollection.TabIndex = 7;
            this.lbItemsInCollection.Text = "Items in the group";
            // 
            // btMoveUp
            // 
            this.btMoveUp.Enabled = false;
            this.btMoveUp.Location = new System.Drawing.Point(320, 40);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(24, 23);
            this.btMoveUp.TabIndex = 8;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Enabled = false;
            this.btMoveDown.Location = new System.Drawing.Point(320, 72);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(24, 23);
            this.btMoveDown.TabIndex = 8;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Available Items";
            // 
            // GalleryToolItemKeysCollectionEditorForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(618, 382);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                    this.btMoveUp,
                                                                    this.lbItemsInCollection,
                                                                    this.btCancel,
                                                                    this.btOK,
                                                                    this.btRemove,
                                                                    this.btAdd,
                                                                    this.lbKeysInCollection,
                                                                    this.lbAvailableKeys,
                                                                    this.cbFilterType,
                                                                    this.btMoveDown,
                                                                    this.label1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GalleryToolItemKeysCollectionEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Items Collection Editor";
            this.Load += new System.EventHandler(this.GalleryToolItemKeysCollectionEditorForm_Load);
            this.ResumeLayout(false);
        }
        #region Localize Strings

        /// <summary>
        /// Replaces the fixed English captions set in InitializeComponent with resource strings, so
        /// it must run after InitializeComponent.
        /// </summary>
        private void LocalizeStrings()
        {
            this.label1.Text = Infragistics.Shared.SR.GetString("ItemsCollectionEditorDlg_AvailableItems");
            this.lbItemsInCollection.Text = Infragistics.Shared.SR.GetString("ItemsCollectionEditorDlg_ItemsInGroup");
            this.btAdd.Text = Infragistics.Shared.SR.GetString("GroupsCollectionEditorDlg_Add");
            this.btRemove.Text = Infragistics.Shared.SR.GetString("GroupsCollectionEditorDlg_Remove");
            this.btOK.Text = Infragistics.Shared.SR.GetString("GroupsCollectionEditorDlg_OK");
            this.btCancel.Text = Infragistics.Shared.SR.GetString("GroupsCollectionEditorDlg_Cancel");
		}

        #endregion //Localize Strings
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btRemove;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ListBox lbAvailableKeys;
        private System.Windows.Forms.ListBox lbKeysInCollection;
        private System.Windows.Forms.Label lbItemsInCollection;
        private System.Windows.Forms.ComboBox cbFilterType;
        private System.Windows.Forms.Button btMoveUp;
        private System.Windows.Forms.Button btMoveDown;
        /// <summary>
        /// The collection being edited. Each button writes to it at once, and both list boxes are
        /// rebuilt from it and from its GalleryTool.
        /// </summary>
        private IGalleryToolItemKeysCollectionDesignerInfo collection;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Methods

        #region Private Methods

        /// <summary>
        /// Removes from the candidate list every item that appears in the given group. After a
        /// removal, i is stepped back so the same group entry is looked up again, and a further
        /// copy of it is removed before moving on.
        /// </summary>
        private static void RemoveItemsContainedInGroup(List<IGalleryToolItemDesignerInfo> items, IGalleryToolItemKeysCollectionDesignerInfo groupItems)
        {
            for (int i = 0; i < groupItems.Count; i++)
            {
                IGalleryToolItemDesignerInfo item = groupItems[i];
                int index = items.IndexOf(item);
                if (index >= 0)
                {
                    items.RemoveAt(index);
                    i--;
                }
            }
        }

        /// <summary>
        /// Rebuilds the left list from all of the gallery's items, minus those excluded by the
        /// current filter choice. Rebuilding clears its selection, so callers that want to keep a
        /// selection must restore it afterwards.
        /// </summary>
        private void RepopulateAvailableKeys()
        {
            List<IGalleryToolItemDesignerInfo> items = new List<IGalleryToolItemDesignerInfo>();
            foreach (IGalleryToolItemDesignerInfo item in this.collection.GalleryTool.Items)
                items.Add(item);

            if (cbFilterType.SelectedIndex == 0)
            {
                foreach (IGalleryToolItemGroupDesignerInfo group in this.collection.GalleryTool.GetAllGroups())
                    RemoveItemsContainedInGroup(items, group.Items);
            }
            else
                RemoveItemsContainedInGroup(items, this.collection);

            this.lbAvailableKeys.BeginUpdate();
            this.lbAvailableKeys.Items.Clear();
            this.lbAvailableKeys.Items.AddRange(items.ToArray());
            this.lbAvailableKeys.EndUpdate();
            this.SetButtonsEnabledState();
        }

        /// <summary>
        /// Rebuilds the right list from the collection in its current order, so list indexes match
        /// collection indexes, which the move handlers depend on.
        /// </summary>
        private void RepopulateGroupKeys()
        {
            this.lbKeysInCollection.BeginUpdate();
            this.lbKeysInCollection.Items.Clear();
            foreach (IGalleryToolItemDesignerInfo item in this.collection)
                lbKeysInCollection.Items.Add(item);
            this.lbKeysInCollection.EndUpdate();
            this.SetButtonsEnabledState();
        }

        /// <summary>
        /// Enables Add when anything on the left is selected. Moving is blocked when the selection
        /// touches an end; for example, with 5 items and {0,2} selected, Up is disabled and Down is
        /// enabled, and with {1,4} selected, Down is disabled.
        /// </summary>
        private void SetButtonsEnabledState()
        {
            this.btAdd.Enabled = lbAvailableKeys.SelectedItems.Count > 0;
            if (lbKeysInCollection.SelectedItems.Count > 0)
            {
                this.btRemove.Enabled = true;
                this.btMoveUp.Enabled = lbKeysInCollection.SelectedIndices[0] != 0;
                this.btMoveDown.Enabled = lbKeysInCollection.SelectedIndices[lbKeysInCollection.SelectedIndices.Count - 1] != lbKeysInCollection.Items.Count - 1;
            }
            else
                this.btRemove.Enabled = this.btMoveDown.Enabled = this.btMoveUp.Enabled = false;
        }

        #endregion // Private Methods

        #endregion // Methods

        #region Event Handlers

        #region btAdd_Click

        /// <summary>
        /// Adds every selected available item to the collection, then rebuilds both lists and
        /// selects the item now sitting where the first selected one was.
        /// </summary>
        private void btAdd_Click(object sender, System.EventArgs e)
        {
            foreach (IGalleryToolItemDesignerInfo item in lbAvailableKeys.SelectedItems)
                this.collection.Add(item.Key);

            // Read before the lists are rebuilt, because rebuilding clears the selection.
            int index = lbAvailableKeys.SelectedIndices[0];

            this.RepopulateAvailableKeys();
            this.RepopulateGroupKeys();

            // Clamps to the shortened list; with 4 available items and index 3 added, 3 remain and
            // index min(2, 3) = 2 is selected.
            if (lbAvailableKeys.Items.Count > 0)
                lbAvailableKeys.SelectedIndex = Math.Min(lbAvailableKeys.Items.Count - 1, index);

            this.SetButtonsEnabledState();
        }

        #endregion //btAdd_Click

        #region btMoveDown_Click

        /// <summary>
        /// Moves every selected item one place down by removing it and reinserting its key one slot
        /// later, then reselects the items at their new positions.
        /// </summary>
        private void btMoveDown_Click(object sender, System.EventArgs e)
        {
            int[] selectedIndices = new int[lbKeysInCollection.SelectedItems.Count];
            // Works from the last selected item upward; with items 1 and 2 selected, item 2 moves
            // to 3 first and frees the slot, so item 1 can then move to 2 without swapping with
            // it.
            for (int i = lbKeysInCollection.SelectedItems.Count - 1; i >= 0; i--)
            {
                IGalleryToolItemDesignerInfo item = (IGalleryToolItemDesignerInfo)this.lbKeysInCollection.SelectedItems[i];
                int index = this.collection.IndexOf(item);
                selectedIndices[i] = index + 1;
                this.collection.RemoveAt(index);
                this.collection.Insert(index + 1, item.Key);
            }

            // The outer BeginUpdate keeps the list from redrawing until the reselection below is
            // done.
            this.lbKeysInCollection.BeginUpdate();
            this.RepopulateGroupKeys();

            foreach (int index in selectedIndices)
                this.lbKeysInCollection.SetSelected(index, true);

            this.lbKeysInCollection.EndUpdate();
            this.SetButtonsEnabledState();
        }

        #endregion //btMoveDown_Click

        #region btMoveUp_Click

        /// <summary>
        /// Mirrors btMoveDown_Click, moving each selected item one place up and reselecting it
        /// afterwards.
        /// </summary>
        private void btMoveUp_Click(object sender, System.EventArgs e)
        {
            int[] selectedIndices = new int[lbKeysInCollection.SelectedItems.Count];
            // Works from the first selected item downward, so each item moves into a slot that a
            // selected item above it has already left.
            for (int i = 0; i < lbKeysInCollection.SelectedItems.Count; i++)
            {
                IGalleryToolItemDesignerInfo item = (IGalleryToolItemDesignerInfo)this.lbKeysInCollection.SelectedItems[i];
                int index = this.collection.IndexOf(item);
                selectedIndices[i] = index - 1;
                this.collection.RemoveAt(index);
                this.collection.Insert(index - 1, item.Key);
            }

            this.lbKeysInCollection.BeginUpdate();
            this.RepopulateGroupKeys();

            foreach (int index in selectedIndices)
                this.lbKeysInCollection.SetSelected(index, true);

            this.lbKeysInCollection.EndUpdate();
            this.SetButtonsEnabledState();
        }

        #endregion //btMoveUp_Click

        #region btRemove_Click

        /// <summary>
        /// Removes the selected keys from the collection, rebuilds both lists and selects the item
        /// now at the first removed position, clamped to the new length.
        /// </summary>
        private void btRemove_Click(object sender, System.EventArgs e)
        {
            foreach (IGalleryToolItemDesignerInfo item in lbKeysInCollection.SelectedItems)
                this.collection.Remove(item.Key);

            int index = lbKeysInCollection.SelectedIndices[0];

            this.RepopulateAvailableKeys();
            this.RepopulateGroupKeys();

            if (lbKeysInCollection.Items.Count > 0)
                lbKeysInCollection.SelectedIndex = Math.Min(lbKeysInCollection.Items.Count - 1, index);

            this.SetButtonsEnabledState();
        }

        #endregion //btRemove_Click

        #region cbFilterType_SelectedIndexChanged

        /// <summary>
        /// Changing the filter changes which items are candidates, so the left list is rebuilt.
        /// </summary>
        private void cbFilterType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.RepopulateAvailableKeys();
            this.SetButtonsEnabledState();
        }

        #endregion //cbFilterType_SelectedIndexChanged

        #region GalleryToolItemKeysCollectionEditorForm_Load

        /// <summary>
        /// Setting the filter index raises SelectedIndexChanged, which fills the left list, so that
        /// list is already populated before its count is checked below.
        /// </summary>
        private void GalleryToolItemKeysCollectionEditorForm_Load(object sender, System.EventArgs e)
        {
            this.cbFilterType.SelectedIndex = 0;
            this.RepopulateGroupKeys();
            if (lbAvailableKeys.Items.Count > 0)
                this.lbAvailableKeys.SelectedIndex = 0;
        }

        #endregion //GalleryToolItemKeysCollectionEditorForm_Load

        #region lbAvailableKeys_SelectedIndexChanged

        private void lbAvailableKeys_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetButtonsEnabledState();
        }

        #endregion //lbAvailableKeys_SelectedIndexChanged

        #region lbKeysInCollection_SelectedIndexChanged

        private void lbKeysInCollection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetButtonsEnabledState();
        }

        #endregion //lbKeysInCollection_SelectedIndexChanged

        #endregion // Event Handlers

        #region Dispose

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose
    }
}
