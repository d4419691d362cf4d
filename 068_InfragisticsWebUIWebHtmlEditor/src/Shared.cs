namespace Infragistics.WebUI.WebHtmlEditor
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml;
	using System.Resources;

	using Infragistics.WebUI.Shared;

	/// <summary>
	///		Rendering helpers shared by the editor and its dialogs.
	/// </summary>

	internal class Shared 
	{

		internal static XmlDocument XmlDocument = null;
		private static LocalizationResolver dummyResolver = null;		

		internal const int ForInput = 0;

		internal const int ForButton = 1;

		internal const int ForCheckBox = 2;

		internal const int ForDropDown = 3;

		internal const int ForRadio = 4;
		
		private static string[] FlagsFor = null;
		private static string[] DefaultFor = null;

		internal static void AddStyleAttributes(HtmlTextWriter writer, Style s) 
		{
			if (!s.BackColor.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(s.BackColor));
			if (!s.BorderColor.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, ColorTranslator.ToHtml(s.BorderColor));
			if (s.BorderStyle != BorderStyle.NotSet) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, s.BorderStyle.ToString());
			// Units are written with the invariant culture so a decimal comma from the server
			// culture never ends up in the CSS.
			if (!s.BorderWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, s.BorderWidth.ToString(CultureInfo.InvariantCulture));
			// The CSS class goes out as a class attribute, not a style, so it still applies beside
			// the inline values.
			if (s.CssClass.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, s.CssClass);
			if (!s.ForeColor.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(s.ForeColor));				
			if (!s.Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, s.Height.ToString(CultureInfo.InvariantCulture));			
			if (!s.Width.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, s.Width.ToString(CultureInfo.InvariantCulture));				
		}

		internal static void AddFontAttributes(HtmlTextWriter writer, FontInfo font) 
		{
			string s = string.Empty;
			// Names of one character or less are skipped, and the rest are joined with commas,
			// e.g. {"Arial", "x", "Verdana"} gives "Arial,Verdana".
			for (int i = 0; i < font.Names.Length; i++) 
				if (font.Names[i].Length > 1) 
				{
					if (s.Length > 0) s += ",";
					s += font.Names[i];
				}
			if (s.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, s);			
			
			s = string.Empty;
			// Decorations are space separated; with only Overline set the value starts with a
			// space, which CSS ignores.
			if (font.Underline) s = "underline";
			if (font.Overline) s += " overline";
			if (font.Strikeout) s += " line-through";
			if (s.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, s);
				
			if (font.Bold)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");

			if (font.Italic)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontStyle, "italic");

			if (!font.Size.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, font.Size.ToString(CultureInfo.InvariantCulture));
		}

		// since we are not doing localized resources right now, we just need a dummy resovler instead.
		internal static LocalizationResolver GetDummyResolver() 
		{
			// Built once and then shared by every caller; it uses whatever XmlDocument holds at
			// the first call, and a later change to XmlDocument is not picked up.
			if (dummyResolver == null) 
				dummyResolver = new LocalizationResolver(XmlDocument);
			return dummyResolver;
		}

		internal static string GetStr(string key, StringValueCollection strings, StringValueCollection defStrings) 
		{
			// A null strings collection or an empty entry falls back to defStrings; defStrings
			// must not be null. The result is never null.
			string s = (strings == null) ? null : strings[key];
			if (s == null || s.Length == 0) s = defStrings[key];
			if (s != null) return s;
			return string.Empty;
		}

		internal static void RenderSelect(HtmlTextWriter writer, HtmlBoxDialog dialog, string id, bool vert, bool title, string text)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			// Size 1 renders the select as a drop-down rather than a list box.
			writer.AddAttribute(HtmlTextWriterAttribute.Size, "1");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, "arial,sans-serif");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "11px");
			// The tooltip is built with the drop-down flag, so text is the caption put in for {0}.
			if (title) writer.AddAttribute("title", GetTooltipFor(dialog, text, Shared.ForDropDown));
			writer.RenderBeginTag(HtmlTextWriterTag.Select);

			writer.AddAttribute(HtmlTextWriterAttribute.Value, "default");
			writer.RenderBeginTag(HtmlTextWriterTag.Option);
			// Each option text is looked up in the dialog strings, then the resolver, then an
			// English literal, so an option never renders empty.
			string s = dialog.GetStr("DialogDefault");
			if (s == null || s.Length == 0) s = dialog.Resolver["DialogDefault"];
			// The default option falls back to its key, not to a readable word.
			if (s == null || s.Length == 0) s = "DialogDefault";
			writer.Write(s);
			writer.RenderEndTag();

			// vert picks vertical alignment values (top, middle, bottom, baseline); otherwise
			// horizontal ones (left, right, center). The option values are fixed and are not
			// localized.
			if (vert) 
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, "top");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogTop");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogTop"];
				if (s == null || s.Length == 0) s = "Top";
				writer.Write(s);
				writer.RenderEndTag();

				writer.AddAttribute(HtmlTextWriterAttribute.Value, "middle");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogMiddle");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogMiddle"];
				if (s == null || s.Length == 0) s = "Middle";
				writer.Write(s);
				writer.RenderEndTag();

				writer.AddAttribute(HtmlTextWriterAttribute.Value, "bottom");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogBottom");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogBottom"];
				if (s == null || s.Length == 0) s = "Bottom";
				writer.Write(s);
				writer.RenderEndTag();

				writer.AddAttribute(HtmlTextWriterAttribute.Value, "baseline");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogBaseline");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogBaseline"];
				if (s == null || s.Length == 0) s = "Baseline";
				writer.Write(s);
				writer.RenderEndTag();
			} 
			else 
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, "left");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogLeft");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogLeft"];
				if (s == null || s.Length == 0) s = "Left";
				writer.Write(s);
				writer.RenderEndTag();

				writer.AddAttribute(HtmlTextWriterAttribute.Value, "right");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogRight");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogRight"];
				if (s == null || s.Length == 0) s = "Right";
				writer.Write(s);
				writer.RenderEndTag();

				writer.AddAttribute(HtmlTextWriterAttribute.Value, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				s = dialog.GetStr("DialogCenter");
				if (s == null || s.Length == 0) s = dialog.Resolver["DialogCenter"];
				if (s == null || s.Length == 0) s = "Center";
				writer.Write(s);
				writer.RenderEndTag();
			}

			// Closes the select opened above; every option closed its own tag before this.
			writer.RenderEndTag();
		}


		/// <summary>
		/// Gets the tooltip string to be rendered out based on a passed in flag
		/// according to the control's resolver or a default text.
		/// </summary>
		/// <param name="text">Text that is to be substituted for the {0} in a string, if {0} exists in the string</param>
		/// <param name="type">The type of tooltip desired. Determines which resourcekey will be used.</param>
		/// <returns>The appropriate sting to be rendered out as a tooltip for the object.</returns>
		internal static String GetTooltipFor(BaseChildControl control, String text, int type)
		{
			//if the flags passed in are out of our range then throw an exception
			if (type < 0 || type > 4)
				throw new Exception("The type (last) param of GetResorceTooltip should be in range of 0..4");

			String returnString; 

			// we only want to do this once, its same in each dialog
			if (Shared.FlagsFor == null)
			{
				// Indexes match the ForInput..ForRadio constants, so the order of these keys must
				// follow those values.
				Shared.FlagsFor = new string[5]{"Section508_InputFieldFor", "Section508_ButtonFor", "Section508_CheckBoxFor", "Section508_DropDownFor", "Section508_RadioButtonFor" };
			}

			// Get the Resrouce protion "for " or "button" or whatever
			returnString = control.Resolver[ Shared.FlagsFor[type] ];

			// set it to the default if we didnt find anything in the resources
			if ( ! ( returnString != null && returnString.Length > 0 )  )
			{
				// we only want to do this once because they are the same in all dialogs
				if (Shared.DefaultFor == null)
				{ 
					// Same order as FlagsFor; a default without {0} is returned without the
					// caption.
					Shared.DefaultFor = new string[5]{"Input field for {0}", "{0} button", "Checkbox for {0}", "Dropdown for {0}", "Radio button for {0}" };
				}
				// Reached when the resolver returns null or an empty string; type was already
				// checked to be 0..4, so the index is always in range.
				returnString = Shared.DefaultFor[type];
					
			}
	
			// look for {0} which needs to be substituted
			if (returnString.IndexOf("{0}") >= 0)
			{
				// we need to make sure that there is no colons   
				// for instance a caption could be "Content:"  This which look like
				// Input field for Content:  in English, but we need to remvoe that
				// because the colon then becomes detrimental to the meaning
				returnString = String.Format(returnString, text.Replace(":", " "));
			}
			
			return returnString;
		}
	}
}
