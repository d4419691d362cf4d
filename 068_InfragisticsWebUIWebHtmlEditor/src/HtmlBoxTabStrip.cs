/*
 * Renders the editor's view switcher as a table. Its single row holds a nested table with two
 * cells: a highlighted design-view tab and a plain HTML-view tab. When enabled, each tab calls the
 * client function iged_act with the ChangeView action and false or true. The outer table element
 * comes from TagKey and AddAttributesToRender, and RenderContents writes everything inside it.
 * Both render methods take fonts, image URLs and default-style settings from OwnerEditor and
 * output nothing when it is null. Highlight colors live in a HighlightStyle over ViewState, border
 * settings and image names directly in ViewState, and the tab captions in plain fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebHtmlEditor
{
	[ToolboxItem(false)]
	public class HtmlBoxTabStrip : BaseChildControl
	{
		/// <summary>
		/// ClientID, and through it DesignTabID and HtmlTabID, derives from this fixed ID, which
		/// matches the DefaultValue declared on the ID override.
		/// </summary>
		internal HtmlBoxTabStrip() : base() { this.ID = "ts"; }

		[DefaultValue("ts")]
		public override string ID
		{
			get { return base.ID;  }
			set { base.ID = value; }
		}
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)] 
		public override string Key
		{
			get { return  base.Key; }
			set {  base.Key = value; }
		}
		/// <summary>
		/// Id of the design tab cell, ClientID plus "_d": a ClientID of "ed_ts" gives "ed_ts_d".
		/// HtmlTabID appends "_h" the same way, and RenderContents writes both as td ids.
		/// </summary>
		internal string DesignTabID
		{
			get { return this.ClientID + "_d"; }
		}
		internal string HtmlTabID
		{
			get { return this.ClientID + "_h"; }
		}

		[DefaultValue(typeof(Color),""),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBackColor")]
		public Color HighlightBackColor
		{
			// Reads through the HighlightStyle only when the control style already exists, so a
			// read never creates it. The setter goes through ControlStyle, which builds the style
			// via CreateControlStyle on first use.
			get 
			{ 
				if( ControlStyleCreated == true )
				  return ((HighlightStyle)ControlStyle).HighlightBackColor;
				return Color.Empty; 
			}
			set { ((HighlightStyle)ControlStyle).HighlightBackColor = value; }
		}
		[DefaultValue(typeof(Color),""),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBorderColor")]
		public Color HighlightBorderColor
		{
			get
			{
				// Stored straight in ViewState; a missing entry or one of another type reads as
				// Color.Empty. RenderContents then uses #316AC5 unless UseDefaultStyles is None.
				object aux = this.ViewState["HighlightBorderColor"];
				if( (aux is Color) == false ) return Color.Empty;
				return (Color)aux;
			}
			set
			{
				this.ViewState["HighlightBorderColor"] = value;
			}
		}
		[DefaultValue(typeof(Color),""),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightForeColor")]
		public Color HighlightForeColor
		{
			get 
			{ 
				if( ControlStyleCreated == true )
				  return ((HighlightStyle)ControlStyle).HighlightForeColor;
				return Color.Empty; 
			}
			set { ((HighlightStyle)ControlStyle).HighlightForeColor = value; }
		}
		[DefaultValue(BorderStyle.NotSet),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBorderStyle")]
		public BorderStyle HighlightBorderStyle
		{
			get
			{
				// NotSet means unset. RenderContents turns it into Solid unless UseDefaultStyles
				// is None, and writes no border style if it stays NotSet.
				object aux = this.ViewState["HighlightBorderStyle"];
				if( (aux is BorderStyle) == false ) return BorderStyle.NotSet;
				return (BorderStyle)aux;
			}
			set
			{
				this.ViewState["HighlightBorderStyle"] = value;
			}
		}
		[DefaultValue("html.gif"),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HtmlImageName")]
		public string HtmlImageName
		{
			get
			{
				// Only a null entry falls back to "html.gif". An explicitly stored empty string is
				// kept and suppresses the tab's img element in RenderContents; DesignImageName
				// behaves the same.
				object aux = this.ViewState["HtmlImageName"];
				if ( aux!= null) return (String)aux;
				return "html.gif";
			}
			set
			{
				this.ViewState["HtmlImageName"] = value;
			}
		}
		/// <summary>
		/// Kept in a field rather than ViewState, so it holds only for this instance. An empty
		/// value makes RenderContents fall back to the resolver and then to a literal; DesignText
		/// works the same way.
		/// </summary>
		string _HtmlText = "";
		[DefaultValue(""),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_HtmlText")]
		public string HtmlText { get { return _HtmlText; } set { _HtmlText = value; } }

		[DefaultValue("design.gif"),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_DesignImageName")]
		public string DesignImageName
		{
			get
			{
				object aux = this.ViewState["DesignImageName"];
				if ( aux!= null) return (String)aux;
				return "design.gif";
			}
			set
			{
				this.ViewState["DesignImageName"] = value;
			}
		}
		string _DesignText = "";
		[DefaultValue(""),NotifyParentProperty(true)]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_DesignText")]
		public string DesignText { get { return _DesignText; } set { _DesignText = value; } }

		[DefaultValue("")]
		[LocalizedDescription("LD_HtmlBoxTabStrip_P_BackgroundImage")]
		[NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get
			{
				// An empty value lets RenderContents substitute backimagerow.gif when the owner
				// uses default background images.
				object aux = this.ViewState["BackgroundImage"];
				if( ( aux is string) == false ) return String.Empty;
				return (string)aux;
			}
			set
			{
				this.ViewState["BackgroundImage"] = value;
			}
		}
		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Table; }
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// These attributes land on the outer table opened for TagKey. An unset width (Value 0)
			// becomes 100%, and font size and family fall back to the owner's values after the
			// base attributes are added.
			WebHtmlEditor wHE = OwnerEditor;
			if( wHE == null ) return;
			if ( this.Width.Value == 0 )
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");

			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, BorderStyle.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			base.AddAttributesToRender(writer);

			if( Font.Size.IsEmpty == true ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, wHE.GetFontSize());
			if( Font.Name.Length == 0      ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, wHE.GetFontName());
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
		}
		protected override void RenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor wHE = OwnerEditor;
			if( wHE == null ) return;
			// Captions resolve in three steps: the field, then the resolver key, then a literal.
			// An empty DesignText field and a resolver returning null give "Design".
			string designText = this._DesignText;
			if ( designText.Length == 0 ) designText = Resolver["DesignText"];
			if ( designText == null || designText.Length == 0 ) designText = "Design";

			string htmlText   = this._HtmlText;
			if ( htmlText.Length == 0 ) htmlText = Resolver["HtmlText"];
			if ( htmlText == null || htmlText.Length == 0 ) htmlText = "HTML";

			// Background image
			string tabBackImg = this.BackgroundImage;
			if (tabBackImg.Length == 0 && wHE.UseDefaultStyles == UseDefaultStyles.BackgroundImages )
				tabBackImg = "backimagerow.gif";
			// Names of two characters or fewer are dropped. A longer name is resolved through the
			// owner's ImageUrl and wrapped as a CSS url(...) value.
			if ( tabBackImg.Length > 2 )
				tabBackImg = String.Format(CultureInfo.InvariantCulture, "url({0})",wHE.ImageUrl(tabBackImg, null, ImgState.normal, String.Empty));
			else
				tabBackImg = null;

			// *** START TABLE ***
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// Background image
			if ( tabBackImg != null )
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, tabBackImg);

			// The queued background style attaches to this td, because the tr's start tag was
			// already written when the style was added.
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The design cell gets the switch script (argument false) and a pointer cursor only
			// when both the owner's Enabled0 and this control are enabled.
			if (wHE.Enabled0 && Enabled == true)
			{
				WriteScript(writer, wHE, String.Format(CultureInfo.InvariantCulture,"iged_act('{0}',false)", ActionType.ChangeView), false);
				writer.AddStyleAttribute("cursor", "pointer");
			}
			writer.AddAttribute("nowrap", "true");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding,      "2px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,   "1px");
			Shared.AddFontAttributes(writer, Font);
			if ( Font.Size.IsEmpty == true ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, wHE.GetFontSize());
			if ( Font.Name.Length  == 0    ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, wHE.GetFontName());
			// The design tab is drawn highlighted. An unset background, border color or border
			// style falls back to white, #316AC5 or Solid, but when UseDefaultStyles is None an
			// unset value writes nothing.
			string sAux = (HighlightBackColor.IsEmpty == false) ? ColorTranslator.ToHtml(HighlightBackColor) : String.Empty;
			if( sAux.Length == 0 && wHE.UseDefaultStyles != UseDefaultStyles.None ) sAux = "white";
			if ( sAux.Length >  0 ) writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,  sAux);
			sAux = (HighlightBorderColor.IsEmpty == false) ? ColorTranslator.ToHtml(HighlightBorderColor) : String.Empty;
			if( sAux.Length == 0 && wHE.UseDefaultStyles != UseDefaultStyles.None ) sAux = "#316AC5";
			if ( sAux.Length >  0 ) writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,   sAux );
			if (HighlightForeColor.IsEmpty == false) writer.AddStyleAttribute(HtmlTextWriterStyle.Color,        ColorTranslator.ToHtml(HighlightForeColor));
			BorderStyle borderStl = this.HighlightBorderStyle;
			if(  borderStl == BorderStyle.NotSet && wHE.UseDefaultStyles != UseDefaultStyles.None ) borderStl = BorderStyle.Solid;
			if (borderStl != BorderStyle.NotSet) writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, borderStl.ToString());

			writer.AddAttribute(HtmlTextWriterAttribute.Id, DesignTabID);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if ( this.DesignImageName.Length > 0 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, wHE.ImageUrl(this.DesignImageName, null, ImgState.normal, String.Empty) );
                // Alt text is added only when the editor is Section 508 compliant. Here Parent is
                // cast directly to WebHtmlEditor instead of being read through OwnerEditor.
                if (((WebHtmlEditor)this.Parent).Section508Compliant)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, designText);
                }

				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.Write("&nbsp;");
			writer.Write(designText);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			// The HTML tab switches view with argument true, through both an onclick attribute and
			// WriteScript.
			if (wHE.Enabled0 && Enabled == true)
			{
				writer.AddAttribute("onclick", String.Format(CultureInfo.InvariantCulture,"iged_act('{0}',true)", ActionType.ChangeView) );
				WriteScript(writer, wHE, String.Format(CultureInfo.InvariantCulture,"iged_act('{0}',true)", ActionType.ChangeView), false);
				writer.AddStyleAttribute("cursor", "pointer");
			}
			writer.AddAttribute("nowrap", "true");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding,      "2px"  );
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth,   "1px" );
			Shared.AddFontAttributes(writer, Font);
			if ( Font.Size.IsEmpty == true ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, wHE.GetFontSize());
			if ( Font.Name.Length  == 0    ) writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, wHE.GetFontName());
			// Unlike the design tab, this cell takes the plain ForeColor and no highlight
			// background or border.
			if (ForeColor.IsEmpty == false) writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(ForeColor));
			writer.AddAttribute(HtmlTextWriterAttribute.Id, HtmlTabID);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if ( this.HtmlImageName.Length > 0 )
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, wHE.ImageUrl(this.HtmlImageName, null, ImgState.normal, String.Empty) );

                if (((WebHtmlEditor)this.Parent).Section508Compliant)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, htmlText);
                }


				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.Write("&nbsp;");
			writer.Write(htmlText);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			// These four closes end, in order, the inner tr, the inner table, the outer td and the
			// outer tr.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			// *** END TABLE ***
		}

		/// <summary>
		/// HighlightBackColor and HighlightForeColor cast ControlStyle to the HighlightStyle over
		/// ViewState returned here.
		/// </summary>
		protected override Style CreateControlStyle()
		{
			return new HighlightStyle(ViewState);
		}
		/// <summary>
		/// Reports the owner's TabStripDisplay as "Visible" or "Hidden", or an empty string with no
		/// owner.
		/// </summary>
		public override string ToString()
		{
			WebHtmlEditor wHE = OwnerEditor;
			if( wHE == null ) return string.Empty;
			if ( wHE.TabStripDisplay == false ) return "Hidden";
			return "Visible";
		}
	}
}
