using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Used to configure a dropdown element to be within the toolbar of the WebHTMLEditor.  
	/// Can be created through code or through the 
	/// <see cref="Infragistics.WebUI.WebHtmlEditor.ToolbarDropDownCollection">ToolbarDropDownCollection</see>.
	/// </summary>
	[ToolboxItem(false)]
	public class ToolbarDropDown : BaseToolbarItem
	{
		#region [Fields]
		private ToolbarDropDownItemCollection _Items;
		private TextDialog _Dialog;
		private bool _doNotWriteAction = false;
		private bool _itemsCreated = false;
		
		internal string ForeColorStr = string.Empty;
		internal string	BackColorStr = string.Empty;
		internal string BorderColorStr = string.Empty;
		internal string FontNameStr = string.Empty;
		internal string FontSizeStr = string.Empty;
		internal string WidthStr = string.Empty;

		private bool isBold = false;
		private bool isItalic = false;
		private string decorationStr = string.Empty;
		private string cssStr = string.Empty;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructor for the ToolbarDropDown class.
		/// </summary>
		public ToolbarDropDown()
        {
			this._Items = new ToolbarDropDownItemCollection(this);
        }
		
		/// <summary>
		/// Constructor to create the object by setting the type when instantiating it.
		/// </summary>
		public ToolbarDropDown(ToolbarDropDownType type)
		{
			this._Items = new ToolbarDropDownItemCollection(this);
			this.Act = (ActionType)type;
		}
		
		#endregion		
		
		#region [Properties]

		#region [NON_RUNTIME---]
		
		/// <summary>
		/// Gets or sets the height for the dropdown element. This can be a Pixel or Percentage value. 
		/// If a value is not provided then the ToolbarElement height is used. Also, 
		/// if a unit <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.Section508Compliant">Section508Compliant</see> is set to true,
		/// a vertical scrollbar will be displayed for the dropdown element when the content overflows the dropdown height.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "")]
		public System.Web.UI.WebControls.Unit DropDownHeight
		{
			get
			{
				object b = ViewState[ "DropDownHeight" ];
				return b == null ? System.Web.UI.WebControls.Unit.Empty : (System.Web.UI.WebControls.Unit)b;
			}
			set
			{
				ViewState[ "DropDownHeight" ] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the width for the dropdown content. This can be a Pixel or Percentage value. 
		/// If a value is not provided then the ToolbarElement width is used.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "")]
		public System.Web.UI.WebControls.Unit DropDownWidth
		{
			get
			{
				object b = ViewState[ "DropDownWidth" ];
				if ( b == null ) 
					return System.Web.UI.WebControls.Unit.Empty;
				
				System.Web.UI.WebControls.Unit o = (System.Web.UI.WebControls.Unit)b;
				return o;
			}
			set
			{
				ViewState[ "DropDownWidth" ] = value;
			}
		}


		/// <summary>
		/// Gets or sets the name of the image file for the dropdown arrow.
		/// (The full path of the image url will be determined by the 
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ImageDirectory">ImageDirectory</see> and
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ThemeName">ThemeName</see> properties of the WebHtmlEditor.)
		/// </summary>
		[NotifyParentProperty(true)] 
		[DefaultValue("")]
		public string ImageName
		{
			get
			{
				object b = ViewState[ "ImageName" ];
				return b is string ? (string)b : string.Empty;
			}
			set
			{
				ViewState[ "ImageName" ] = value;	
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the image file for the "Mouse Over" state of the dropdown arrow.
		/// (The full path of the image url will be determined by the 
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ImageDirectory">ImageDirectory</see> and
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ThemeName">ThemeName</see> properties of the WebHtmlEditor.)
		/// </summary>
		/// <remarks>
		/// If this property is not set, the image set in the <see cref="ImageName"/> 
		/// property will be used to display the Mouse Over state of the dropdown arrow.
		/// </remarks>
		[NotifyParentProperty(true)] 
		[DefaultValue("")]
		public string MouseOverImageName
		{
			get
			{
				object b = ViewState[ "MouseOverImageName" ];
				return b is string ? (string)b : string.Empty;
			}
			set
			{
				ViewState[ "MouseOverImageName" ] = value;	
			}
		}
		
		/// <summary>
		/// Gets or sets the name of the image file for the "Mouse Down" state of the dropdown arrow.
		/// (The full path of the image url will be determined by the 
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ImageDirectory">ImageDirectory</see> and
		/// <see cref="Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor.ThemeName">ThemeName</see> properties of the WebHtmlEditor.)
		/// </summary>
		/// <remarks>
		/// If this property is not set, the image set in the <see cref="MouseOverImageName"/> if it is set
		/// or in the <see cref="ImageName"/> otherwise will be used.
		/// </remarks>
		[NotifyParentProperty(true)] 
		[DefaultValue("")]
		public string MouseDownImageName
		{
			get
			{
				object b = ViewState[ "MouseDownImageName" ];
				return b is string ? (string)b : string.Empty;
			}
			set
			{
				ViewState[ "MouseDownImageName" ] = value;	
			}
		}
		
		/// <summary>
		/// Gets or sets the "title/tooltip" of the dropdown. (This is displayed in the lefthand side of the dropdown element.)
		/// Not used in the client if Section508Compliant is enabled.
		/// </summary>
		[NotifyParentProperty(true)] 
		[DefaultValue("")]
		public string Title
		{
			get
			{
				object b = ViewState[ "Title" ];
				return b is string ? (string)b : string.Empty;
			}
			set
			{
				ViewState[ "Title" ] = value;	
			}
		}
		
		/// <summary>
		/// Gets or sets whether or not to display the items of this dropdown with their custom styles.  
		/// If this property is set to true, then the items of this dropdown element will be displayed with their 
		/// own custom value (ex. Arial) for applicable ToolbarDropDownTypes(FontName, FontSize, and FontFormatting).
		/// </summary>
		/// <example>
		/// For example, if the UseAdvancedDisplay is set to true and the Type is DropDownType.FontName, then 
		/// the items would display as follows:
		/// <list type="bullet">
		/// <item>
		/// <description><b>Arial</b>, <i>Tahoma</i>, <b><i><u>Verdana</u></i></b>, and <i>Times New Roman</i></description>
		/// </item>
		/// </list>
		/// Where the text "Arial" would be in Arial, "Tahoma" would be in Tahoma, etc.  
		/// </example>
		/// <example>
		/// For example, if the UseAdvancedDisplay is set to true and the Type is DropDownType.FontFormatting, then 
		/// the items would display as follows:
		/// <list type="bullet">
		/// <item>
		/// <description>Heading 1, Paragraph 1, Paragraph 2, Address, Formatted, and Heading 2</description>
		/// </item>
		/// </list>
		/// Where the text "Paragraph 1" would be in P format, and "Heading 2" would be in H2 format.
		/// </example>
		[NotifyParentProperty(true)] 
		[DefaultValue(true)]
		public bool UseAdvancedDisplay
		{
			get
			{
				object b = ViewState[ "UseAdvancedDisplay" ];
				return b == null || (bool)b;
			}
			set
			{
				ViewState[ "UseAdvancedDisplay" ] = value;	
			}
		}
		#endregion
		
		#region [RUNTIME----]

		/// <summary>
		/// Gets or sets the type of dropdown.
		/// </summary>
		[NotifyParentProperty( true ), DefaultValue( ToolbarDropDownType.NotSet )]
		public ToolbarDropDownType Type 
		{
			get
			{
				return (ToolbarDropDownType)this.Act;
			}
			set
			{
				this.Act = (ActionType)value;
			}
		}

		/// <summary>
		/// Gets the collection for the items in this dropDown element. 
		/// 
		/// </summary>
		/// <remarks>
		/// If you need to remove an item in the collection, you should used the
		/// <see cref="ToolbarDropDown.RemoveItemAt"/> method.
		/// </remarks>
		[
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			PersistenceMode(	PersistenceMode.InnerProperty ),
			NotifyParentProperty( true ),
			EditorAttribute( typeof( DropDownItems ), typeof( System.Drawing.Design.UITypeEditor ) ),
			LocalizedCategory("LC_Controls"),
			LocalizedDescription("LD_ToolbarDropDown_P_Items") 
		]
		public ToolbarDropDownItemCollection Items
		{   
			get
			{
 				// The first read after the editor is initialised may create the default Insert
 				// items as a side effect.
 				if ( ! this._itemsCreated && this.OwnerEditor != null && this.OwnerEditor.isInit )
					this.ValidateItems();
				return this._Items;
			}
		}
		
		
		#endregion
		
		#endregion

		#region Private Properties
		internal string ImageID
		{
			get
			{
				return String.Concat(this.ClientID,"_image");
			}
		}
		#endregion
	
		#region Public Properties
		/// <summary>
		/// Overridden. Gets a string value that represents the dialog ID.		
		/// </summary>
		public override string DialogID
		{
			get
			{
				return this.ClientID + "_iged_dlg";
			}
		}
		#endregion				

		#region Protected Methods
		
		/// <summary>
		/// Return value for the HtmlTextWriterTag for the ToolbarDropDown object ("TABLE").
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			get{ return HtmlTextWriterTag.Table;}
		}

		/// <summary>
		/// Add attributes for this WebControl. The values for these attributes are 
		/// retrive from the main control.
		/// </summary>
		/// <param name="writer">HtmlTextWriter</param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if ( editor == null )
				return;

			BaseStyle docSelStyle = editor.DropDownStyle;
			bool useFriendlyStyles = editor.UseDefaultStyles != UseDefaultStyles.None;
			bool addDefaults;

			// When the control has its own CssClass, it is assumed to be written by
			// base.AddAttributesToRender. The editor's DropDownStyle class is written here only as
			// a fallback. Any class at all turns off the built-in default styles.
			this.cssStr = this.CssClass;
			
			if ( this.cssStr.Length == 0 )
			{
				this.cssStr = docSelStyle.CssClass;
				if ( this.cssStr.Length > 0 )
					writer.AddAttribute( HtmlTextWriterAttribute.Class, this.cssStr );
			}
			
			if ( this.cssStr.Length > 0 )
				useFriendlyStyles = false;


			// ForeColor
			addDefaults = false;
			// Each block below works the same way. The control's own value wins and is rendered by
			// the base class. Only values taken from DropDownStyle, or the built-in defaults, are
			// written here. The resolved strings are kept because RenderContents reuses them for
			// the popup.
			Color rgb = this.ForeColor;
			if ( rgb.IsEmpty )
			{
				rgb = docSelStyle.ForeColor;
				addDefaults = true;
			}
			this.ForeColorStr = rgb.IsEmpty ? string.Empty : System.Drawing.ColorTranslator.ToHtml(rgb);

			if ( addDefaults && this.ForeColorStr.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Color, this.ForeColorStr );


			// BackColor
			this.BackColorStr = string.Empty;
			rgb = this.BackColor;
			if ( rgb.IsEmpty )
			{
				rgb = docSelStyle.BackColor;
				if ( useFriendlyStyles && rgb.IsEmpty )
					this.BackColorStr = "white";
				addDefaults = true;
			}
			if ( ! rgb.IsEmpty )
				this.BackColorStr = System.Drawing.ColorTranslator.ToHtml(rgb);

			if ( addDefaults && this.BackColorStr.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundColor, this.BackColorStr );


			// BorderStyle
			string tmp = string.Empty;
			BorderStyle border = this.BorderStyle;
			if ( border == BorderStyle.NotSet )
			{
				border = docSelStyle.BorderStyle;
				if ( border != BorderStyle.NotSet )
					tmp = ((BorderStyle)border).ToString();
				else if ( useFriendlyStyles )
					tmp = "solid";

				if ( tmp.Length > 0 )
					writer.AddStyleAttribute( HtmlTextWriterStyle.BorderStyle, tmp );
			}

			// BorderColor
			addDefaults = false;
			this.BorderColorStr = string.Empty;
			rgb = this.BorderColor;
			if ( rgb.IsEmpty )
			{
				rgb = docSelStyle.BorderColor;
				if ( useFriendlyStyles && rgb.IsEmpty )
					this.BorderColorStr = "#7F9DB9";  //gray
				addDefaults = true;
			}

			// A transparent border takes the background colour, or gray when there is none,
			// instead of the "Transparent" name.
			if ( ! rgb.IsEmpty )
				this.BorderColorStr = rgb.Equals(Color.Transparent) ? 
					( this.BackColorStr.Length == 0 ? "#808080" : this.BackColorStr ) :  //gray
					System.Drawing.ColorTranslator.ToHtml(rgb);

			if ( addDefaults && this.BorderColorStr.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BorderColor, this.BorderColorStr );


			// BorderWidth
			addDefaults = false;
			Unit unit = this.BorderWidth;
			if ( unit.IsEmpty )
			{
				tmp = string.Empty;
				unit = docSelStyle.BorderWidth;
				if ( ! unit.IsEmpty )
					tmp = unit.ToString(CultureInfo.InvariantCulture);
				else if ( useFriendlyStyles )
					tmp = "1px";

				if ( tmp.Length > 0 )
					writer.AddStyleAttribute( HtmlTextWriterStyle.BorderWidth, tmp );
			}


			// Width
			tmp = string.Empty;
			addDefaults = false;
			unit = this.Width;
			if ( unit.IsEmpty )
			{
				unit = docSelStyle.Width;
				if ( ! unit.IsEmpty )
					tmp = unit.ToString(CultureInfo.InvariantCulture);
				else if ( useFriendlyStyles )
					tmp = "100px";

				if ( tmp.Length > 0 )
					writer.AddStyleAttribute( HtmlTextWriterStyle.Width, tmp );
			}
			// The popup width comes from DropDownWidth. Failing that, it uses the style width
			// taken from DropDownStyle or the default. Only when neither applies is it 100px, even
			// if the control has its own Width.
			this.WidthStr = this.DropDownWidth.IsEmpty ? string.Empty : this.DropDownWidth.ToString(CultureInfo.InvariantCulture);
			if ( this.WidthStr.Length == 0 )
				this.WidthStr = ( tmp.Length == 0 ? "100px" : tmp );


			// Height
			addDefaults = false;
			unit = this.Height;
			if ( unit.IsEmpty )
			{
				unit = docSelStyle.Height;
				addDefaults = true;
			}
			if ( addDefaults && ! unit.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Height, unit.ToString(CultureInfo.InvariantCulture) );

			
			addDefaults = false;
			FontInfo font = this.Font;
			FontInfo docSelFont = docSelStyle.Font;

			this.decorationStr = string.Empty;
			// TextDecoration
			if (font.Underline || docSelFont.Underline ) 
				this.decorationStr = "underline";

			if ( font.Overline || docSelFont.Overline ) 
				this.decorationStr +=  " overline";

			if ( font.Strikeout || docSelFont.Strikeout ) 
				this.decorationStr += " line-through";
			
			// The string starts with a space when underline is off. For example, overline alone
			// gives " overline", so any non-empty value passes this check.
			if ( this.decorationStr.Length > 1 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.TextDecoration, this.decorationStr );

			
			// FontBold/Italic
			this.isBold = font.Bold;
			this.isItalic = font.Italic;
			if ( ! this.isBold )
			{
				this.isBold = docSelFont.Bold;
				if ( this.isBold )
					writer.AddStyleAttribute( HtmlTextWriterStyle.FontWeight, "bold" );
			}
			if ( ! this.isItalic )
			{
				this.isItalic = docSelFont.Italic;
				if ( this.isItalic )
					writer.AddStyleAttribute( HtmlTextWriterStyle.FontStyle, "italic" );
			}

			// FontName
			string fontName = font.Name;
			if ( fontName.Length == 0 )
			{
				fontName = docSelStyle.Font.Name;
				if ( useFriendlyStyles && fontName.Length == 0 )
					fontName = "sans-serif";

				if ( fontName.Length > 0 )
					writer.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, fontName );
			}
			this.FontNameStr = fontName;

			// FontSize
			this.FontSizeStr = string.Empty;
			FontUnit funit = font.Size;
			if ( funit.IsEmpty ) 
			{
				funit = docSelStyle.Font.Size;
				if ( ! funit.IsEmpty )
					this.FontSizeStr = funit.ToString(CultureInfo.InvariantCulture);
				else if ( useFriendlyStyles )
					this.FontSizeStr = "11px";

				if ( this.FontSizeStr.Length > 0 )
					writer.AddStyleAttribute( HtmlTextWriterStyle.FontSize, this.FontSizeStr );
			}


			// Refresh Script
			base.AddAttributesToRender(writer);

			// Client script and the three-state image list are written only when the editor
			// returns an action string longer than one character.
			string act = editor.ActForDropDown(this);
			if ( act.Length > 1 )
			{
				writer.AddAttribute("mm", "t");
				// Formats as "imageId|normal|over|down" so client script can swap the arrow image
				// on hover and press.
				string im2 = string.Format( CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}",
					this.ImageID,
					editor.ImageUrl(ImageName, null, ImgState.normal, string.Empty), 
					editor.ImageUrl(this.MouseOverImageName, null, ImgState._over, string.Empty), 
					editor.ImageUrl(this.MouseDownImageName, null, ImgState._down, string.Empty) );
				writer.AddAttribute("im2", im2);
				WriteScript(writer, editor, act, false);
			}

			// cellpadding adjustment
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
		}

		/// <summary>
		/// Gets The specific Title property.
		/// </summary>
		/// <returns></returns>
		private string GetTitleStr()
		{
			// A custom title has its angle brackets replaced before output. Without one, the
			// resource "<Act>Title" is used, and failing that the action name itself.
			string title = this.Title;
			
			if ( title.Length > 0 )
				return title.Replace(">", "&gt").Replace("<", "&lt");

			string toolbarDropDownType = this.Act.ToString();
			title = this.Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Title", toolbarDropDownType)];
				
			if ( title != null && title.Length > 0 )
				return title;
				
			return toolbarDropDownType;
		}

		/// <summary>
		/// This protected method is called if the html element hasn't been created yet.
		/// </summary>
		/// <param name="writer"></param>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if ( editor == null )
				return;

			string title = this.GetTitleStr();

			// RenderContents relies on WidthStr, cssStr, BackColorStr and the font fields that
			// AddAttributesToRender set earlier in the same render.
			base.RenderContents(writer);

			String rowId = this.ClientID + "_tr";
			
			// explicitly set the row id because we need this when applying formatting  
			// functions to text inside the dialog
			writer.AddAttribute(HtmlTextWriterAttribute.Id,rowId); 
			
			// open tr
			writer.RenderBeginTag(HtmlTextWriterTag.Tr); 

			// Restore FontFamily for dialog
			if ( this.Font.Names.Length > 0 )
			{
				foreach ( string s2 in this.Font.Names )
					writer.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, s2);
			}

			// Adding size for Dialog so when we go to Design mode font size doesn't
			// have an impact on the control and the control doesn't change size.
			if (this.Font.Size != FontUnit.Empty)
			{
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontSize, this.Font.Size.ToString(CultureInfo.InvariantCulture) );
			}

			writer.AddStyleAttribute("padding-left", "4px"); 
			writer.AddStyleAttribute("cursor", "default");
			writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
			// The title text also serves as the cell id.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, title);
			writer.RenderBeginTag(HtmlTextWriterTag.Td); // open td (title)
			writer.Write(title);
			writer.RenderEndTag(); // close td (title)

			writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
			writer.RenderBeginTag(HtmlTextWriterTag.Td); // open td (backgroundImage)
				
			string width = this.WidthStr;

			string height = this.DropDownHeight.IsEmpty ? string.Empty : this.DropDownHeight.ToString(CultureInfo.InvariantCulture);
			string para;
			
			writer.AddAttribute(HtmlTextWriterAttribute.Id,ImageID); 
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
			// set image url
			para = ImageName;
			if ( para.Length < 1 )
			{
				para = editor.dropDownImage;
			}
			else
				para = editor.ImageUrl(para, null, ImgState.normal, string.Empty);

			writer.AddAttribute(HtmlTextWriterAttribute.Src, para);

			// set height
			if ( !this.Height.IsEmpty )
				writer.AddAttribute(HtmlTextWriterAttribute.Height, this.Height.ToString(CultureInfo.InvariantCulture));

			// set alt	
			if ( editor.Section508Compliant )
			{
				para = Resolver["DropDownButtonTooltip"];
				if ( para == null || para.Length == 0 )
					para = "Dropdown arrow";
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, para);
			}
			
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag(); 

			writer.RenderEndTag(); // close td (backgroundImage)

			writer.RenderEndTag(); // close tr
			
			// The popup list is built only for enabled runtime rendering with script enabled;
			// design mode shows just the title and arrow.
			if ( editor.IsDesignMode || !this.Enabled || !editor.EnabledJS )
				return;

			// FillDropDowns appends on every call, so the editor lists are added after any items
			// already present.
			this.FillDropDowns();
			StringWriter str = new StringWriter();
			HtmlTextWriter w = new HtmlTextWriter( str );

			// The popup is rendered as a string and handed to the editor as a TextDialog. It is
			// output wherever RegDialog places it, not inside this table.
			w.AddStyleAttribute("visibility", "hidden");
			w.AddStyleAttribute("position", "absolute");
			w.AddStyleAttribute("display", "none");
			w.AddAttribute(HtmlTextWriterAttribute.Id, this.DialogID );
			w.AddStyleAttribute("overflow", "auto");
			w.AddStyleAttribute("width", width);
			if ( height.Length > 0 )
				w.AddStyleAttribute("height", height);
			
			if ( this.cssStr.Length > 0 )
				w.AddAttribute(HtmlTextWriterAttribute.Class, this.cssStr);
			if ( this.BackColorStr.Length > 0 )
				w.AddStyleAttribute( HtmlTextWriterStyle.BackgroundColor, this.BackColorStr );

			w.RenderBeginTag(HtmlTextWriterTag.Div);
			w.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			w.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			w.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			w.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			string atrStr = this.ActName;
			w.AddAttribute("act", atrStr.Length > 0 ? atrStr : "none"); 
			if ( this.ForeColorStr.Length > 0 )
				w.AddStyleAttribute( HtmlTextWriterStyle.Color, this.ForeColorStr );
			if ( this.decorationStr.Length > 1 )
				w.AddStyleAttribute( HtmlTextWriterStyle.TextDecoration, this.decorationStr );
			if ( this.isBold )
				w.AddStyleAttribute( HtmlTextWriterStyle.FontWeight, "bold" );
			if ( this.isItalic )
				w.AddStyleAttribute( HtmlTextWriterStyle.FontStyle, "italic" );

			string fontSize = this.FontSizeStr;
			// In the advanced FontName display, each item is shown in its own font; 10pt is used
			// when no size was resolved.
			if ( fontSize.Length == 0 && this.UseAdvancedDisplay && this.Type == ToolbarDropDownType.FontName )
				fontSize = "10pt";

			// Formats as "fontName?fontSize", for example "Arial?10pt". Either part may be empty.
			w.AddAttribute("sts", String.Format(CultureInfo.InvariantCulture, "{0}?{1}", this.FontNameStr, fontSize ) ); 

			w.RenderBeginTag(HtmlTextWriterTag.Table);

			foreach( ToolbarDropDownItem item in this._Items )
			{
				item.OwnerEditor = editor;
				string text = item.GetTextStr();
				string value = item.GetValueStr();
				
				w.RenderBeginTag(HtmlTextWriterTag.Tr);

				if( this.UseAdvancedDisplay && this.Type == ToolbarDropDownType.FontName )
				{
					w.AddStyleAttribute( HtmlTextWriterStyle.FontSize, fontSize );
					w.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, value );					
				}
				
				string textValue = value;

				// Insert values become element ids, so quotes are replaced to keep the attribute
				// intact.
				if ( this.Type == ToolbarDropDownType.Insert && textValue != null)
				{
					textValue = textValue.Replace("\"","&quot;").Replace("'", "&quot1;");
				}

				w.AddAttribute( HtmlTextWriterAttribute.Id, textValue);
				w.AddAttribute( "igf", "c" ); // ID used by JS - this attribute marks the dropdown click action
				Shared.AddFontAttributes( w, item.Font );
					
				w.RenderBeginTag(HtmlTextWriterTag.Td);

				if ( this.UseAdvancedDisplay )
				{
					if ( this.Type == ToolbarDropDownType.FontFormatting )
					{
						string tempValue1 = value;
						string tempValue2 = tempValue1;
						// FontFormatting values are opening tags. For "<h2>", the item is written
						// as "<h2 style='padding:0px'>text</h2>".
						tempValue1 = tempValue1.Replace( ">", " style='padding:0px'>" );
						w.Write(tempValue1);
						w.Write( text );
						tempValue2 = tempValue2.Replace("<", "</");
						w.Write(tempValue2);
					}
					else if( this.Type == ToolbarDropDownType.FontStyle)
					{
						string tempValue1 = value;
						// A value containing ':' is treated as inline CSS; any other value is used
						// as a class name.
						if ( tempValue1.IndexOf(":") > -1)
						{
							w.WriteBeginTag("span");
							w.Write(" style='" + tempValue1 + "'");
							w.Write(">");
							w.Write(text);
							w.WriteEndTag("span");
						}
						else
						{
							w.WriteBeginTag("span");
							w.Write(" class='" + tempValue1 + "'");										
							w.Write(">");
							w.Write(text);
							w.WriteEndTag("span");											
						}
					}
					else 
					{
						w.Write(text);
					}
				}
				else
				{
					w.Write(text);
				}
				
				w.RenderEndTag();
				w.RenderEndTag();
			}
			
			w.RenderEndTag();
			w.RenderEndTag(); //div

			// Replaces the dialog from any earlier render, and the new one is registered with the
			// editor under DialogID.
			TextDialog tempDialog = new TextDialog(this.OwnerEditor);
			tempDialog.Text = str.ToString();
			tempDialog._dialogID = this.DialogID;
			this._Dialog = tempDialog;

			editor.RegDialog(this._Dialog);
		}

		private void FillDropDowns()
		{
			WebHtmlEditor editor = this.OwnerEditor;
			string[] allKeys = null;

			if ( editor == null )
				return;

			switch ( this.Type )
			{
				case ToolbarDropDownType.FontName:
					foreach( string s in editor.FontNameList )
					{
						Items.InsertItemInternal(-1, new ToolbarDropDownItem(s, s));
					}
					break;
				case ToolbarDropDownType.FontSize:
					foreach( string s in editor.FontSizeList ) 
					{
						Items.InsertItemInternal(-1, new ToolbarDropDownItem(s,s));
					}
					break;
				case ToolbarDropDownType.FontFormatting:
					// Items are added in the list's key order; the key is shown as text and the
					// mapped value is stored.
					allKeys = editor.FontFormattingList.AllKeys;
					foreach ( string s in allKeys )
						Items.InsertItemInternal(-1, new ToolbarDropDownItem(s, editor.FontFormattingList[s]));
					break;
				case ToolbarDropDownType.FontStyle:
					allKeys = editor.FontStyleList.AllKeys;
					foreach ( string s in allKeys )
						Items.InsertItemInternal(-1, new ToolbarDropDownItem(s, editor.FontStyleList[s]));
					break;
			}

		}

		#endregion
		
		#region [Public Methods]

		/// <summary>
		/// Creates a "clone" of this object.
		/// </summary>
		/// <returns>A ToolbarDropDown that has the same properties as this object.</returns>
		public ToolbarDropDown Clone() 
		{
			ToolbarDropDown tdd = new ToolbarDropDown();
			tdd.Type			= this.Type;
			tdd.CopyProps(this);
			tdd.ImageName		= this.ImageName;
			tdd.MouseDownImageName = this.MouseDownImageName;
			tdd.MouseOverImageName = this.MouseOverImageName;
			tdd.Title			= this.Title;
			// The copy's defaults are discarded so it ends up with exactly this control's items,
			// each one cloned.
			tdd.Items.Clear();

			foreach ( ToolbarDropDownItem tddi in this.Items )
			{
				tdd.Items.Add(tddi.Clone());
			}

			return tdd;
		}
		
		/// <summary>
		/// Overridden from System.Web.UI.WebControls.WebControl
		/// </summary>
		/// <returns></returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return new BaseStyle(this.ViewState);
		}

		/// <summary>
		/// Finds a child using its assigned Key and its type.  Recurses through child collections.
		/// </summary>
		/// <param name="action"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public override BaseChildControl FindByKeyOrType(ActionType action, string key) 
		{
			// Makes sure the default Insert items exist before they are searched.
			this.ValidateItems();

			// When this dropdown itself matches, it is returned before any item is checked.
			if ( base.FindByKeyOrType( action, key) != null)
				return this;
			
			if ( this.Items != null )
			{
				foreach( BaseChildControl bcc in this.Items )
				{
					if ( bcc.FindByKeyOrType( action, key) != null ) 
						return bcc;
				}
			}

			return null;
		}

		private ToolbarDropDownItem AddItem( ActionType type )
		{
			ToolbarDropDownItem tddi = this.CreateItem( type );
			this.InsertItemAt(-1, tddi);
			return tddi;
		}
		
		private ToolbarDropDownItem CreateItem( ActionType type )
		{
			ToolbarDropDownItem x = new ToolbarDropDownItem( type );
			return x; 
		}

		private void AddAction( string act, int index, ToolbarDropDownItem item) 
		{
			// Edits are logged only while the editor tracks view state. Changes made before
			// tracking, or while a replay or the default fill runs, are left out of "Acts".
			if ( this._doNotWriteAction || this.OwnerEditor == null || !this.OwnerEditor.IsTrackViewStateInternal() )
				return;

			string action = this.ViewState[ "Acts" ] as string;
			
			if ( item != null ) 
				act = item.SaveItemViewState( act, index );
			else if ( index >= 0 ) 
				act = string.Format( CultureInfo.InvariantCulture, "{0}{1}{2}", act, '\x04', index );
			
			if ( action == null )
				action = string.Empty;

			// The first entry is stored bare, and each later one is prefixed with '\x05'. For
			// example, "c" followed by a removal at index 2 gives "c", '\x05', "r", '\x04', "3".
			if ( action.Length == 0 )
				action = act;
			else
				action = string.Format( CultureInfo.InvariantCulture, "{0}{1}{2}", action, '\x05', act );

			ViewState[ "Acts" ] = action;
		}

		/// <summary>
		/// Inserts an item and logs the insert. An item that is already in the list is not added
		/// twice; its current index is returned and nothing is logged.
		/// </summary>
		internal int InsertItemAt( int index, ToolbarDropDownItem item) 
		{
			if ( item == null  )
				throw new ArgumentException("The passed type is not a ToolbarDropDownItem");

			int i = this._Items.IndexOf(item);
			if ( i >= 0 )
				return i;
			
			// An index past the end is turned into -1, which appends. The logged value index+1 is
			// then 0, and replay maps 0 back to -1.
			if ( index >= this._Items.Count )
				index = -1;

			this.AddAction("i", index + 1, item);
			return this.Items.InsertItemInternal( index, item) ;
		}

		internal void RemoveItemAt( int index) 
		{
			// An out-of-range index is ignored and not logged, so a stale removal during replay
			// does nothing.
			if ( index < 0 || index >= this.Items.Count )
				return;

			this.Items.RemoveAtInternal( index) ;
			this.AddAction( "r", index + 1, null);
		}

		internal void ClearItems() 
		{
			this.Items.ClearInternal();
			this.AddAction( "c", -1, null);
		}
		
		/// <summary>
		/// Runs once per instance. Only an Insert dropdown that starts empty gets the default
		/// Greeting and Signature items, and those are not logged because the defaults are
		/// recreated on every request.
		/// </summary>
		internal void ValidateItems()
		{
			if ( this._itemsCreated )
				return;

			this._itemsCreated = true;
			// _itemsCreated is set before this check, so a later call never adds the defaults,
			// even if the list is emptied.
			if ( this.Act != ActionType.Insert || ( this._Items != null && this._Items.Count > 0 ) )
				return;
		
			this._doNotWriteAction = true;

			this.AddItem( ActionType.Greeting );
			this.AddItem( ActionType.Signature );

			this._doNotWriteAction = false;
		}

		#endregion
		
		#region [VIEWSTATE]
		
		/// <summary>
		/// Override for LoadViewState.  Pulls the previously stored dropdown items from ViewState and can rebind them to the dropdown.
		/// </summary>
		/// <param name="state">Parameter used for EventArgs</param>
		protected override void LoadViewState(object state)
		{
			base.LoadViewState(state);

			string action = this.ViewState[ "Acts" ] as string;

			if ( action == null || action.Length == 0 )
				return;

			// Default items are created before replay so that the logged indexes line up with the
			// list the edits were first made against.
			this.ValidateItems();

			// Replayed edits must not be written back into "Acts", or every postback would append
			// a second copy of the whole log.
			this._doNotWriteAction = true;

			// Each "Acts" entry is one replayed edit, entries are separated by '\x05' and fields
			// inside an entry by '\x04'. Replaying them in order rebuilds the same list the
			// previous request ended with.
			foreach( string ac in action.Split( '\x05' ) )
			{
				string[] flags = ac.Split('\x04');
				switch( flags[0][0] )
				{
					case 'c':
						// accumulated action: clear
						this.ClearItems();
						break;
					case 'r':
						// accumulated action: remove at index
						this.RemoveItemAt( int.Parse( flags[ 1 ] ) - 1 );
						break;
					case 'i':
						// accumulated action: insert at index
						int i = int.Parse( flags[ 2 ] );
						ToolbarDropDownItem tdd = this.CreateItem( (ActionType)i );
						tdd.LoadItemViewState( flags );
						// A logged insert index of 0 came from index -1, which becomes -1 again
						// here and appends the item.
						this.InsertItemAt( int.Parse( flags[ 1 ] ) - 1, tdd ) ;

						break;
				}
			}
			
			this._doNotWriteAction = false;
		}

		internal override string SaveItemViewState( string act, int index ) 
		{
			// The fields are joined with '\x04' after the base fields. LoadItemViewState expects
			// them to start at flags[11], so base.SaveItemViewState must yield 11 fields including
			// the action. UseAdvancedDisplay is stored as "1" only when it is false.
			return string.Format( CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}{1}{8}",
				base.SaveItemViewState(act, index),
				'\x04',
				this.ImageName,
				this.MouseOverImageName,
				this.MouseDownImageName,
				this.Title,
				this.DropDownHeight.IsEmpty ? string.Empty : this.DropDownHeight.ToString(CultureInfo.InvariantCulture),
				this.DropDownWidth.IsEmpty ? string.Empty : this.DropDownWidth.ToString(CultureInfo.InvariantCulture),
				this.UseAdvancedDisplay ? string.Empty : "1" );
		}

		internal override void LoadItemViewState(string[] flags) 
		{
			base.LoadItemViewState(flags);

			// Entries with fewer than 18 fields carry only base data, and the dropdown-specific
			// properties keep their current values.
			if ( flags.Length < 18 )
				return;

			this.ImageName = flags[ 11 ];
			this.MouseOverImageName = flags[ 12 ];
			this.MouseDownImageName = flags[ 13 ];
			this.Title = flags[ 14 ];

			if ( flags[ 15 ].Length > 0 )
				this.DropDownHeight = Unit.Parse( flags[ 15 ], CultureInfo.InvariantCulture );

			if ( flags[ 16 ].Length > 0 )
				this.DropDownWidth = Unit.Parse( flags[ 16 ], CultureInfo.InvariantCulture );

			// Any non-empty flag means false, which matches how SaveItemViewState writes "1" only
			// for false.
			if ( flags[ 17 ].Length > 0 )
				this.UseAdvancedDisplay = false;
		}
		
		#endregion
	}
}
