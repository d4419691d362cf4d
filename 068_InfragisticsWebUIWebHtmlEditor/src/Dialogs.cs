/*
 * Renders the server-side HTML for four of the HTML editor's popup panels (find and replace,
 * bookmark, horizontal rule and a special-character grid) and defines a style class for their
 * titlebars. Each panel's Render casts its Parent to HtmlBoxDialog and that dialog's Parent to
 * ToolbarDialogButton, takes localized captions from the dialog's GetStr, and writes a table of
 * inputs and buttons. The buttons' onclick scripts call client functions with an action name, and
 * some read field values back by element id, so those ids tie the markup to the script. When the
 * owner editor is Section508Compliant, captions become labels bound to their inputs and controls
 * get title attributes. DialogStyle keeps four titlebar settings in ViewState and extends
 * CopyFrom, Reset, Clear and IsEmpty to cover those keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Writes a four-row table: the find box with Find Next, the replace box with Replace, the
	/// match-case and match-word checkboxes beside Replace All, and Cancel.
	/// </summary>
	internal class FindReplaceDialog : BaseChildControl
	{
		internal FindReplaceDialog( WebHtmlEditor owner ) : base ( owner )
		{	
		}


		//Since we no longer extend from Control, we need to handle our own rendering of children
		protected override void Render(HtmlTextWriter writer)
		{
			// Labels and titles are written only when an owner editor exists and has the flag set;
			// a null owner gives the plain layout.
			bool is508 = this.OwnerEditor != null && this.OwnerEditor.Section508Compliant;
			// Both casts are preconditions: the control must sit in an HtmlBoxDialog whose parent
			// is a ToolbarDialogButton, or an InvalidCastException is thrown before any markup is
			// written.
			HtmlBoxDialog dialog = (HtmlBoxDialog)this.Parent;
			ToolbarDialogButton dial = (ToolbarDialogButton)dialog.Parent;

		
			// All four buttons share one width so they line up. It grows from 80 to 105 when
			// either the Replace All or the Find Next caption is longer than 12 characters, so a
			// 13-character localized caption widens every button, Cancel included.
			string btnWid = "80";
			string btnA = dialog.GetStr("DialogReplaceAll");
			string btnB = dialog.GetStr("DialogFindNext");
			if (btnA.Length > 12 || btnB.Length > 12)
			{
				btnWid = "105";
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				writer.AddAttribute("igf", "d");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
					
				// The label wraps only the caption and points through its for attribute at the
				// input id written in the next cell, so the two ids must stay identical.
				if ( is508 )
				{
					writer.AddAttribute(HtmlTextWriterAttribute.For,"iged_f_fw");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
				}

				string msg;
				msg = dialog.GetStr("DialogFind");
				writer.Write(msg);

				if ( is508 )
				{
					writer.RenderEndTag();
				}
				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");
				// The match-case and match-word checkboxes use the same short id scheme, so ids
				// must stay unique within the page's dialogs.
				writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_f_fw");
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,"1");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"160");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 0));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// The button passes only the action name, formatted with the invariant culture so
				// the script text does not depend on the server culture. Unlike the bookmark and
				// rule dialogs, it passes no field values.
				string onAct="onclick";
				writer.AddAttribute(onAct, string.Format(CultureInfo.InvariantCulture, "iged_act('{0}')", ActionType.FindDialog));

				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");
				writer.AddAttribute(HtmlTextWriterAttribute.Value,btnB);
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,btnWid);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");

				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"25");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,btnB, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.RenderEndTag();

				writer.RenderEndTag();


				// Second row: the replace caption, the replace box and the Replace button, in the
				// same three-column order as the first row.
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				writer.AddAttribute("igf", "d");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				if (is508)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.For,"iged_f_rw");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
				}

				// msg is reused for every caption, so each title call must come after the GetStr
				// that set the caption it describes.
				msg = dialog.GetStr("DialogReplaceWith");
				writer.Write(msg);

				if ( is508 )
				{
					writer.RenderEndTag();
				}

				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");

				writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_f_rw");
				// Tab order runs from 1 to 4: find box, replace box, match case, match word. The
				// buttons get no tabindex.
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,"2");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");

				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,"160");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 0));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				writer.AddAttribute(onAct, string.Format(CultureInfo.InvariantCulture, "iged_act('{0}')", ActionType.ReplaceDialog));

				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

				msg = dialog.GetStr("DialogReplace");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, msg);

				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,btnWid);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");

				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"25");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.RenderEndTag();

				writer.RenderEndTag();

				// This cell spans two rows and two columns. The fourth row's single cell is
				// therefore pushed into the third column, which places Cancel under Replace All.
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				writer.AddAttribute("igf", "d");
				writer.AddAttribute(HtmlTextWriterAttribute.Rowspan,"2");
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan,"2");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				writer.AddAttribute(HtmlTextWriterAttribute.Id, "iged_f_mc");
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,"3");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");
				msg = dialog.GetStr("DialogMatchCase");
				// For the checkboxes the input is written first and its label after it, so the
				// caption appears to the right of the box.
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 2));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				if ( is508 )
				{
					writer.AddAttribute(HtmlTextWriterAttribute.For,"iged_f_mc");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
				}
				writer.Write(msg);
				if ( is508 )
				{
					writer.RenderEndTag();
				}

				// A literal break separates the two checkbox and label pairs inside the same cell.
				writer.Write("<br />");

				writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_f_mw");
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex,"4");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");

				msg = dialog.GetStr("DialogMatchWord");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 2));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				if ( is508 )
				{
					writer.AddAttribute(HtmlTextWriterAttribute.For,"iged_f_mw");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
				}
				writer.Write(msg);
				if ( is508 )
				{
					writer.RenderEndTag();
				}

				writer.RenderEndTag();


				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// Replace All fills the third column of the third row, beside the spanning
				// checkbox cell.
				writer.AddAttribute(onAct, string.Format(CultureInfo.InvariantCulture, "iged_act('{0}')", ActionType.ReplaceAllDialog));
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

				writer.AddAttribute(HtmlTextWriterAttribute.Value,btnA);

				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,btnWid);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"25");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,btnA, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();


				writer.RenderEndTag();

				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				writer.RenderBeginTag(HtmlTextWriterTag.Td);


				// Cancel does not go through the action dispatcher. It calls the client close
				// routine with this dialog's own name, as the bookmark and rule dialogs do with
				// theirs.
				writer.AddAttribute("onclick","iged_closePop('FindReplace')");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");


				msg = dialog.GetStr("DialogCancel");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, msg);
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,btnWid);
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,"11px");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height,"25");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
				writer.RenderEndTag();

				writer.RenderEndTag();

			writer.RenderEndTag();
		}




	}

	/// <summary>
	/// Writes three rows: the bookmark name caption and text box in one cell, a spacer row, and
	/// right-aligned OK and Cancel buttons.
	/// </summary>
	internal class InsertBookmarkDialog : BaseChildControl
	{
		internal InsertBookmarkDialog ( WebHtmlEditor owner ) : base ( owner )
		{	
		}


		//Since we no longer extend from Control, we need to handle our own rendering of children
		protected override void Render(HtmlTextWriter writer)
		{
			bool is508 = this.OwnerEditor != null && this.OwnerEditor.Section508Compliant;
			HtmlBoxDialog dialog = (HtmlBoxDialog)this.Parent;
			ToolbarDialogButton dial = (ToolbarDialogButton)dialog.Parent;

		
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				writer.AddAttribute("igf", "d");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				
				if (is508)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.For, "iged_b_n");
					writer.RenderBeginTag(HtmlTextWriterTag.Label);
				}

				string msg;
				msg = dialog.GetStr("DialogBookmarkName");
				writer.Write(msg);

				if (is508)
				{
					writer.RenderEndTag();
				}

				// The text box is written into the same cell as the caption, after the label has
				// closed.
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
				writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_b_n");
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 0));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.RenderEndTag();
				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// A non-breaking space keeps the spacer cell from collapsing to zero height.
				writer.Write("&nbsp;");
				writer.RenderEndTag();

				writer.RenderEndTag();

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Align,"right");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// OK passes the action name and, as its second argument, the current value of the
				// text box looked up by id. That id must match the one given to the box above.
				writer.AddAttribute("onclick", string.Format(CultureInfo.InvariantCulture, "iged_act('{0}',iged_el('iged_b_n').value)", ActionType.BookmarkDialog));
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

				msg = dialog.GetStr("DialogOK");
				writer.AddAttribute(HtmlTextWriterAttribute.Value,msg);
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();

				writer.Write("&nbsp;&nbsp;&nbsp;");

				// Cancel closes the popup by the name Bookmark rather than sending an action.
				writer.AddAttribute("onclick","iged_closePop('Bookmark')");
				writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");

				msg = dialog.GetStr("DialogCancel");
				writer.AddAttribute(HtmlTextWriterAttribute.Value,msg);
				if ( is508 )
					writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();


				writer.RenderEndTag();

				writer.RenderEndTag();

			writer.RenderEndTag();
		}



	}

	/// <summary>
	/// Writes a four-column grid: width and size on the first row, alignment and colour on the
	/// second, then a full-width solid-line checkbox and a row with OK and Cancel.
	/// </summary>
	internal class InsertRuleDialog : BaseChildControl
	{
		internal InsertRuleDialog( WebHtmlEditor owner ) : base ( owner )
		{
		}


		//Since we no longer extend from Control, we need to handle our own rendering of children
		protected override void Render(HtmlTextWriter writer)
		{
			bool is508 = this.OwnerEditor != null && this.OwnerEditor.Section508Compliant;
			HtmlBoxDialog dialog = (HtmlBoxDialog)this.Parent;
			ToolbarDialogButton dial = (ToolbarDialogButton)dialog.Parent;

			string msg;

			// Cell padding 5 spaces out the caption and field pairs. The table carries the igf
			// marker here, whereas the other dialogs put it on individual cells.
			writer.AddAttribute("igf", "d");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"5");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if ( is508 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "iged_r_w");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			msg = dialog.GetStr("DialogWidth");
			writer.Write(msg);

			if ( is508 )
			{
				writer.RenderEndTag();
			}

			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// The defaults 100% for width and 2 for size are the values OK sends if the user
			// leaves the boxes untouched.
			writer.AddAttribute(HtmlTextWriterAttribute.Value,"100%");

			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_r_w");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"10");

			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 0));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if ( is508 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "iged_r_s");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			msg = dialog.GetStr("DialogSize");
			writer.Write(msg);

			if ( is508 )
			{
				writer.RenderEndTag();
			}

			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Value,"2");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_r_s");
			writer.AddAttribute(HtmlTextWriterAttribute.Size,"10");
			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 0));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if ( is508 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For,"iged_r_al");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			msg = dialog.GetStr("DialogAlign");
			writer.Write(msg);
			if ( is508 )
			{
				writer.RenderEndTag();
			}
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// The alignment drop-down is delegated to the shared select renderer, which receives
			// the id that OK later reads, the 508 flag and the caption for its tooltip.
			Shared.RenderSelect(writer, dialog, "iged_r_al", false, is508, msg);

			writer.RenderEndTag();

			// The colour caption is plain text in both modes. Only the button below gets a title
			// in accessible mode.
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			msg = dialog.GetStr("DialogColor");
			writer.Write(msg);
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// The button hands itself to the client colour drop-down. OK later reads this
			// element's value as the colour, so the chosen colour has to end up in this button's
			// value.
			writer.AddAttribute("onclick", "iged_all._cur._clrDrop(iged_el('iged_r_c1'))");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, "iged_r_c1");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "11px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#F0F0F0");

			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 3));
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			// Column span 4 matches the four cells of the rows above, so the checkbox row runs the
			// full width.
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan,"4");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Type,"checkbox");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"iged_r_sld");

			msg = dialog.GetStr("DialogSolidLine");
			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 2));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			if ( is508 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.For, "iged_r_sld");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
			}
			writer.Write(msg);
			if ( is508 )
			{
				writer.RenderEndTag();
			}

			writer.RenderEndTag();

			writer.RenderEndTag();

			// An empty two-column cell followed by a right-aligned two-column cell keeps the
			// buttons under the right half of the grid.
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Align,"right");
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan,"2");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// OK sends five values in a fixed order after the action name: alignment, width,
			// colour, size, and the checked state of the solid-line box. Swapping the ids here
			// changes which value the client receives in each position.
			writer.AddAttribute("onclick", string.Format(CultureInfo.InvariantCulture, "iged_act('{0}',iged_el('iged_r_al').value,iged_el('iged_r_w').value,iged_el('iged_r_c1').value,iged_el('iged_r_s').value,iged_el('iged_r_sld').checked)", ActionType.RuleDialog));

			writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");
			// These buttons carry ids, unlike the buttons in the other dialogs.
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"hrOK");
			msg = dialog.GetStr("DialogOK");
			writer.AddAttribute(HtmlTextWriterAttribute.Value,msg);
			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.Write("&nbsp;&nbsp;&nbsp;");
			writer.AddAttribute("onclick","iged_closePop('InsertRule')");
			writer.AddAttribute(HtmlTextWriterAttribute.Type,"button");
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"hrCancel");
			msg = dialog.GetStr("DialogCancel");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, msg);
			if ( is508 )
				writer.AddAttribute("title", Infragistics.WebUI.WebHtmlEditor.Shared.GetTooltipFor(dialog,msg, 1));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();


			writer.RenderEndTag();

			writer.RenderEndTag();

			writer.RenderEndTag();
		}
	}

	/// <summary>
	/// Lays out the editor's special-character list as a roughly square grid, with one character
	/// per cell.
	/// </summary>
	internal class SpecialCharacterPicker : BaseChildControl
	{
		internal SpecialCharacterPicker( WebHtmlEditor owner ) : base ( owner )
		{

		}


		protected override void Render(HtmlTextWriter writer)
		{
			// Takes the list from the grandparent button's owner editor, so the same parent chain
			// as the other dialogs is required.
			HtmlBoxDialog dialog = (HtmlBoxDialog)this.Parent;
			ToolbarDialogButton dial = (ToolbarDialogButton)dialog.Parent;

			System.Collections.ArrayList list = dial.OwnerEditor.SpecialCharacterList;

            // The row width is the integer square root of the count: 20 entries give 4 per row
            // over 5 rows, and 10 entries give 3 per row. An empty list gives 0, which is raised
            // to 1.
            int perRow = (int)Math.Sqrt(list.Count);
			if ( perRow < 1 )
				perRow = 1;
			int x = 0;

			string cssClass = String.Empty;
			if ( dialog != null )
			{
				// Uses the dialog's own CSS class and falls back to the editor's DialogStyle class
				// when the dialog has none. If both are empty, no class attribute is written.
				cssClass = dialog.CssClass;
				if ( cssClass.Length == 0 && this.OwnerEditor != null )
					cssClass = this.OwnerEditor.DialogStyle.CssClass;
			}

			if ( cssClass.Length > 0 )
				writer.AddAttribute( HtmlTextWriterAttribute.Class, cssClass );

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"2");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"2");

			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// Every entry must be a string or the foreach cast throws. Each entry is written into
			// its cell as-is, so it may be an entity or markup.
			foreach (string c in list )
			{
				writer.AddAttribute("igf", "l");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write(c);
				writer.RenderEndTag();
				x++;
				// A new row starts after every perRow cells except after the last entry. With 16
				// entries at 4 per row, no empty trailing row is opened.
				if (  ( x % perRow ) == 0  && x != list.Count)
				{
					writer.RenderEndTag();
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				}
			}
			
			// Pads the last row with blank cells. For 10 entries at 3 per row, 10 % 3 is 1, so 2
			// filler cells are added. For an empty list, 0 % 1 is 0, so the table holds one empty
			// row.
			if ( x % perRow != 0 )
			{
				for ( int a = 0; a < perRow - ( x % perRow) ; a++ )
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write("&nbsp;");
					writer.RenderEndTag();
				}
			}
			// Closes the final row and then the table.
			writer.RenderEndTag();
			writer.RenderEndTag();

		}


	}


	/// <summary>
	/// The DialogStyle class allows you to specify the colors and fonts used in the editors dialog windows.
	/// </summary>
	public class DialogStyle : BaseStyle
	{
		internal DialogStyle( StateBag bag ) : base ( bag )
		{
		}

		internal DialogStyle( bool trackViewState ) : base ( trackViewState )
		{
		}

		/// <summary>
		/// Inidcates the background color of titlebar of the toolbar button dropdowns.  It does not apply to popup dialogs.
		/// </summary>
		[LocalizedDescription("LD_DialogStyle_P_TitlebarBackColor")]
		[DefaultValue(typeof(Color),""), NotifyParentProperty(true)]
		public Color TitlebarBackColor
		{
			get
			{
				// A missing key, or a value of another type, reads as Color.Empty, so an unset
				// property and a cleared property look the same here.
				object v = ViewState["TitlebarBackColor"];

				if ( !(v is Color ) )
					return Color.Empty;
				return (Color)v;
			}
			set
			{
				// Assigning Color.Empty still stores a key. CopyFrom treats any stored key as set,
				// so it will copy that empty value over the target's colour.
				ViewState["TitlebarBackColor"] = value;
			}
		}

		/// <summary>
		/// Inidcates the foreground color of the title text of the toolbar button dropdowns.  It does not apply to popup dialogs.
		/// </summary>
		[LocalizedDescription("LD_DialogStyle_P_TitlebarForeColor")]
		[DefaultValue(typeof(Color),""), NotifyParentProperty(true)]
		public Color TitlebarForeColor
		{
			get
			{
				object v = ViewState["TitlebarForeColor"];

				if ( !(v is Color ) )
					return Color.Empty;
				return (Color)v;
			}
			set
			{
				ViewState["TitlebarForeColor"] = value;
			}
		}

		/// <summary>
		/// Indicates the font name of the title text of the toolbar button dropdowns.  It does not apply to popup dialogs.
		/// </summary>
		[LocalizedDescription("LD_DialogStyle_P_TitlebarFontName")]
		[DefaultValue(""), NotifyParentProperty(true)]
		public string TitlebarFontName
		{
			get
			{
				// A missing or non-string entry reads as an empty string.
				object v = ViewState["TitlebarFontName"];

				if ( !(v is string ) )
					return String.Empty;
				return (string)v;
			}
			set
			{
				ViewState["TitlebarFontName"] = value;
			}
		}

		/// <summary>
		/// A FontUnit value indicating the size of the for the title text of the toolbar button dropdowns.  It does not apply to popup dialogs.
		/// </summary>
		[LocalizedDescription("LD_DialogStyle_P_TitlebarFontSize")]
		[DefaultValue(typeof(FontUnit),""), NotifyParentProperty(true)]
		public FontUnit TitlebarFontSize
		{
			get
			{
				// A missing or non-FontUnit entry reads as FontUnit.Empty.
				object v = ViewState["TitlebarFontSize"];

				if ( !(v is FontUnit ) )
					return FontUnit.Empty;
				return (FontUnit)v;
			}
			set
			{
				ViewState["TitlebarFontSize"] = value;
			}
		}

		/// <summary>
		/// Copies settings from another style object.  Only settings that are set on the source object are copied.
		/// </summary>
		/// <param name="s">The style object to copy from.</param>
		public override void CopyFrom(Style s)
		{
			// A null source is ignored. The base settings are copied first, and the titlebar
			// values are copied only when the source is itself a DialogStyle; a plain Style source
			// copies only the base settings.
			if ( s == null )
				return;

			base.CopyFrom (s);

			DialogStyle ds = s as DialogStyle;

			if ( ds == null )
				return;

			// Each test checks whether the key is present, not whether the value is non-empty. An
			// explicitly stored empty value therefore overwrites this object's value.
			if ( ds.ViewState["TitlebarBackColor"] != null )
				this.TitlebarBackColor = ds.TitlebarBackColor;
			if ( ds.ViewState["TitlebarForeColor"] != null )	
				this.TitlebarForeColor = ds.TitlebarForeColor;
			if ( ds.ViewState["TitlebarFontName"] != null )
				this.TitlebarFontName = ds.TitlebarFontName;
			if ( ds.ViewState["TitlebarFontSize"] != null )
				this.TitlebarFontSize = ds.TitlebarFontSize;
		}

		/// <summary>
		/// Resets the values in the style object.
		/// </summary>
		public override void Reset()
		{
			// Reset lets the base reset first and then drops the four titlebar keys. Clear does
			// the same steps in the opposite order.
			base.Reset ();

			if ( ViewState["TitlebarBackColor"] != null )
				ViewState.Remove( "TitlebarBackColor" );
			if ( ViewState["TitlebarForeColor"] != null )	
				ViewState.Remove( "TitlebarForeColor" );
			if ( ViewState["TitlebarFontName"] != null )
				ViewState.Remove( "TitlebarFontName" );
			if ( ViewState["TitlebarFontSize"] != null )
				ViewState.Remove( "TitlebarFontSize" );
		}

		/// <summary>
		/// Clears the settings in the style object.
		/// </summary>
		public override void Clear()
		{
			// Removes the titlebar keys before the base clear runs.
			if ( ViewState["TitlebarBackColor"] != null )
				ViewState.Remove( "TitlebarBackColor" );
			if ( ViewState["TitlebarForeColor"] != null )	
				ViewState.Remove( "TitlebarForeColor" );
			if ( ViewState["TitlebarFontName"] != null )
				ViewState.Remove( "TitlebarFontName" );
			if ( ViewState["TitlebarFontSize"] != null )
				ViewState.Remove( "TitlebarFontSize" );

			base.Clear ();
		}

		/// <summary>
		/// Indicates whether any values setting the style object have been set.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// Any base setting makes the style non-empty.
				if ( base.IsEmpty == false )
					return false;

				// This test checks values, not keys. A key that holds Color.Empty counts as empty
				// here, although CopyFrom would still copy it.
				if ( TitlebarBackColor.IsEmpty && TitlebarForeColor.IsEmpty && TitlebarFontSize.IsEmpty && TitlebarFontName.Length == 0 )
					return true;

				return false;
			}
		}


	}

}
