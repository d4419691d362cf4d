/*
 * Builds a four-entry context menu (cut, copy, paste, select all) for a masked editor and forwards
 * each click to the editor's matching ContextMenu_ handler. Each time the menu opens, OnOpened
 * recomputes which entries are enabled from the editor's edit-mode flag and the EditInfo of the
 * element being edited, and reloads their captions from the resource strings.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Shared;

	/// <summary>
	/// Context menu offering cut, copy, paste and select all for the masked editor.
	/// </summary>
	internal class EditContextMenu : ContextMenuStrip
	{
		private EditorWithMask maskedEdit;
		private ToolStripMenuItem cutMenuItem;
		private ToolStripMenuItem copyMenuItem;
		private ToolStripMenuItem pasteMenuItem;
		private ToolStripMenuItem selectAllMenuItem;

		/// <summary>
		/// The editor passed in is kept for the menu's lifetime; every click handler and OnOpened
		/// reach it through the MaskedEdit property.
		/// </summary>
		internal EditContextMenu(EditorWithMask maskedEdit)
		{			
			this.maskedEdit = maskedEdit;

			this.Items.Add(cutMenuItem = new ToolStripMenuItem(SR.GetString("EditContextMenuCut"), null, new EventHandler(this.CutEventHandler)));
			this.Items.Add(copyMenuItem = new ToolStripMenuItem(SR.GetString("EditContextMenuCopy"), null, new EventHandler(this.CopyEventHandler)));
			this.Items.Add(pasteMenuItem = new ToolStripMenuItem(SR.GetString("EditContextMenuPaste"), null, new EventHandler(this.PasteEventHandler)));
			this.Items.Add(new ToolStripSeparator());
			this.Items.Add(selectAllMenuItem = new ToolStripMenuItem(SR.GetString("EditContextMenuSelectAll"), null, new EventHandler(this.SelectAllEventHandler)));
		}

		private void CutEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_CutEventHandler();
		}

		private void CopyEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_CopyEventHandler();
		}
		
		private void PasteEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_PasteEventHandler();
		}
		
		private void SelectAllEventHandler(object sender, EventArgs e)
		{
			this.MaskedEdit.ContextMenu_SelectAllEventHandler();
		}

		private EditorWithMask MaskedEdit
		{
			get
			{
				return this.maskedEdit;
			}
		}
        /// <summary>
        /// Raises the <see cref="ContextMenuStrip.Opened"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnOpened(EventArgs e)
        {
            // Every enable expression below tests ei for null, so a missing EditInfo leaves that
            // entry disabled.
            EditInfo ei = this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo;
            
            // paste
            if (null != this.pasteMenuItem)
            {
                // Reading the clipboard can throw, for example when another process holds it open;
                // any exception just disables Paste instead of failing the menu.
                try
                {
                    // Paste needs some clipboard data, edit mode and a writable EditInfo; the
                    // clipboard format is not checked here.
                    this.pasteMenuItem.Enabled = null != Clipboard.GetDataObject() && this.MaskedEdit.IsInEditMode && null != ei && false == ei.ReadOnly;
                }
                catch
                {
                    this.pasteMenuItem.Enabled = false;
                }

                this.pasteMenuItem.Text = SR.GetString("EditContextMenuPaste");
            }

            // copy
            if (null != this.copyMenuItem)
            {
                try
                {
                    this.copyMenuItem.Enabled = this.MaskedEdit.IsInEditMode && null != ei && ei.IsAnyTextSelected;
                }
                catch
                {
                    this.copyMenuItem.Enabled = false;
                }

                this.copyMenuItem.Text = SR.GetString("EditContextMenuCopy");
            }

            // cut
            if (null != this.cutMenuItem)
            {
                try
                {
                    // Cut keeps the same conditions as Copy and also requires that the text is not
                    // read-only.
                    this.cutMenuItem.Enabled = this.MaskedEdit.IsInEditMode && null != ei && ei.IsAnyTextSelected && false == ei.ReadOnly;
                }
                catch
                {
                    this.cutMenuItem.Enabled = false;
                }

                this.cutMenuItem.Text = SR.GetString("EditContextMenuCut");
            }

            // select all
            if (null != this.selectAllMenuItem)
            {
                // Enabled only when something is left unselected: with 10 display chars, start 0
                // and length 10 disables it, while start 0 and length 4 or start 2 enables it.
                this.selectAllMenuItem.Enabled = this.MaskedEdit.IsInEditMode && null != ei && ei.IsInitialized && (ei.SelectionStart > 0 || ei.SelectionLength < ei.GetTotalNumberOfDisplayChars());
                this.selectAllMenuItem.Text = SR.GetString("EditContextMenuSelectAll");
            }

            // The base call, which raises Opened, runs after the states are set, so handlers see
            // the updated entries.
            base.OnOpened(e);
        }
	}
}
