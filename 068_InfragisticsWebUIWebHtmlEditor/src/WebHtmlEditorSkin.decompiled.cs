/*
 * Saves a WebHtmlEditor's appearance settings to an XML skin file and applies such a file back
 * onto the same editor. SaveSkin reads the editor and its sub-style objects and writes each
 * setting as a text element named after its property, grouped under section elements that can hold
 * a nested Font element. LoadSkin reads the three root attributes, then passes each child of the
 * WebHtmlEditor element to ParseNode, which walks down to the leaf elements and calls
 * InvokeProperty with the section name, the property name and the text. InvokeProperty picks the
 * target object by section name and sets the property through reflection, with ReturnType turning
 * the text into the property's type by its full type name. Loading only works while element names
 * equal public property names and the nesting stays as SaveSkin writes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Saves and loads the visual settings of a WebHtmlEditor as an XML skin file.
	/// </summary>
	internal class Skin
	{
		/// <summary>
		/// Editor that SaveSkin reads from and LoadSkin writes into; it is set once in the
		/// constructor and used by every save and load.
		/// </summary>
		private WebHtmlEditor _HBox;

		/// <summary>
		/// Value of the root's ImageDirectory attribute; LoadSkin also copies it onto the editor.
		/// </summary>
		private string	   _ImageDirectory = "images";

		/// <summary>
		/// Value of the root's name attribute; it starts empty, so a new Skin writes name="".
		/// </summary>
		private string	   _Name = "";

		/// <summary>
		/// Value of the root's previewimage attribute; this class only stores, saves and loads it.
		/// </summary>
		private string	   _PreviewImage = "";

        /// <summary>
        /// Constructor method for Skin
        /// </summary>
        public Skin(WebHtmlEditor htmlBox)
		{
			// No null check here: a null editor makes the first member access in SaveSkin or
			// LoadSkin throw a NullReferenceException.
			_HBox = htmlBox;
		}

        /// <summary>
        /// Write all the Properties of a WebHtmlEditor to an XML file, 
        /// that is reloadable by the LoadSkin method.
        /// </summary>
		public void SaveSkin(string filepath)
		{
			// The file is written in the machine's default ANSI code page, not UTF-8, with no XML
			// declaration (the skin list reads "<skin " as its first bytes), so LoadSkin reads it
			// back with that code page.
			XmlTextWriter textWriter = new XmlTextWriter(filepath, System.Text.Encoding.Default);

			textWriter.Formatting = System.Xml.Formatting.Indented;
			// LoadSkin reads all three root attributes without checking for them, so they are
			// always written, even when empty.
			textWriter.WriteStartElement("skin");
			textWriter.WriteAttributeString("name",_Name);
			textWriter.WriteAttributeString("ImageDirectory",_ImageDirectory);
			textWriter.WriteAttributeString("previewimage",_PreviewImage);

			// Each element name inside this section must equal a public property name on the
			// matching object. LoadSkin finds the property by reflection from the element name, so
			// a renamed element makes loading throw.
			textWriter.WriteStartElement("WebHtmlEditor");

			// Enum values are written by name with ToString, and ReturnType reads them back with
			// Enum.Parse, ignoring case.
			textWriter.WriteElementString("ButtonMode",_HBox.ButtonMode.ToString());
			textWriter.WriteElementString("UseDefaultStyles",_HBox.UseDefaultStyles.ToString());
			textWriter.WriteElementString("TabStripDisplay",_HBox.TabStripDisplay.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteElementString("BackgroundImageName",_HBox.BackgroundImageName);
			// ToHtml gives the name of a named color and "#RRGGBB" otherwise: Color.Red gives
			// "Red" and Color.FromArgb(255,0,0) gives "#FF0000". Color.Empty gives "", which makes
			// an empty element that LoadSkin skips, so the editor keeps its current color.
			textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.BackColor));
			textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ForeColor));
			textWriter.WriteElementString("BorderColor", System.Drawing.ColorTranslator.ToHtml(_HBox.BorderColor));
			textWriter.WriteElementString("BorderStyle", _HBox.BorderStyle.ToString());
			textWriter.WriteElementString("BorderWidth",_HBox.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteElementString("CssClass",_HBox.CssClass);
			// With the invariant culture a 600-pixel Unit is written as "600px", and ReturnType
			// parses it back with the same culture. Unit.Empty writes an empty element that is not
			// applied on load.
			textWriter.WriteElementString("Width",_HBox.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteElementString("Height",_HBox.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteElementString("TopMargin",_HBox.TopMargin.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteElementString("BottomMargin",_HBox.BottomMargin.ToString(System.Globalization.CultureInfo.InvariantCulture));

			// Font has to be a direct child of its section. ParseNode applies a leaf whose parent
			// is Font to the Font of the element above it, here the editor itself.
			textWriter.WriteStartElement("Font");
				// XmlConvert writes "true" or "false". ReturnType maps "true" to true and every
				// text not in its list, "false" included, to false.
				textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.Font.Bold));
				textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.Font.Italic));
				// Font names are joined with commas, for example {"Arial","Verdana"} becomes
				// "Arial,Verdana", and ReturnType splits on commas again. A font name must
				// therefore contain no comma to load back as one entry.
				textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.Font.Names));
				textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.Font.Overline));
				// A FontUnit is written with the invariant culture, e.g. "10pt", to match the
				// invariant FontUnit.Parse in ReturnType.
				textWriter.WriteElementString("Size",_HBox.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.Font.Strikeout));
			textWriter.WriteEndElement(); //WriteEndElement

			// ButtonStyle has no Font child, matching InvokeProperty's ButtonStyle case, which has
			// no font branch.
			textWriter.WriteStartElement("ButtonStyle");
				textWriter.WriteElementString("MouseDownBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseDownBackColor));
				textWriter.WriteElementString("MouseDownBorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseDownBorderColor));
				textWriter.WriteElementString("MouseDownBorderStyle",_HBox.ButtonStyle.MouseDownBorderStyle.ToString());
				textWriter.WriteElementString("MouseOverBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseOverBackColor));
				textWriter.WriteElementString("MouseOverBorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseOverBorderColor));
				textWriter.WriteElementString("MouseOverBorderStyle",_HBox.ButtonStyle.MouseOverBorderStyle.ToString());
				textWriter.WriteElementString("Cursor",_HBox.ButtonStyle.Cursor.ToString());
				textWriter.WriteElementString("MouseUpBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseUpBackColor));
				textWriter.WriteElementString("MouseUpBorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.MouseUpBorderColor));
				textWriter.WriteElementString("MouseUpBorderStyle",_HBox.ButtonStyle.MouseUpBorderStyle.ToString());
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ButtonStyle.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.ButtonStyle.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.ButtonStyle.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.ButtonStyle.CssClass);
				textWriter.WriteElementString("Width",_HBox.ButtonStyle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.ButtonStyle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
			textWriter.WriteEndElement();

			// For ParseNode, leaves of this section sit at depth 2 and leaves of its Font at depth
			// 3.
			textWriter.WriteStartElement("DialogStyle");
				textWriter.WriteElementString("TitlebarBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DialogStyle.TitlebarBackColor));
				textWriter.WriteElementString("TitlebarForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DialogStyle.TitlebarForeColor));
				textWriter.WriteElementString("TitlebarFontSize",_HBox.DialogStyle.TitlebarFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("TitlebarFontName",_HBox.DialogStyle.TitlebarFontName);
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DialogStyle.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DialogStyle.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.DialogStyle.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.DialogStyle.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.DialogStyle.CssClass);
				textWriter.WriteElementString("Width",_HBox.DialogStyle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.DialogStyle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DialogStyle.ForeColor));

				// In ParseNode this Font's leaves take the depth-3 path, which uses the
				// grandparent name, DialogStyle, as the owner.
				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.DialogStyle.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.DialogStyle.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.DialogStyle.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.DialogStyle.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.DialogStyle.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.DialogStyle.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();

			// InvokeProperty looks up DropDownStyle's properties on the base Style type, so only
			// elements that name Style members can be added here.
			textWriter.WriteStartElement("DropDownStyle");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DropDownStyle.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DropDownStyle.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.DropDownStyle.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.DropDownStyle.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.DropDownStyle.CssClass);
				textWriter.WriteElementString("Width",_HBox.DropDownStyle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.DropDownStyle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.DropDownStyle.ForeColor));

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.DropDownStyle.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.DropDownStyle.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.DropDownStyle.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.DropDownStyle.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.DropDownStyle.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.DropDownStyle.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();


			textWriter.WriteStartElement("MenuStyle");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.MenuStyle.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.MenuStyle.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.MenuStyle.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.MenuStyle.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.MenuStyle.CssClass);
				textWriter.WriteElementString("Width",_HBox.MenuStyle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.MenuStyle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.MenuStyle.ForeColor));
				textWriter.WriteElementString("ImageColumnColor",System.Drawing.ColorTranslator.ToHtml(_HBox.MenuStyle.ImageColumnColor));
				textWriter.WriteElementString("MouseOverColor",System.Drawing.ColorTranslator.ToHtml(_HBox.MenuStyle.MouseOverColor));

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.MenuStyle.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.MenuStyle.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.MenuStyle.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.MenuStyle.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.MenuStyle.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.MenuStyle.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();


			// InvokeProperty maps the TabStrip section name to the HtmlBoxTabStrip type.
			textWriter.WriteStartElement("TabStrip");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.TabStrip.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.TabStrip.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.TabStrip.CssClass);
				textWriter.WriteElementString("Width",_HBox.TabStrip.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.TabStrip.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.ForeColor));
				textWriter.WriteElementString("HighlightBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.HighlightBackColor));
				textWriter.WriteElementString("HighlightBorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.HighlightBorderColor));
				textWriter.WriteElementString("HighlightForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TabStrip.HighlightForeColor));
				textWriter.WriteElementString("HighlightBorderStyle",_HBox.TabStrip.HighlightBorderStyle.ToString());
				// Strings are written as they are. A null or empty value makes an empty element,
				// which leaves the property unchanged on load.
				textWriter.WriteElementString("BackgroundImage",_HBox.TabStrip.BackgroundImage);

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.TabStrip.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.TabStrip.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.TabStrip.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.TabStrip.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.TabStrip.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.TabStrip.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();


			// InvokeProperty maps this section to HtmlBoxProgressBar.
			textWriter.WriteStartElement("ProgressBar");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ProgressBar.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ProgressBar.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.ProgressBar.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.ProgressBar.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.ProgressBar.CssClass);
				textWriter.WriteElementString("Width",_HBox.ProgressBar.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.ProgressBar.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ProgressBar.ForeColor));
				textWriter.WriteElementString("Display",_HBox.ProgressBar.Display.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("BoxBackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ProgressBar.BoxBackColor));
				textWriter.WriteElementString("BoxBorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.ProgressBar.BoxBorderColor));
				textWriter.WriteElementString("BoxBorderWidth",_HBox.ProgressBar.BoxBorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("BoxBorderStyle",_HBox.ProgressBar.BoxBorderStyle.ToString());

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.ProgressBar.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.ProgressBar.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.ProgressBar.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.ProgressBar.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.ProgressBar.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.ProgressBar.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();

			// InvokeProperty maps this section to HtmlBoxTextWindow.
			textWriter.WriteStartElement("TextWindow");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TextWindow.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TextWindow.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.TextWindow.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.TextWindow.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.TextWindow.CssClass);
				textWriter.WriteElementString("Width",_HBox.TextWindow.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.TextWindow.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.TextWindow.ForeColor));
				textWriter.WriteElementString("BackgroundImageName",_HBox.TextWindow.BackgroundImageName);
				textWriter.WriteElementString("ShowWindowBorder",XmlConvert.ToString(_HBox.TextWindow.ShowWindowBorder));
				textWriter.WriteElementString("Transparent",XmlConvert.ToString(_HBox.TextWindow.Transparent));

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.TextWindow.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.TextWindow.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.TextWindow.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.TextWindow.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.TextWindow.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.TextWindow.Font.Strikeout));
				textWriter.WriteEndElement();
			textWriter.WriteEndElement();

			// InvokeProperty maps this section to the Toolbar type.
			textWriter.WriteStartElement("Toolbar");
				textWriter.WriteElementString("BackColor",System.Drawing.ColorTranslator.ToHtml(_HBox.Toolbar.BackColor));
				textWriter.WriteElementString("BorderColor",System.Drawing.ColorTranslator.ToHtml(_HBox.Toolbar.BorderColor));
				textWriter.WriteElementString("BorderStyle",_HBox.Toolbar.BorderStyle.ToString());
				textWriter.WriteElementString("BorderWidth",_HBox.Toolbar.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("CssClass",_HBox.Toolbar.CssClass);
				textWriter.WriteElementString("Width",_HBox.Toolbar.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("Height",_HBox.Toolbar.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
				textWriter.WriteElementString("ForeColor",System.Drawing.ColorTranslator.ToHtml(_HBox.Toolbar.ForeColor));
				textWriter.WriteElementString("BackgroundImageForRow",_HBox.Toolbar.BackgroundImageForRow);
				textWriter.WriteElementString("BackgroundImage",_HBox.Toolbar.BackgroundImage);

				textWriter.WriteStartElement("Font");
					textWriter.WriteElementString("Bold",XmlConvert.ToString(_HBox.Toolbar.Font.Bold));
					textWriter.WriteElementString("Italic",XmlConvert.ToString(_HBox.Toolbar.Font.Italic));
					textWriter.WriteElementString("Names",ConvertArrayToString(_HBox.Toolbar.Font.Names));
					textWriter.WriteElementString("Overline",XmlConvert.ToString(_HBox.Toolbar.Font.Overline));
					textWriter.WriteElementString("Size",_HBox.Toolbar.Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
					textWriter.WriteElementString("Strikeout",XmlConvert.ToString(_HBox.Toolbar.Font.Strikeout));
				textWriter.WriteEndElement();

				// Layout comes after the nested Font. ParseNode handles siblings in document
				// order, so this leaf is still a depth-2 property of Toolbar.
				textWriter.WriteElementString("Layout",_HBox.Toolbar.Layout);
			textWriter.WriteEndElement();	//WriteEndElement

			textWriter.WriteEndElement();	//WriteStartElement("WebHtmlEditor");

			// Closes the root skin element; every section above must already be closed.
			textWriter.WriteEndElement();
			// Close flushes the buffered output and releases the file.
			textWriter.Close();
		}

		/// <summary>
		/// Return a String, which is an concatenation of the String[] items seperated by a comma.
		/// Needed for converting the Font.names String[] to a string
		/// </summary>
		private string ConvertArrayToString(string[] al)
		{
			// Starts as null, so an empty array returns null. That writes an empty Names element,
			// which LoadSkin skips. The array itself must not be null, because al.Length is read
			// first.
			string retVal = null;

			for(int i=0; i<al.Length; i++)
			{
				// The last item is added without a trailing comma and returned at once. For
				// {"Arial","Verdana"}, i=0 gives "Arial," and i=1 returns "Arial,Verdana". A
				// one-item array gives "Arial", because concatenating null with a string yields
				// the string.
				if(i == al.Length - 1)
				{
					return retVal += al[i];
				}
				else
				{
					retVal += al[i] + ",";
				}
			}
			return retVal;
		}


        /// <summary>
        /// Loads an exisiting Skin file and parses all properties into an WebHtmlEditor
        /// object.
        /// </summary>
		public void LoadSkin(string filepath)
		{
			XmlTextReader reader = new XmlTextReader(filepath);
			
			XmlDocument doc= new XmlDocument();
			// With no resolver, the document does not fetch external DTDs or entities that the
			// file refers to.
			doc.XmlResolver = null;
			// The using block closes the file as soon as the document has been built.
			using (System.IO.StreamReader skinReader = new System.IO.StreamReader(filepath, System.Text.Encoding.Default))
				doc.Load(skinReader);
			
			XmlNode root = doc.DocumentElement;
			// A missing root attribute makes the indexer return null and .Value throw. Fields
			// assigned before that point keep their new values.
			this._Name = root.Attributes["name"].Value;
			this._ImageDirectory = root.Attributes["ImageDirectory"].Value;
			// The image directory reaches the editor before any property is parsed, even when the
			// file has no WebHtmlEditor element.
			this._HBox.ImageDirectory = _ImageDirectory;
			this._PreviewImage =  root.Attributes["previewimage"].Value;
			// The "//" query returns the first WebHtmlEditor element anywhere in the document, in
			// document order, not only a child of the root.
			XmlNode html = doc.SelectSingleNode("//" + "WebHtmlEditor");
			
			if (html != null)
			{
				// Each child is either a depth-1 leaf or a section that ParseNode descends into.
				// An exception from any child stops the loop, and properties already set stay set.
				XmlNodeList htmlNode = html.ChildNodes;
				foreach (XmlNode elementNode in htmlNode)
				{
					//Start with Depth 1
					ParseNode(elementNode, 1);
				}
			}
		}

		/// <summary>
		/// Parse the nodes of the given Xml tree recursively by parsing tree's depth.
		/// </summary>
		private void ParseNode(XmlNode node, int depth)
		{
			// Becomes true only when the leaf's parent element is Font.
			bool isFont = false;
			// An empty element such as <Names/> has no children and is skipped, so empty saved
			// values leave the editor unchanged.
			if(node.ChildNodes.Count == 0)
			{
				return;
			}
			else if (node.ChildNodes.Count == 1) 
			{
				// Only a single text child counts as a value. An element whose one child is
				// another element is ignored, not descended into, so a section that holds only one
				// property is not applied.
				if (node.FirstChild.NodeType != XmlNodeType.Text)
				{
					return;
				}
				// Depth says how far the leaf sits below the WebHtmlEditor element and so which
				// ancestor names the owner. Leaves deeper than 3 match no case and are dropped
				// without error.
				switch(depth)
				{
					case 1:
						//Filter out No properties.
						InvokeProperty(node.ParentNode.LocalName, node.LocalName, node.FirstChild.InnerText, false);
						break;

					case 2:
						// Example: WebHtmlEditor/Font/Bold gives ("WebHtmlEditor", "Bold", text,
						// true), and ButtonStyle/Cursor gives ("ButtonStyle", "Cursor", text,
						// false).
						if (node.ParentNode.LocalName == "Font")
						{
							isFont = true;
							InvokeProperty(node.ParentNode.ParentNode.LocalName, node.LocalName, node.FirstChild.InnerText, isFont);
						}
						else
						{
							InvokeProperty(node.ParentNode.LocalName, node.LocalName, node.FirstChild.InnerText, isFont);
						}
						break;
					case 3:
						// Example: DialogStyle/Font/Size has parent Font and grandparent
						// DialogStyle, so isFont is true. A depth-3 leaf under some other parent
						// still goes to the grandparent, but with isFont false.
						if (node.ParentNode.LocalName == "Font")
						{
							isFont = true;
						}
						InvokeProperty(node.ParentNode.ParentNode.LocalName, node.LocalName, node.FirstChild.InnerText, isFont);
						break;

				}
			}
			else
			{
				//Node has at least one childnode connected, which must be parsed.
				foreach (XmlNode childNode in node.ChildNodes) 
				{
					// Each child goes one level deeper. Text nodes among mixed children have no
					// children and return at the first check.
					int newDepth = depth + 1;
					ParseNode(childNode, newDepth);
				}					
			}
		}

		/// <summary>
		/// Invoke the Property by reflection. Here the final Property is set.
		/// </summary>
		private void InvokeProperty(string obj, string prop, string val, bool isFont)
		{
			
			PropertyInfo myObjInfo;
			PropertyInfo myPropInfo;
			FontInfo myFontInfo;

			// An empty value leaves the property unchanged.
			if(val == "") 
			{
				return;
			}
			else 
			{
				string key = obj;
				// obj picks the target object, and every case returns. Reaching the throw at the
				// end means the section name matched no case.
				switch (key)  
				{
					case "WebHtmlEditor":
						if(isFont == true) 
						{
							// Font settings are written onto the existing FontInfo object reached
							// through the Font property. No new font object is assigned.
							myFontInfo = this._HBox.Font;
							// GetProperty returns null when no public property has this name, so
							// an unknown element name throws at .PropertyType before anything is
							// set. The full type name it yields selects the conversion in
							// ReturnType.
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							// SetProperty calls the setter. A read-only property, or a text that
							// ReturnType cannot parse, throws and ends the whole load.
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							myObjInfo = typeof(WebHtmlEditor).GetProperty(prop);
							typeof(WebHtmlEditor).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox, new object[] {ReturnType(val, myObjInfo.PropertyType.FullName)});
						}
						return;

					case "ButtonStyle":
						// With no font branch, a Font inside ButtonStyle would have its leaves
						// looked up as ButtonStyle properties such as "Bold".
						myPropInfo = typeof(ButtonStyle).GetProperty(prop);
						typeof(ButtonStyle).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.ButtonStyle, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						return;

					case "DialogStyle":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.DialogStyle.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							myPropInfo = typeof(DialogStyle).GetProperty(prop);
							typeof(DialogStyle).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.DialogStyle, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						return;

					case "DropDownStyle":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.DropDownStyle.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							// Only members declared on Style are found here, such as BackColor,
							// BorderWidth, CssClass, Width or Height. InvokeMember then calls them
							// on the drop-down style object.
							myPropInfo = typeof(System.Web.UI.WebControls.Style).GetProperty(prop);
							typeof(System.Web.UI.WebControls.Style).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.DropDownStyle, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}			
						return;

					case "MenuStyle":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.MenuStyle.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							myPropInfo = typeof(MenuStyle).GetProperty(prop);
							typeof(MenuStyle).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.MenuStyle, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}			
						return;


					case "TabStrip":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.TabStrip.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							// The TabStrip section name resolves to HtmlBoxTabStrip, not to a type
							// of the same name.
							myPropInfo = typeof(HtmlBoxTabStrip).GetProperty(prop);
							typeof(HtmlBoxTabStrip).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.TabStrip, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						return;


					case "ProgressBar":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.ProgressBar.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							myPropInfo = typeof(HtmlBoxProgressBar).GetProperty(prop);
							typeof(HtmlBoxProgressBar).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.ProgressBar, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						return;

					case "TextWindow":
						if(isFont == true) 
						{
							myFontInfo = this._HBox.TextWindow.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						} 
						else 
						{
							myPropInfo = typeof(HtmlBoxTextWindow).GetProperty(prop);
							typeof(HtmlBoxTextWindow).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.TextWindow, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						return;

					case "Toolbar":
					{
						if(isFont)
						{
							myFontInfo = this._HBox.Toolbar.Font;
							myPropInfo = typeof(FontInfo).GetProperty(prop);
							typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						else
						{
							myPropInfo = typeof(Toolbar).GetProperty(prop);
							typeof(Toolbar).InvokeMember(prop, BindingFlags.SetProperty, null, this._HBox.Toolbar, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						}
						return;
					}
					case "Font":
						// A "Font" owner applies to the editor's own font, the same as the
						// WebHtmlEditor case with isFont set.
						myFontInfo = this._HBox.Font;
						myPropInfo = typeof(FontInfo).GetProperty(prop);
						typeof(FontInfo).InvokeMember(prop, BindingFlags.SetProperty, null, myFontInfo, new object[] {ReturnType(val, myPropInfo.PropertyType.FullName)});
						return;
				}
			}
			// Reached only when obj matches no case. The message lists all four inputs to show
			// which element failed.
			throw new ArgumentException("The following XML data can't be parsed: Object:" + obj + " Property:" + prop + " Value:" + val + " Is a Font:" + isFont.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}


		/// <summary>
		/// Compares the full type name exactly, with case, and returns the parsed value. The
		/// numeric and DateTime parses take no culture argument, so they follow the current thread
		/// culture, unlike the Unit and FontUnit branches. Parse failures throw.
		/// </summary>
		private object ReturnType(string val, string myPropInfo) 
		{
			if (myPropInfo == "System.Byte")
			{
				return byte.Parse(val);

			}

			if (myPropInfo == "System.Char")
			{
				return char.Parse(val);
			}
			
			if (myPropInfo ==  "System.Decimal")
			{
				return decimal.Parse(val);
			}
			
			if (myPropInfo == "System.Double")
			{
				return double.Parse(val);
			}
			
			if (myPropInfo == "System.Int16") 
			{
				return short.Parse(val);
			}
			
			if (myPropInfo == "System.Int32")
			{
				return int.Parse(val);
			} 
			
			if (myPropInfo == "System.Int64") 
			{
				return long.Parse(val);
			}
			
			if (myPropInfo == "System.SByte")
			{
				return sbyte.Parse(val);
			} 
			
			if (myPropInfo == "System.Single")
			{
				return float.Parse(val);
			}
			
			if (myPropInfo == "System.UInt16")
			{
				return ushort.Parse(val);
			}
			
			if (myPropInfo == "System.UInt32")
			{
				return uint.Parse(val);
			}
			
			if (myPropInfo == "System.UInt64")
			{
				return ulong.Parse(val);
			}
			
			if (myPropInfo == "System.DateTime") 
			{
				return DateTime.Parse(val);
			}	
			
			if (myPropInfo == "System.String") 
			{
				return val;
			}
			
			if (myPropInfo == "System.String[]") 
			{
				// "Arial,Verdana" becomes {"Arial","Verdana"}. Spaces and empty entries are kept,
				// so "Arial,,Verdana" gives three items with an empty middle one.
				return val.Split(",".ToCharArray());
			}

			//Special Types with their own conversions.

			if (myPropInfo == "Infragistics.WebUI.WebHtmlEditor.ButtonMode") 
			{
				// ignoreCase is true, so "flat" and "Flat" both parse to the same member name.
				return Enum.Parse(typeof(ButtonMode), val.ToString(), true);
			}

			if (myPropInfo == "Infragistics.WebUI.WebHtmlEditor.UseDefaultStyles") 
			{
				return Enum.Parse(typeof(UseDefaultStyles), val.ToString(), true);
			}	

			if (myPropInfo == "Infragistics.WebUI.Shared.Cursors") 
			{
				return Enum.Parse(typeof(Cursors), val.ToString(), true);
			}

			if (myPropInfo == "System.Web.UI.WebControls.BorderStyle") 
			{
				return Enum.Parse(typeof(BorderStyle), val.ToString(), true);
			}

			if (myPropInfo == "System.Drawing.Color") 
			{
				// Reverses ToHtml, accepting color names like "Red" as well as "#FF0000".
				return ColorTranslator.FromHtml(val);
			}

			if (myPropInfo == "System.Web.UI.WebControls.Unit") 
			{
				// "600px" gives 600 pixels, and a bare "600" also parses as pixels.
				return Unit.Parse(val.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			}

			if (myPropInfo == "System.Web.UI.WebControls.FontUnit") 
			{
				return FontUnit.Parse(val.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			}

			if (myPropInfo == "System.Boolean") 
			{
				// The value is lowercased with the invariant culture, then matched. "True" from
				// Boolean.ToString becomes "true" and returns true, while "no", "0" or any
				// unlisted text returns false. This branch never throws.
				switch (val.ToLower(System.Globalization.CultureInfo.InvariantCulture)) 
				{
					case "+":
					case "1":
					case "ok":
					case "right":
					case "on":
					case "true":
					case "t":
					case "yes":
					case "y":
						return true;
				}
				return false;
			}

			// Any type name not listed above yields null, which is then passed to the property
			// setter.
			return null;
		}
		
		//
		//Some getter and setter methods
		//
		public string ImageDirectory
		{
			get	
			{	return _ImageDirectory;	}
			// Changes only the value SaveSkin writes. The editor's own ImageDirectory is updated
			// only by LoadSkin.
			set	
			{	_ImageDirectory = value;	}
		}

		/// <summary>
		/// Written as the name attribute and replaced by LoadSkin.
		/// </summary>
		public string Name
		{
			get	
			{	return _Name;	}

			set	{	_Name = value;	}
		}

		/// <summary>
		/// Written as the previewimage attribute and replaced by LoadSkin; nothing else here reads
		/// it.
		/// </summary>
		public string PreviewImage
		{
			get	{	return _PreviewImage;	}

			set	{	_PreviewImage = value;	}
		}

	}
}
