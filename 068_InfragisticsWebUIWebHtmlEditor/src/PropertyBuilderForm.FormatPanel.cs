/*
 * Drives the format panel of the property builder for one chosen style section. It turns each
 * group of formatting controls on or off for that section, blanks the value fields, and then loads
 * the section's current settings from htmlBoxWorking, the working editor object the rest of the
 * form shares. Six switch statements and one if each test the same section string and govern one
 * control group, so a section can belong to several groups. Any name that no case lists, null
 * included, lands in every default branch. The blanking must run before the loading, since each
 * loading case writes only the fields its section has.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Globalization;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public partial class PropertyBuilderForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Takes the section's display name as selected. Names match exactly and by case, so
		/// "menus" is treated like an unknown section: most controls take their default state and
		/// nothing is loaded. The method returns nothing; it only sets control state and values
		/// from htmlBoxWorking's properties.
		/// </summary>
		private void UpdateFormatPanel(string selected)
		{
			// first we'll enable or disable controls based on what sections need
			// which stuff!

			// allowed formatting is different for each selection - we'll setup our
			// controls to allow the formatting for the selected section
			switch (selected)
			{
				// Sections that have their own text colour, font name and size. Titlebar is here
				// but not in the font-style switch below, which matches its loading case: that
				// case fills a name and a size but no style flags.
				case "Normal":
				case "Highlight":
				case "Progress Bar":
				case "Titlebar":
				case "Pane":
				case "Menus":
				case "Dropdowns":
				case "Label":
				case "Textbox":
					// text properties will be available...
					cboFormatForecolor.Enabled = true;
					cboFormatFontname.Enabled = true;
					cboFormatFontsize.Enabled = true;
					cmdFormatForecolor.Enabled = true;
					break;
				// Everything else loses text styling, including WebHtmlEditor, Toolbar, Text
				// Window, Default and the three mouse states; an unknown or null name ends up here
				// too.
				default:
					cboFormatForecolor.Enabled = false;
					cboFormatFontname.Enabled = false;
					cboFormatFontsize.Enabled = false;
					cmdFormatForecolor.Enabled = false;
					break;
			}
			switch (selected)
			{
				// These four sections have no loading case further down, so for them the panel
				// ends with every value field blank.
				case "Buttons":
				case "Dialogs":
				case "Tabstrip":
				case "Down Level":
					// background color isn't available
					cboFormatBackcolor.Enabled = false;
					cmdFormatBackcolor.Enabled = false;
					break;
				// Every other section, unknown names included, can set a background colour.
				default:
					cboFormatBackcolor.Enabled = true;
					cmdFormatBackcolor.Enabled = true;
					break;
			}
			switch (selected)
			{
				// The same four sections plus Titlebar lose border and size controls. The Titlebar
				// loading case matches this by reading only colours and font fields.
				case "Buttons":
				case "Dialogs":
				case "Tabstrip":
				case "Titlebar":
				case "Down Level":
					// border and dimensions not available
					updownFormatBorderWidth.Enabled = false;
					updownFormatWidth.Enabled = false;
					updownFormatHeight.Enabled = false;
					cboFormatBorderStyle.Enabled = false;
					cboFormatBorderColor.Enabled = false;
					cmdFormatBorderColor.Enabled = false;
					break;
				// Highlight keeps border style and colour but not border width. Its loading case
				// never sets a border width, so that box stays at the 0 written during the reset.
				default:
					if (selected == "Highlight")
					{
						// highlight requires border style but not width
						updownFormatBorderWidth.Enabled = false;
					}
					else
					{
						updownFormatBorderWidth.Enabled = true;
					}
					updownFormatWidth.Enabled = true;
					updownFormatHeight.Enabled = true;
					cboFormatBorderStyle.Enabled = true;
					cboFormatBorderColor.Enabled = true;
					cmdFormatBorderColor.Enabled = true;
					break;
			}
			switch (selected)
			{
				// Mirrors the first list without Titlebar. Each of these eight sections has a
				// loading case that sets all five checkboxes from a Font object.
				case "Normal":
				case "Highlight":
				case "Progress Bar":
				case "Pane":
				case "Menus":
				case "Dropdowns":
				case "Label":
				case "Textbox":
					// font styles are available
					chkFormatFontBold.Enabled = true;
					chkFormatFontItalic.Enabled = true;
					chkFormatFontUnderline.Enabled = true;
					chkFormatFontStrikeout.Enabled = true;
					chkFormatFontOverline.Enabled = true;
					break;
				// The checkboxes are only disabled here, not unchecked, and the reset below leaves
				// them alone. A section without font styles therefore shows whatever checked state
				// the previous section left.
				default:
					chkFormatFontBold.Enabled = false;
					chkFormatFontItalic.Enabled = false;
					chkFormatFontUnderline.Enabled = false;
					chkFormatFontStrikeout.Enabled = false;
					chkFormatFontOverline.Enabled = false;
					break;
			}
			switch (selected)
			{
				// Only Menus and Titlebar get the two extra colour slots. The Menus case loads
				// them with the image column colour and the mouse-over colour.
				case "Menus":
				case "Titlebar":
					// some special colors are available
					cboFormatSpecialColor1.Enabled = true;
					cboFormatSpecialColor2.Enabled = true;
					cmdFormatSpecialColor1.Enabled = true;
					cmdFormatSpecialColor2.Enabled = true;
					break;
				default:
					// no special colors
					cboFormatSpecialColor1.Enabled = false;
					cboFormatSpecialColor2.Enabled = false;
					cmdFormatSpecialColor1.Enabled = false;
					cmdFormatSpecialColor2.Enabled = false;
					break;
			}
			switch (selected)
			{
				// Cursor choice belongs to the three button mouse states only; the Default button
				// state keeps the cursor box disabled.
				case "Mouse Over":
				case "Mouse Down":
				case "Mouse Up":
					// mouse cursors are available
					cboFormatCursor.Enabled = true;
					break;
				// Default, the tab strip sections, the dialog and downlevel sections, and unknown
				// names all keep the cursor box disabled.
				default:
					// mouse cursors not available
					cboFormatCursor.Enabled = false;
					break;
			}

			// An exact match on Buttons is the only way to disable image sizing. Every other name,
			// unknown ones included, enables the image size boxes along with their labels.
			if (selected == "Buttons")
			{
				// button widths aren't used
				lblFormatImageWidth.Enabled = false;
				lblFormatImageHeight.Enabled = false;
				lblFormatpx2.Enabled = false;
				lblFormatpx3.Enabled = false;
				updownFormatImageWidth.Enabled = false;
				updownFormatImageHeight.Enabled = false;
			}
			else
			{
				// these are needed
				lblFormatImageWidth.Enabled = true;
				lblFormatImageHeight.Enabled = true;
				lblFormatpx2.Enabled = true;
				lblFormatpx3.Enabled = true;
				updownFormatImageWidth.Enabled = true;
				updownFormatImageHeight.Enabled = true;
			}

			// now clear out values that can't apply to all
			cboFormatForecolor.Text = "";
			// Blanks every text and numeric value so that a field the next section doesn't own
			// never shows a stale value. For example, switching from Menus to Toolbar leaves the
			// font name empty rather than showing the menu font.
			cboFormatBackcolor.Text = "";
			cboFormatBorderColor.Text = "";
			// Zero is the blank value for the numeric boxes; sections that own a size overwrite it
			// in the loading switch below.
			updownFormatWidth.Value = 0;
			updownFormatHeight.Value = 0;
			updownFormatBorderWidth.Value = 0;
			cboFormatBorderStyle.Text = "";
			cboFormatFontname.Text = "";
			cboFormatFontsize.Text = "";
			cboFormatSpecialColor1.Text = "";
			cboFormatSpecialColor2.Text = "";
			cboFormatCursor.Text = "";
			updownFormatImageWidth.Value = 0;
			updownFormatImageHeight.Value = 0;

			// now fill in based on value from properties
			switch (selected)
			{
				// WebHtmlEditor reads the editor object's own top-level colours, size and border
				// rather than one of its sub-styles.
				case "WebHtmlEditor":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.BackColor);
					// If Width.Value is fractional, Convert.ToInt32 rounds it to the nearest whole
					// number, with halves going to the even neighbour, so 100.5 shows as 100 and
					// 101.5 as 102. A value beyond the Int32 range throws OverflowException; the
					// same conversion repeats for every size below.
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.BorderWidth.Value);
					// The border style is shown as its ToString text, and every case below that
					// has a border fills the style combo the same way.
					cboFormatBorderStyle.Text = htmlBoxWorking.BorderStyle.ToString();
					break;
				// Toolbar has no text colour in the panel, so only background, border and size are
				// loaded and the forecolor box stays blank from the reset.
				case "Toolbar":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.Toolbar.BackColor);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.Toolbar.BorderColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.Toolbar.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.Toolbar.Height.Value);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.Toolbar.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.Toolbar.BorderStyle.ToString();
					break;
				// Text Window loads the same set of fields as Toolbar, read from its own
				// sub-object.
				case "Text Window":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.TextWindow.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.TextWindow.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.TextWindow.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.TextWindow.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.TextWindow.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.TextWindow.BorderStyle.ToString();
					break;
				// Normal is the tab strip's regular look: colours, size, border and the full font
				// all come from TabStrip.
				case "Normal":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.TabStrip.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.TabStrip.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.TabStrip.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.TabStrip.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.TabStrip.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.TabStrip.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.TabStrip.BorderStyle.ToString();

					cboFormatFontname.Text = htmlBoxWorking.TabStrip.Font.Name;
					// Formatting the size with the invariant culture keeps the decimal point
					// fixed. For example, 8.25 stays "8.25" instead of becoming "8,25" on a
					// machine set to a comma-decimal locale.
					cboFormatFontsize.Text = htmlBoxWorking.TabStrip.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.TabStrip.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.TabStrip.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.TabStrip.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.TabStrip.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.TabStrip.Font.Overline;
					break;
				// Highlight takes its colours and border style from the TabStrip Highlight
				// properties. It reuses the strip's normal Width, Height and Font, so both tab
				// states show the same size and typeface.
				case "Highlight":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.TabStrip.HighlightForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.TabStrip.HighlightBackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.TabStrip.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.TabStrip.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.TabStrip.HighlightBorderColor);
					cboFormatBorderStyle.Text = htmlBoxWorking.TabStrip.HighlightBorderStyle.ToString();

					cboFormatFontname.Text = htmlBoxWorking.TabStrip.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.TabStrip.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.TabStrip.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.TabStrip.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.TabStrip.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.TabStrip.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.TabStrip.Font.Overline;
					break;
				case "Progress Bar":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.ProgressBar.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.ProgressBar.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ProgressBar.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ProgressBar.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.ProgressBar.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ProgressBar.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.ProgressBar.BorderStyle.ToString();

					cboFormatFontname.Text = htmlBoxWorking.ProgressBar.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.ProgressBar.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.ProgressBar.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.ProgressBar.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.ProgressBar.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.ProgressBar.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.ProgressBar.Font.Overline;
					break;
				// The four button states share one ButtonStyle. Size, border width and image size
				// come from the same properties in each state, and only the back colour, border
				// colour and border style differ by state.
				case "Default":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.ButtonStyle.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.ButtonStyle.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.ButtonStyle.BorderStyle.ToString();
					updownFormatImageWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageWidth);
					updownFormatImageHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageHeight);
					break;
				case "Mouse Over":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseOverBackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseOverBorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.ButtonStyle.MouseOverBorderStyle.ToString();
					// Only the Mouse Over case reads ButtonStyle.Cursor. Mouse Down and Mouse Up
					// also enable the cursor box, but it keeps the blank text from the reset.
					cboFormatCursor.Text = htmlBoxWorking.ButtonStyle.Cursor.ToString();
					updownFormatImageWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageWidth);
					updownFormatImageHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageHeight);
					break;
				case "Mouse Down":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseDownBackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseDownBorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.ButtonStyle.MouseDownBorderStyle.ToString();
					updownFormatImageWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageWidth);
					updownFormatImageHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageHeight);
					break;
				case "Mouse Up":
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseUpBackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.ButtonStyle.MouseUpBorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.ButtonStyle.MouseUpBorderStyle.ToString();
					updownFormatImageWidth.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageWidth);
					updownFormatImageHeight.Value = System.Convert.ToInt32(htmlBoxWorking.ButtonStyle.ImageHeight);
					break;
				// Titlebar reads dedicated DialogStyle fields for its font name and size rather
				// than a Font object, and sets no checkboxes, matching the font-style switch that
				// disabled them. Its special-colour boxes, enabled above, keep their blank reset
				// values.
				case "Titlebar":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.DialogStyle.TitlebarForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.DialogStyle.TitlebarBackColor);
					cboFormatFontname.Text = htmlBoxWorking.DialogStyle.TitlebarFontName;
					cboFormatFontsize.Text = htmlBoxWorking.DialogStyle.TitlebarFontSize.ToString(CultureInfo.InvariantCulture);
					break;
				// Pane reads DialogStyle's general properties, the same object that Titlebar takes
				// its title fields from.
				case "Pane":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.DialogStyle.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.DialogStyle.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DialogStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.DialogStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.DialogStyle.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DialogStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.DialogStyle.BorderStyle.ToString();
					cboFormatFontname.Text = htmlBoxWorking.DialogStyle.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.DialogStyle.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.DialogStyle.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.DialogStyle.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.DialogStyle.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.DialogStyle.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.DialogStyle.Font.Overline;
					break;
				case "Menus":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.MenuStyle.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.MenuStyle.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.MenuStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.MenuStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.MenuStyle.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.MenuStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.MenuStyle.BorderStyle.ToString();
					cboFormatFontname.Text = htmlBoxWorking.MenuStyle.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.MenuStyle.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.MenuStyle.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.MenuStyle.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.MenuStyle.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.MenuStyle.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.MenuStyle.Font.Overline;
					// Special colour 1 holds the menu's image column colour and special colour 2
					// its mouse-over colour.
					cboFormatSpecialColor1.Text = SetColor(htmlBoxWorking.MenuStyle.ImageColumnColor);
					cboFormatSpecialColor2.Text = SetColor(htmlBoxWorking.MenuStyle.MouseOverColor);
					break;
				// Dropdowns follows the full pattern: colours, size, border and font all come from
				// DropDownStyle.
				case "Dropdowns":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.DropDownStyle.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.DropDownStyle.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DropDownStyle.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.DropDownStyle.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.DropDownStyle.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DropDownStyle.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.DropDownStyle.BorderStyle.ToString();
					cboFormatFontname.Text = htmlBoxWorking.DropDownStyle.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.DropDownStyle.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.DropDownStyle.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.DropDownStyle.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.DropDownStyle.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.DropDownStyle.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.DropDownStyle.Font.Overline;
					break;
				// Label maps to the DownlevelLabel object. The Down Level section itself has no
				// case here, so it stays blank.
				case "Label":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.DownlevelLabel.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.DownlevelLabel.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelLabel.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelLabel.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.DownlevelLabel.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelLabel.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.DownlevelLabel.BorderStyle.ToString();
					cboFormatFontname.Text = htmlBoxWorking.DownlevelLabel.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.DownlevelLabel.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.DownlevelLabel.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.DownlevelLabel.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.DownlevelLabel.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.DownlevelLabel.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.DownlevelLabel.Font.Overline;
					break;
				// Textbox reads the same fields as Label, from DownlevelTextArea. Any name without
				// a case, such as Buttons or an unknown string, leaves every field at its reset
				// value.
				case "Textbox":
					cboFormatForecolor.Text = SetColor(htmlBoxWorking.DownlevelTextArea.ForeColor);
					cboFormatBackcolor.Text = SetColor(htmlBoxWorking.DownlevelTextArea.BackColor);
					updownFormatWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelTextArea.Width.Value);
					updownFormatHeight.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelTextArea.Height.Value);
					cboFormatBorderColor.Text = SetColor(htmlBoxWorking.DownlevelTextArea.BorderColor);
					updownFormatBorderWidth.Value = System.Convert.ToInt32(htmlBoxWorking.DownlevelTextArea.BorderWidth.Value);
					cboFormatBorderStyle.Text = htmlBoxWorking.DownlevelTextArea.BorderStyle.ToString();
					cboFormatFontname.Text = htmlBoxWorking.DownlevelTextArea.Font.Name;
					cboFormatFontsize.Text = htmlBoxWorking.DownlevelTextArea.Font.Size.ToString(CultureInfo.InvariantCulture);
					chkFormatFontBold.Checked = htmlBoxWorking.DownlevelTextArea.Font.Bold;
					chkFormatFontItalic.Checked = htmlBoxWorking.DownlevelTextArea.Font.Italic;
					chkFormatFontUnderline.Checked = htmlBoxWorking.DownlevelTextArea.Font.Underline;
					chkFormatFontStrikeout.Checked = htmlBoxWorking.DownlevelTextArea.Font.Strikeout;
					chkFormatFontOverline.Checked = htmlBoxWorking.DownlevelTextArea.Font.Overline;
					break;

			}

		}
	}
}
