/*
 * Copies edits from the property builder's format and toolbar pages into htmlBoxWorking, the
 * editor instance the form changes. The format handlers read the text of the node selected in
 * tvwFormatObjects, pick the style object that node maps to, and write one border, font, color or
 * size value into it; while switchingFormatObjects is set they do nothing. The toolbar handlers
 * keep lvwToolbarItems and htmlBoxWorking.Toolbar.Items in the same order by changing both
 * together. Each list item's Tag is the toolbar item object itself, so the property grid edits
 * that object in place. Most handlers relabel cmdApply with strApply when they change something.
 */
namespace Infragistics.WebUI.WebHtmlEditor
{
    using Infragistics.WebUI.Shared;
    using System;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Windows.Forms;
    using BorderStyle = System.Web.UI.WebControls.BorderStyle;
    using Cursors = Infragistics.WebUI.Shared.Cursors;
    using MenuItem = System.Windows.Forms.MenuItem;
    using ListViewItem = System.Windows.Forms.ListViewItem;

    public partial class PropertyBuilderForm : Form
    {
        /// <summary>
        /// Writes the strikeout check box into the font of the style that the selected format node
        /// maps to. Only the nodes tested below are handled; any other node text, such as
        /// "Toolbar", changes nothing.
        /// </summary>
        private void chkFormatFontStrikeout_CheckedChanged(object sender, EventArgs e)
        {
            // While switchingFormatObjects is true the handler returns at once, so neither the
            // working editor nor the Apply caption is touched.
            if (!this.switchingFormatObjects)
            {
                // The caption is set before the write is tried, so it changes even when the node
                // maps to nothing or the write throws.
                this.cmdApply.Text = this.strApply;
                try
                {
                    string nodeText;
                    // A null SelectedNode throws here; the empty catch below swallows that and any
                    // other exception, leaving the property unchanged.
                    if ((nodeText = this.tvwFormatObjects.SelectedNode.Text) != null)
                    {
                        // "Normal" and "Highlight" share one TabStrip.Font, so strikeout set on
                        // either node shows on both.
                        if ((nodeText == "Normal") || (nodeText == "Highlight"))
                        {
                            this.htmlBoxWorking.TabStrip.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        if (nodeText == "Progress Bar")
                        {
                            this.htmlBoxWorking.ProgressBar.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        if (nodeText == "Pane")
                        {
                            this.htmlBoxWorking.DialogStyle.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        if (nodeText == "Menus")
                        {
                            this.htmlBoxWorking.MenuStyle.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        if (nodeText == "Dropdowns")
                        {
                            this.htmlBoxWorking.DropDownStyle.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        if (nodeText == "Label")
                        {
                            this.htmlBoxWorking.DownlevelLabel.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                            return;
                        }
                        // "Textbox" is the last test and needs no return, because nothing follows
                        // it.
                        if (nodeText == "Textbox")
                        {
                            this.htmlBoxWorking.DownlevelTextArea.Font.Strikeout = this.chkFormatFontStrikeout.Checked;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same node-to-style mapping as the strikeout handler, but it writes Font.Overline. The
        /// two handlers must be changed together if a node is added.
        /// </summary>
        private void chkFormatFontOverline_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    string nodeText;
                    // A null SelectedNode makes this line throw, and the catch below absorbs it.
                    if ((nodeText = this.tvwFormatObjects.SelectedNode.Text) != null)
                    {
                        if ((nodeText == "Normal") || (nodeText == "Highlight"))
                        {
                            this.htmlBoxWorking.TabStrip.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Progress Bar")
                        {
                            this.htmlBoxWorking.ProgressBar.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Pane")
                        {
                            this.htmlBoxWorking.DialogStyle.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Menus")
                        {
                            this.htmlBoxWorking.MenuStyle.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Dropdowns")
                        {
                            this.htmlBoxWorking.DropDownStyle.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Label")
                        {
                            this.htmlBoxWorking.DownlevelLabel.Font.Overline = this.chkFormatFontOverline.Checked;
                            return;
                        }
                        if (nodeText == "Textbox")
                        {
                            this.htmlBoxWorking.DownlevelTextArea.Font.Overline = this.chkFormatFontOverline.Checked;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the border width of the style for the selected node. Every named node has a case,
        /// and unknown text falls through with no change.
        /// </summary>
        private void updownFormatBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    switch (this.tvwFormatObjects.SelectedNode.Text)
                    {
                        case "WebHtmlEditor":
                            // The decimal spinner value is cast to int, which drops any fraction
                            // (2.7 becomes 2), and Unit(int) builds a pixel unit, so 2 gives a 2px
                            // border.
                            this.htmlBoxWorking.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Toolbar":
                            this.htmlBoxWorking.Toolbar.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Text Window":
                            this.htmlBoxWorking.TextWindow.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        // Both tab strip nodes write the same TabStrip.BorderWidth, so the two
                        // always share one width.
                        case "Normal":
                        case "Highlight":
                            this.htmlBoxWorking.TabStrip.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Progress Bar":
                            this.htmlBoxWorking.ProgressBar.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        // All four button-state nodes share ButtonStyle.BorderWidth. Border style
                        // and color, by contrast, keep a separate property for each state.
                        case "Default":
                        case "Mouse Over":
                        case "Mouse Down":
                        case "Mouse Up":
                            this.htmlBoxWorking.ButtonStyle.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Pane":
                            this.htmlBoxWorking.DialogStyle.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Menus":
                            this.htmlBoxWorking.MenuStyle.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Dropdowns":
                            this.htmlBoxWorking.DropDownStyle.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Label":
                            this.htmlBoxWorking.DownlevelLabel.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;

                        case "Textbox":
                            this.htmlBoxWorking.DownlevelTextArea.BorderWidth = new Unit((int) this.updownFormatBorderWidth.Value);
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the border style of the selected node's style object from the combo text. It runs
        /// on every text change, including partial typed text.
        /// </summary>
        private void cboFormatBorderStyle_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    switch (this.tvwFormatObjects.SelectedNode.Text)
                    {
                        case "WebHtmlEditor":
                            // Enum.Parse here is case-sensitive and uses the trimmed text. " Solid
                            // " parses to BorderStyle.Solid, while "Sol" typed halfway throws, and
                            // the catch leaves the old style in place.
                            this.htmlBoxWorking.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Toolbar":
                            this.htmlBoxWorking.Toolbar.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Text Window":
                            this.htmlBoxWorking.TextWindow.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        // Unlike the width handler, "Normal" and "Highlight" write different
                        // properties: BorderStyle here and HighlightBorderStyle below.
                        case "Normal":
                            this.htmlBoxWorking.TabStrip.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Highlight":
                            this.htmlBoxWorking.TabStrip.HighlightBorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Progress Bar":
                            this.htmlBoxWorking.ProgressBar.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        // "Default" writes ButtonStyle.BorderStyle. Each mouse state that follows
                        // has its own property, so the four button nodes can differ.
                        case "Default":
                            this.htmlBoxWorking.ButtonStyle.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Mouse Over":
                            this.htmlBoxWorking.ButtonStyle.MouseOverBorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Mouse Down":
                            this.htmlBoxWorking.ButtonStyle.MouseDownBorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Mouse Up":
                            this.htmlBoxWorking.ButtonStyle.MouseUpBorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Pane":
                            this.htmlBoxWorking.DialogStyle.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Menus":
                            this.htmlBoxWorking.MenuStyle.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Dropdowns":
                            this.htmlBoxWorking.DropDownStyle.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Label":
                            this.htmlBoxWorking.DownlevelLabel.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;

                        case "Textbox":
                            this.htmlBoxWorking.DownlevelTextArea.BorderStyle = (BorderStyle) Enum.Parse(typeof(BorderStyle), this.cboFormatBorderStyle.Text.Trim());
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the border color for the selected node, using the same node-to-property split as
        /// the border style handler, with separate highlight and mouse-state colors.
        /// </summary>
        private void cboFormatBorderColor_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    switch (this.tvwFormatObjects.SelectedNode.Text)
                    {
                        case "WebHtmlEditor":
                            // GetColor turns the trimmed text into a Color. Text it cannot read
                            // throws, and the catch keeps the previous color.
                            this.htmlBoxWorking.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Toolbar":
                            this.htmlBoxWorking.Toolbar.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Text Window":
                            this.htmlBoxWorking.TextWindow.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Normal":
                            this.htmlBoxWorking.TabStrip.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Highlight":
                            this.htmlBoxWorking.TabStrip.HighlightBorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Progress Bar":
                            this.htmlBoxWorking.ProgressBar.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Default":
                            this.htmlBoxWorking.ButtonStyle.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Mouse Over":
                            this.htmlBoxWorking.ButtonStyle.MouseOverBorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Mouse Down":
                            this.htmlBoxWorking.ButtonStyle.MouseDownBorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Mouse Up":
                            this.htmlBoxWorking.ButtonStyle.MouseUpBorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Pane":
                            this.htmlBoxWorking.DialogStyle.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Menus":
                            this.htmlBoxWorking.MenuStyle.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Dropdowns":
                            this.htmlBoxWorking.DropDownStyle.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Label":
                            this.htmlBoxWorking.DownlevelLabel.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;

                        case "Textbox":
                            this.htmlBoxWorking.DownlevelTextArea.BorderColor = this.GetColor(this.cboFormatBorderColor.Text.Trim());
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The first special color applies only when "Menus" is selected and sets
        /// MenuStyle.ImageColumnColor. For any other node the combo's text is ignored, though the
        /// Apply caption still changes.
        /// </summary>
        private void cboFormatSpecialColor1_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    string nodeText;
                    if ((((nodeText = this.tvwFormatObjects.SelectedNode.Text) != null) && (nodeText == "Menus")) && (nodeText == "Menus"))
                    {
                        // For example, "#FF0000" gives red, and "Empty" clears the color through
                        // GetColor.
                        this.htmlBoxWorking.MenuStyle.ImageColumnColor = this.GetColor(this.cboFormatSpecialColor1.Text.Trim());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The second special color also applies only for "Menus" and sets
        /// MenuStyle.MouseOverColor.
        /// </summary>
        private void cboFormatSpecialColor2_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    string nodeText;
                    if ((((nodeText = this.tvwFormatObjects.SelectedNode.Text) != null) && (nodeText == "Menus")) && (nodeText == "Menus"))
                    {
                        this.htmlBoxWorking.MenuStyle.MouseOverColor = this.GetColor(this.cboFormatSpecialColor2.Text.Trim());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The cursor is written only when "Mouse Over" is selected. The parse goes into the
        /// Cursors type aliased from the shared library, case-sensitive on the trimmed text.
        /// </summary>
        private void cboFormatCursor_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    string nodeText;
                    if ((((nodeText = this.tvwFormatObjects.SelectedNode.Text) != null) && (nodeText == "Mouse Over")) && (nodeText == "Mouse Over"))
                    {
                        // Text that names no Cursors member throws, and the catch leaves
                        // ButtonStyle.Cursor unchanged.
                        this.htmlBoxWorking.ButtonStyle.Cursor = (Cursors) Enum.Parse(typeof(Cursors), this.cboFormatCursor.Text.Trim());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes ButtonStyle.ImageWidth whatever node is selected, since no node test is made. The
        /// decimal value is cast to int, so a fractional value is truncated.
        /// </summary>
        private void updownFormatImageWidth_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    this.htmlBoxWorking.ButtonStyle.ImageWidth = (int) this.updownFormatImageWidth.Value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes ButtonStyle.ImageHeight the same way as the width handler, with no node test and
        /// int truncation.
        /// </summary>
        private void updownFormatImageHeight_TextChanged(object sender, EventArgs e)
        {
            if (!this.switchingFormatObjects)
            {
                this.cmdApply.Text = this.strApply;
                try
                {
                    this.htmlBoxWorking.ButtonStyle.ImageHeight = (int) this.updownFormatImageHeight.Value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps combo text to a Color for the format handlers. The word "Empty" is handled first,
        /// and everything else goes to ColorTranslator.FromHtml.
        /// </summary>
        private Color GetColor(string sourceColor)
        {
            // The exact, case-sensitive string "Empty" returns Color.Empty, so the user can clear
            // a color rather than pick one.
            if (sourceColor == "Empty")
            {
                return Color.Empty;
            }
            // FromHtml accepts "#RRGGBB" hex such as "#00FF00" and known color names such as
            // "Red". Other text throws, and each caller catches that.
            return ColorTranslator.FromHtml(sourceColor);
        }

        /// <summary>
        /// Shows the first selected list item's Tag, which is the toolbar item object, in the
        /// property grid. When the selection is cleared, the grid keeps the object it last showed.
        /// </summary>
        private void lvwToolbarItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvwToolbarItems.SelectedItems.Count > 0)
            {
                // Because the grid receives the same object that sits in Toolbar.Items, grid edits
                // change the working toolbar directly.
                this.propToolBarItem.SelectedObject = this.lvwToolbarItems.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// When the toolbar panel becomes visible and the list has items, the first item is focused
        /// and selected. Through the selection handler, this also loads that item into the property
        /// grid.
        /// </summary>
        private void panelToolbar_VisibleChanged(object sender, EventArgs e)
        {
            if (this.panelToolbar.Visible && (this.lvwToolbarItems.Items.Count > 0))
            {
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[0].Selected = true;
                this.lvwToolbarItems.Items[0].Focused = true;
            }
        }

        /// <summary>
        /// Grid edits already change the toolbar item in place, so only the Apply caption needs
        /// updating here.
        /// </summary>
        private void propToolBarItem_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.cmdApply.Text = this.strApply;
        }

        /// <summary>
        /// Opens the add-item context menu next to the clicked button. The items themselves are
        /// added by the menu*Type_Click handlers.
        /// </summary>
        private void cmdToolbarAddItem_Click(object sender, EventArgs e)
        {
            // The point is relative to the button passed as sender, which is cast to Control for
            // Show.
            this.cmenuAddToolbarItem.Show((System.Windows.Forms.Control) sender, new Point(-2, 0x18));
            // Makes the toolbar visible when it already holds items. The add handlers also set
            // Visible after each add.
            if (this.htmlBoxWorking.Toolbar.Items.Count > 0)
            {
                this.htmlBoxWorking.Toolbar.Visible = true;
            }
        }

        /// <summary>
        /// Removes the selected entry from both the working toolbar and the list view. When the
        /// list empties, the toolbar is hidden so that an empty bar is not shown. Nothing is
        /// removed when no item is selected.
        /// </summary>
        private void cmdToolbarRemoveItem_Click(object sender, EventArgs e)
        {
            if (this.lvwToolbarItems.SelectedItems.Count > 0)
            {
                this.cmdApply.Text = this.strApply;
                this.htmlBoxWorking.Toolbar.Items.Remove((BaseToolbarItem) this.lvwToolbarItems.SelectedItems[0].Tag);
                // The index is taken before removal so that a neighbour can be selected
                // afterwards. If the last item is selected, the index moves back one so it stays
                // in range once the list shrinks.
                int index = this.lvwToolbarItems.SelectedIndices[0];
                // Trace with 3 items and index 2 selected: index becomes 1, 2 items remain, and
                // item 1, the new last, is selected. With index 0 selected it stays 0, which is
                // now the old second item.
                if (index == (this.lvwToolbarItems.Items.Count - 1))
                {
                    index--;
                }
                // With one item the index becomes -1 here, but the list is then empty and the else
                // branch runs, so the -1 is never used.
                this.lvwToolbarItems.Items.Remove(this.lvwToolbarItems.SelectedItems[0]);
                if (this.lvwToolbarItems.Items.Count > 0)
                {
                    this.lvwToolbarItems.Focus();
                    this.lvwToolbarItems.Items[index].Selected = true;
                }
                else
                {
                    this.htmlBoxWorking.Toolbar.Visible = false;
                }
            }
        }

        /// <summary>
        /// Moves the selected item up one place in both the list view and the working toolbar. It
        /// does this by taking the item above and reinserting it after the selection.
        /// </summary>
        private void cmdToolbarItemUp_Click(object sender, EventArgs e)
        {
            if (this.lvwToolbarItems.SelectedItems.Count > 0)
            {
                if (this.lvwToolbarItems.SelectedIndices[0] > 0)
                {
                    this.cmdApply.Text = this.strApply;
                    // The list view and Toolbar.Items are assumed to hold the same items in the
                    // same order, so one index serves both collections.
                    int selectedIndex = this.lvwToolbarItems.SelectedIndices[0];
                    ListViewItem item = this.lvwToolbarItems.Items[selectedIndex - 1];
                    BaseToolbarItem tag = (BaseToolbarItem) item.Tag;
                    // Trace with [A,B,C] and C at index 2 selected: B is removed to give [A,C],
                    // then inserted at 2 to give [A,C,B], and C is now at 1.
                    this.lvwToolbarItems.Items.Remove(item);
                    this.lvwToolbarItems.Items.Insert(selectedIndex, item);
                    this.lvwToolbarItems.Items[selectedIndex - 1].EnsureVisible();
                    // The toolbar collection gets the same remove-and-insert with B's tag, so its
                    // order keeps matching the list.
                    this.htmlBoxWorking.Toolbar.Items.Remove(tag);
                    this.htmlBoxWorking.Toolbar.Items.Insert(selectedIndex, tag);
                    this.lvwToolbarItems.Focus();
                    this.lvwToolbarItems.Items[selectedIndex - 1].Selected = true;
                }
                else
                {
                    // With the first item already selected nothing moves, and the Apply caption is
                    // left alone; the first item is only reselected.
                    this.lvwToolbarItems.Focus();
                    this.lvwToolbarItems.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves the selected item down one place by taking the item below and reinserting it at
        /// the selected index, in both collections.
        /// </summary>
        private void cmdToolbarItemDown_Click(object sender, EventArgs e)
        {
            if (this.lvwToolbarItems.SelectedItems.Count > 0)
            {
                if (this.lvwToolbarItems.SelectedIndices[0] < (this.lvwToolbarItems.Items.Count - 1))
                {
                    this.cmdApply.Text = this.strApply;
                    int selectedIndex = this.lvwToolbarItems.SelectedIndices[0];
                    ListViewItem item = this.lvwToolbarItems.Items[selectedIndex + 1];
                    BaseToolbarItem tag = (BaseToolbarItem) item.Tag;
                    // Trace with [A,B,C] and A at index 0 selected: B is removed to give [A,C],
                    // then inserted at 0 to give [B,A,C], and A is now at 1.
                    this.lvwToolbarItems.Items.Remove(item);
                    this.lvwToolbarItems.Items.Insert(selectedIndex, item);
                    item.EnsureVisible();
                    this.htmlBoxWorking.Toolbar.Items.Remove(tag);
                    this.htmlBoxWorking.Toolbar.Items.Insert(selectedIndex, tag);
                    this.lvwToolbarItems.Focus();
                    this.lvwToolbarItems.Items[selectedIndex + 1].Selected = true;
                }
                else
                {
                    // With the last item selected nothing moves; the last item is only reselected.
                    this.lvwToolbarItems.Focus();
                    this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                }
            }
        }

        /// <summary>
        /// Adds a button chosen from the context menu. The menu text becomes a ToolbarButtonType
        /// name, and the new button goes into both the list view and the working toolbar.
        /// </summary>
        private void menuButtonType_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            string menuItemText = this.GetMenuItemText(item);
            // A null from GetMenuItemText adds nothing.
            if (menuItemText != null)
            {
                // The generic "button" entry maps to the "custom" member name. Other text is
                // parsed as it is.
                if (menuItemText == "button")
                {
                    menuItemText = "custom";
                }
                // Enum.Parse ignores case here, and there is no catch, so text that names no
                // member throws out of the handler.
                ToolbarButton tag = new ToolbarButton((ToolbarButtonType) Enum.Parse(typeof(ToolbarButtonType), menuItemText, true));
                // The list text comes from GetListItemText applied to the item's ToString, and the
                // Tag holds the same object that is added to Toolbar.Items below.
                ListViewItem listItem = new ListViewItem(this.GetListItemText(tag.ToString()));
                listItem.Tag = tag;
                this.lvwToolbarItems.Items.Add(listItem);
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].EnsureVisible();
                // Selecting the new last item raises the selection handler, which puts the new
                // item into the property grid.
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                // The toolbar item is appended last, matching the list item appended above, so
                // both collections keep the same order.
                this.htmlBoxWorking.Toolbar.Items.Add(tag);
                this.htmlBoxWorking.Toolbar.Visible = true;
                this.cmdApply.Text = this.strApply;
            }
        }

        /// <summary>
        /// Adds a drop-down the same way as the button handler. The generic "dropdown" entry maps
        /// to "custom" in ToolbarDropDownType.
        /// </summary>
        private void menuDropDownType_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            string menuItemText = this.GetMenuItemText(item);
            if (menuItemText != null)
            {
                if (menuItemText == "dropdown")
                {
                    menuItemText = "custom";
                }
                ToolbarDropDown tag = new ToolbarDropDown((ToolbarDropDownType) Enum.Parse(typeof(ToolbarDropDownType), menuItemText, true));
                ListViewItem listItem = new ListViewItem(this.GetListItemText(tag.ToString()));
                listItem.Tag = tag;
                this.lvwToolbarItems.Items.Add(listItem);
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].EnsureVisible();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                this.htmlBoxWorking.Toolbar.Items.Add(tag);
                this.htmlBoxWorking.Toolbar.Visible = true;
                this.cmdApply.Text = this.strApply;
            }
        }

        /// <summary>
        /// Adds an image item. Several menu texts are renamed to ToolbarImageType member names
        /// before parsing.
        /// </summary>
        private void menuImageType_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            string menuItemText = this.GetMenuItemText(item);
            if (menuItemText != null)
            {
                // Mapping: "image" becomes custom, "doublebar||" becomes doubleseparator,
                // "horizontalline" becomes rowseparator, and "singlebar|" becomes separator. Any
                // other text is parsed unchanged, ignoring case.
                if (menuItemText == "image")
                {
                    menuItemText = "custom";
                }
                else if (menuItemText == "doublebar||")
                {
                    menuItemText = "doubleseparator";
                }
                else if (menuItemText == "horizontalline")
                {
                    menuItemText = "rowseparator";
                }
                else if (menuItemText == "singlebar|")
                {
                    menuItemText = "separator";
                }
                ToolbarImage tag = new ToolbarImage((ToolbarImageType) Enum.Parse(typeof(ToolbarImageType), menuItemText, true));
                ListViewItem listItem = new ListViewItem(this.GetListItemText(tag.ToString()));
                listItem.Tag = tag;
                this.lvwToolbarItems.Items.Add(listItem);
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].EnsureVisible();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                this.htmlBoxWorking.Toolbar.Items.Add(tag);
                this.htmlBoxWorking.Toolbar.Visible = true;
                this.cmdApply.Text = this.strApply;
            }
        }

        /// <summary>
        /// Adds a text item, renaming menu text to ToolbarTextType member names before the
        /// case-insensitive parse.
        /// </summary>
        private void menuTextType_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            string menuItemText = this.GetMenuItemText(item);
            if (menuItemText != null)
            {
                // Mapping: "text" becomes custom, "noline" becomes break, and "nobars" becomes
                // tab.
                if (menuItemText == "text")
                {
                    menuItemText = "custom";
                }
                else if (menuItemText == "noline")
                {
                    menuItemText = "break";
                }
                else if (menuItemText == "nobars")
                {
                    menuItemText = "tab";
                }
                ToolbarText tag = new ToolbarText((ToolbarTextType) Enum.Parse(typeof(ToolbarTextType), menuItemText, true));
                ListViewItem listItem = new ListViewItem(this.GetListItemText(tag.ToString()));
                listItem.Tag = tag;
                this.lvwToolbarItems.Items.Add(listItem);
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].EnsureVisible();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                this.htmlBoxWorking.Toolbar.Items.Add(tag);
                this.htmlBoxWorking.Toolbar.Visible = true;
                this.cmdApply.Text = this.strApply;
            }
        }

        /// <summary>
        /// Adds a dialog button, mapping the generic "dialogbutton" entry to "custom" in
        /// ToolbarDialogButtonType.
        /// </summary>
        private void menuDialogButtonType_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            string menuItemText = this.GetMenuItemText(item);
            if (menuItemText != null)
            {
                if (menuItemText == "dialogbutton")
                {
                    menuItemText = "custom";
                }
                // Unlike the other item types, the dialog button is also given htmlBoxComponent
                // when it is built.
                ToolbarDialogButton tag = new ToolbarDialogButton((ToolbarDialogButtonType) Enum.Parse(typeof(ToolbarDialogButtonType), menuItemText, true), this.htmlBoxComponent);
                ListViewItem listItem = new ListViewItem(this.GetListItemText(tag.ToString()));
                listItem.Tag = tag;
                this.lvwToolbarItems.Items.Add(listItem);
                this.lvwToolbarItems.Focus();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].EnsureVisible();
                this.lvwToolbarItems.Items[this.lvwToolbarItems.Items.Count - 1].Selected = true;
                this.htmlBoxWorking.Toolbar.Items.Add(tag);
                this.htmlBoxWorking.Toolbar.Visible = true;
                this.cmdApply.Text = this.strApply;
            }
        }
    }
}
