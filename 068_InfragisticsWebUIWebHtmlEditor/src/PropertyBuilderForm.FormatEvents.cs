/*
 * These are the Format-page event handlers of the property builder form: they let the user edit
 * the colors, sizes and fonts of the editor's parts and see each change at once. Every handler
 * first checks the shared switchingFormatObjects flag, so nothing is previewed while that flag is
 * set. Then it uses the text of the node selected in tvwFormatObjects to pick which style object
 * on htmlBoxWorking gets the new value. Each preview also sets cmdApply.Text to strApply. The
 * color buttons open the standard web color builder, seeded with the matching combo's current
 * text, and write the result back into that combo. UpdateFormatSpecial shows either the
 * cursor-size controls or the two extra color pickers, depending on its flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Infragistics.WebUI.WebHtmlEditor;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public partial class PropertyBuilderForm : System.Windows.Forms.Form 
	{
		#region Designer

		

		///		Set properties for Special label/textboxes
		private void UpdateFormatSpecial(bool visible, bool cursor)
		{
			// The label, divider line and first color label follow only the visible flag, because
			// the cursor layout reuses lblFormatSpecialColor1 as its caption. When visible is
			// false, every control in this group is hidden, whatever cursor is.
			lblFormatSpecial.Visible = visible;
			lblFormatSpecialLine.Visible = visible;
			lblFormatSpecialColor1.Visible = visible;
			// The second color pair and the first color picker show only in the color layout. For
			// example, visible=true and cursor=false shows both color combos and buttons and hides
			// the width, height and cursor-style controls.
			cboFormatSpecialColor1. Visible = visible && (!cursor);
			cmdFormatSpecialColor1.Visible = visible && (!cursor);
			lblFormatSpecialColor2.Visible  = visible && (!cursor);
			cboFormatSpecialColor2.Visible  = visible && (!cursor);
			cmdFormatSpecialColor2.Visible  = visible && (!cursor);
			// The image width and height spinners, their px labels and the cursor combo show only
			// in the cursor layout. This is the exact opposite of the color controls above, so the
			// two layouts never show at the same time.
			lblFormatImageWidth.Visible  = visible && cursor;
			updownFormatImageWidth.Visible  = visible && cursor;
			lblFormatpx2.Visible  = visible && cursor;
			lblFormatImageHeight.Visible  = visible && cursor;
			updownFormatImageHeight.Visible  = visible && cursor;
			lblFormatpx3.Visible  = visible && cursor;
			cboFormatCursor.Visible  = visible  && cursor;

			// Change text
			if ( cursor )
			{
				// In the cursor layout, only the heading and the first label get new text, because
				// lblFormatSpecialColor2 is hidden in that layout.
				lblFormatSpecial.Text = "Button";
				lblFormatSpecialColor1.Text = "Cursor Style:";
			}
			else
			{
				// This branch reads SelectedNode.Text, so a node must be selected whenever cursor
				// is false. Any node other than "Titlebar" gets the menu captions.
				if ( tvwFormatObjects.SelectedNode.Text == "Titlebar" )
				{
					lblFormatSpecial.Text = "Title X";
					lblFormatSpecialColor1.Text = "Forecolor";
					lblFormatSpecialColor2.Text = "Back Color";
				}
				else
				{
					lblFormatSpecial.Text = "Menu";
					lblFormatSpecialColor1.Text = "Image column color:";
					lblFormatSpecialColor2.Text = "Mouse over color:";
				}
			}
		}


		/// <summary>
		/// ColorBuilder.BuildColor opens the color picker, seeded with the trimmed combo text. It
		/// returns null when the user cancels, and the check below then leaves the combo as it was.
		/// Assigning Text raises the combo's TextChanged event.
		/// </summary>
		private void cmdFormatForecolor_Click(object sender, System.EventArgs e)
		{
			// Open color builder
			string strColor = cboFormatForecolor.Text.Trim();
			
			// Make the builder
			strColor = System.Web.UI.Design.ColorBuilder.BuildColor(htmlBoxComponent, this, strColor);
			
			// Update
			if ( strColor != null )
				cboFormatForecolor.Text = strColor;
		}

		/// <summary>
		/// Uses the same color-builder steps as the forecolor button, but reads and writes the
		/// background color combo.
		/// </summary>
		private void cmdFormatBackcolor_Click(object sender, System.EventArgs e)
		{
			// Open color builder
			string strColor = cboFormatBackcolor.Text.Trim();
			
			// Make the builder
			strColor = System.Web.UI.Design.ColorBuilder.BuildColor(htmlBoxComponent, this, strColor);
			
			// Update
			if ( strColor != null )
				cboFormatBackcolor.Text = strColor;
		}

		/// <summary>
		/// Uses the same color-builder steps, here for the border color combo.
		/// </summary>
		private void cmdFormatBorderColor_Click(object sender, System.EventArgs e)
		{
			// Open color builder
			string strColor = cboFormatBorderColor.Text.Trim();
			
			// Make the builder
			strColor = System.Web.UI.Design.ColorBuilder.BuildColor(htmlBoxComponent, this, strColor);
			
			// Update
			if ( strColor != null )
				cboFormatBorderColor.Text = strColor;
		}

		/// <summary>
		/// Uses the same color-builder steps for the first color combo of the special group, which
		/// the Titlebar and Menu layouts share.
		/// </summary>
		private void cmdFormatSpecialColor1_Click(object sender, System.EventArgs e)
		{
			// Open color builder
			string strColor = cboFormatSpecialColor1.Text.Trim();
			
			// Make the builder
			strColor = System.Web.UI.Design.ColorBuilder.BuildColor(htmlBoxComponent, this, strColor);
			
			// Update
			if ( strColor != null )
				cboFormatSpecialColor1.Text = strColor;
		}

		/// <summary>
		/// Uses the same color-builder steps for the second color combo of the special group.
		/// </summary>
		private void cmdFormatSpecialColor2_Click(object sender, System.EventArgs e)
		{
			// Open color builder
			string strColor = cboFormatSpecialColor2.Text.Trim();
			
			// Make the builder
			strColor = System.Web.UI.Design.ColorBuilder.BuildColor(htmlBoxComponent, this, strColor);
			
			// Update
			if ( strColor != null )
				cboFormatSpecialColor2.Text = strColor;
		}


		/// <summary>
		/// Previews the forecolor on the style object that matches the selected tree node. Nodes
		/// with no case here, such as "WebHtmlEditor", "Toolbar" or the button states, fall through
		/// the switch and change nothing.
		/// </summary>
		private void cboFormatForecolor_TextChanged(object sender, System.EventArgs e)
		{
			// The flag stops these preview assignments from running while the flag is set.
			if ( ! switchingFormatObjects )	
			{
				// Preview
				try
				{
					// Sets the apply button's caption to strApply, as every preview handler here
					// does. In this handler that step is inside the try, while the later handlers
					// do it before the try.
					cmdApply.Text = strApply;
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
							// GetColor turns the trimmed combo text into the value that is
							// assigned. If GetColor or the assignment throws, the empty catch
							// below swallows the exception and the property keeps its previous
							// value.
							htmlBoxWorking.TabStrip.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Highlight":
							htmlBoxWorking.TabStrip.HighlightForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Titlebar":
							htmlBoxWorking.DialogStyle.TitlebarForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.ForeColor = GetColor(cboFormatForecolor.Text.Trim());
							break;
					}
				}
				catch {}
			}
		}
		

		/// <summary>
		/// Background colors cover more nodes than forecolors: the whole editor, the toolbar, the
		/// text window and each button state each map to their own property.
		/// </summary>
		private void cboFormatBackcolor_TextChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )	
			{
				// Preview
				cmdApply.Text = strApply;
				// Because it sits inside the try, a missing selected node throws a
				// NullReferenceException that the empty catch absorbs, so the handler does
				// nothing.
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "WebHtmlEditor":
							htmlBoxWorking.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Toolbar":
							htmlBoxWorking.Toolbar.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Text Window":
							htmlBoxWorking.TextWindow.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Normal":
							htmlBoxWorking.TabStrip.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Highlight":
							htmlBoxWorking.TabStrip.HighlightBackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						// The four button-state nodes each set a separate background property on
						// ButtonStyle, unlike width and height, which they share.
						case "Default":
							htmlBoxWorking.ButtonStyle.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Mouse Over":
							htmlBoxWorking.ButtonStyle.MouseOverBackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Mouse Down":
							htmlBoxWorking.ButtonStyle.MouseDownBackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Mouse Up":
							htmlBoxWorking.ButtonStyle.MouseUpBackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Titlebar":
							htmlBoxWorking.DialogStyle.TitlebarBackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.BackColor = GetColor(cboFormatBackcolor.Text.Trim());
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Previews the width in the units built below. "Titlebar" has no case, so width changes
		/// are ignored for that node.
		/// </summary>
		private void updownFormatWidth_TextChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )	
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "WebHtmlEditor":
							// The cast drops any fraction of the decimal spinner value, and
							// Unit(int) makes a pixel unit. For example, a value of 120.7 becomes
							// 120px.
							htmlBoxWorking.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Toolbar":
							htmlBoxWorking.Toolbar.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Text Window":
							htmlBoxWorking.TextWindow.Width = new Unit((int)updownFormatWidth.Value);
							break;
						// Both tab-strip nodes write the same TabStrip.Width, so changing the
						// width under "Highlight" also changes it for "Normal".
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Width = new Unit((int)updownFormatWidth.Value);
							break;
						// All four button-state nodes share ButtonStyle.Width, so they always have
						// one common width.
						case "Default":
						case "Mouse Over":
						case "Mouse Down":
						case "Mouse Up":
							htmlBoxWorking.ButtonStyle.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Width = new Unit((int)updownFormatWidth.Value);
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Width = new Unit((int)updownFormatWidth.Value);
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Mirrors the width handler, using updownFormatHeight and Height. The value is cast to
		/// whole pixels in the same way, and the same nodes share one property.
		/// </summary>
		private void updownFormatHeight_TextChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )	
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "WebHtmlEditor":
							htmlBoxWorking.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Toolbar":
							htmlBoxWorking.Toolbar.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Text Window":
							htmlBoxWorking.TextWindow.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Default":
						case "Mouse Over":
						case "Mouse Down":
						case "Mouse Up":
							htmlBoxWorking.ButtonStyle.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Height = new Unit((int)updownFormatHeight.Value);
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Height = new Unit((int)updownFormatHeight.Value);
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Writes the trimmed font name into the selected style's Font.Name. Only the titlebar uses
		/// a separate flat property instead of a Font object.
		/// </summary>
		private void cboFormatFontname_TextChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )	
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Titlebar":
							// The titlebar keeps its font name in its own DialogStyle property,
							// apart from the pane's Font.
							htmlBoxWorking.DialogStyle.TitlebarFontName = cboFormatFontname.Text.Trim();
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Font.Name = cboFormatFontname.Text.Trim();
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Font.Name = cboFormatFontname.Text.Trim();
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Builds a FontUnit from the trimmed combo text. If that constructor throws on text it
		/// cannot parse, the assignment is skipped and the empty catch keeps the earlier size.
		/// </summary>
		private void cboFormatFontsize_TextChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )	
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
						case "Highlight":
							// As with width, "Normal" and "Highlight" share one TabStrip font. A
							// size typed under either node applies to both.
							htmlBoxWorking.TabStrip.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Titlebar":
							htmlBoxWorking.DialogStyle.TitlebarFontSize = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Font.Size = new FontUnit(cboFormatFontsize.Text.Trim());
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// The bold, italic and underline handlers have no "Titlebar" case, so those checkboxes
		/// change nothing while that node is selected.
		/// </summary>
		private void chkFormatFontBold_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )		
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					// The checkbox's Checked state is copied directly into Font.Bold for the
					// matching style, and a node with no case here leaves every style unchanged.
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Font.Bold = chkFormatFontBold.Checked;
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Font.Bold = chkFormatFontBold.Checked;
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Copies the Checked state into Font.Italic, using the same nodes and sharing rules as the
		/// bold handler.
		/// </summary>
		private void chkFormatFontItalic_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects  )	
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Font.Italic = chkFormatFontItalic.Checked;
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Font.Italic = chkFormatFontItalic.Checked;
							break;
					}
				}
				catch {}
			}		
		}

		/// <summary>
		/// Copies the Checked state into Font.Underline. It covers the same set of nodes as bold
		/// and italic and ignores the rest.
		/// </summary>
		private void chkFormatFontUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( ! switchingFormatObjects )
			{
				// Preview
				cmdApply.Text = strApply;
				try
				{
					// Any exception here, including a missing selected node, is swallowed by the
					// empty catch, so the preview simply does not change.
					switch ( tvwFormatObjects.SelectedNode.Text )
					{
						case "Normal":
						case "Highlight":
							htmlBoxWorking.TabStrip.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Progress Bar":
							htmlBoxWorking.ProgressBar.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Pane":
							htmlBoxWorking.DialogStyle.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Menus":
							htmlBoxWorking.MenuStyle.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Dropdowns":
							htmlBoxWorking.DropDownStyle.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Label":
							htmlBoxWorking.DownlevelLabel.Font.Underline = chkFormatFontUnderline.Checked;
							break;
						case "Textbox":
							htmlBoxWorking.DownlevelTextArea.Font.Underline = chkFormatFontUnderline.Checked;
							break;
					}
				}
				catch {}
			} 		
		}
		#endregion

	
	}

}
