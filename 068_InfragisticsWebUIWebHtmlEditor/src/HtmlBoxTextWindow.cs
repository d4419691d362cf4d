/*
 * Renders the editor's editing surface: a div for Internet Explorer or when there is no owner
 * editor, and an iframe for other browsers. For browsers detected as CompatibleMozilla,
 * AddAttributesToRender builds body markup carrying colors, font, background image and the
 * editor's Text. It stores that markup in the owner's clientText and sets frame attributes. For
 * other browsers it writes style and accessibility attributes on the element. RenderContents adds
 * a placeholder or the Text only in design mode, and transparency is computed once and cached in a
 * field.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

namespace Infragistics.WebUI.WebHtmlEditor
{
	[ToolboxItem(false)]
	public class HtmlBoxTextWindow : BaseChildControl
	{
		/// <summary>
		/// Cache for IsTransparent: 0 means not yet computed, -1 opaque, 1 transparent.
		/// </summary>
		internal int transparency = 0;
		internal HtmlBoxTextWindow() : base() 
		{ 
			this.ID = "tw";
			// White matches the DefaultValue declared on the BackColor override.
			this.BackColor = Color.White;
		}

		[DefaultValue("tw")]
		public override string ID
		{
			get { return base.ID;  }
			set { base.ID = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)] 
		public override string Key
		{
			get { return  base.Key; }
			set {  base.Key = value; }
		}
		[DefaultValue(typeof(Color), "White"),
		NotifyParentProperty(true)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		
		[DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_HtmlBoxTextWindow_P_Text")]
		public string  Text
		{
			// Proxies the owner's Text. Without an owner, reads give an empty string and writes
			// are dropped, and designer serialization is hidden because the value lives on the
			// editor.
			get 
			{
				WebHtmlEditor wHE = OwnerEditor;
				if( wHE != null )
					return wHE.Text; 
				return string.Empty;
			}
			set 
			{
				WebHtmlEditor wHE = OwnerEditor;
				if( wHE != null )
					wHE.Text = value;
			}
		}
		[DefaultValue(false),
		NotifyParentProperty(true),
		LocalizedDescription("LD_HtmlBoxTextWindow_P_Transparent")]
		public bool  Transparent
		{
			get 
			{ 
				object aux = ViewState["Transparent"];
				if( (aux is bool) == false ) return false;
				return (bool)aux;
			}
			set { ViewState["Transparent"] = value; }
		}
		internal bool IsTransparent
		{
			get 
			{
				// Computed on first read and then cached, so this instance ignores later changes
				// to Transparent or BackColor. Transparent false with BackColor Transparent stores
				// 1 and returns true.
				if( transparency == 0 ) transparency = (Transparent == false && BackColor.Equals(Color.Transparent) == false) ? -1 : 1;
				return transparency > 0;
			}
		}
		[Browsable(false) , EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true), 
		DefaultValue(false), 
		LocalizedDescription("LD_HtmlBoxTextWindow_P_ShowWindowBorder")]
		public bool ShowWindowBorder
		{
			get 
			{ 
				object aux = ViewState["ShowWindowBorder"];
				if( (aux is bool ) == false ) return false;
				return (bool)aux;
			}
			set
			{
				ViewState["ShowWindowBorder"] = value;
			}
		}
		[NotifyParentProperty(true), 
		DefaultValue(""), 
		LocalizedDescription("LD_HtmlBoxTextWindow_P_BackgroundImageName")]
		public string BackgroundImageName
		{
			get 
			{ 
				object aux = ViewState["BackgroundImageName"];
				if( (aux is string) == false ) return string.Empty;
				return (string)aux;
			}
			set
			{
				ViewState["BackgroundImageName"] = value;
			}
		}
		
		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				WebHtmlEditor wHE = OwnerEditor;
				if( wHE == null ) return HtmlTextWriterTag.Div;
				// Any browser other than Internet Explorer gets an iframe, but only
				// CompatibleMozilla receives the frame attributes in AddAttributesToRender.
				if ( wHE.DetectedBrowserType == BrowserType.InternetExplorer ) return HtmlTextWriterTag.Div;
				return HtmlTextWriterTag.Iframe;
			}
		}

		internal string GetBorderStr()
		{
			// Builds a CSS border shorthand of style, width and color, each defaulting when unset.
			// BorderStyle Dashed with empty width and color returns "Dashed 1px #7F9DB9".
			StringBuilder stb = new StringBuilder();
			stb.Append((BorderStyle == BorderStyle.NotSet) ? "solid" : BorderStyle.ToString()).Append(' ');
			stb.Append((BorderWidth.IsEmpty == true) ? "1px" : BorderWidth.ToString(CultureInfo.InvariantCulture)).Append(' ');
			stb.Append((BorderColor.IsEmpty == true) ? "#7F9DB9" : ColorTranslator.ToHtml(BorderColor));
			return stb.ToString();
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			WebHtmlEditor wHE = OwnerEditor;
			if( wHE == null ) return;
			string fontSize = null;
			// An unset size becomes 10pt and an empty name takes the owner's font name; both
			// branches below use these.
			fontSize = (Font.Size.IsEmpty == true ) ? "10pt" : Font.Size.ToString(CultureInfo.InvariantCulture);
			string fontName = Font.Name;
			if (fontName.Length == 0) fontName = wHE.GetFontName();
			int tabIndex = wHE.TabIndex;
			string acKey = wHE.AccessKey;
			if ( wHE.DetectedBrowserType == BrowserType.CompatibleMozilla )
			{
				// The body markup goes to the owner as clientText rather than onto the page here,
				// and the element itself receives only frame attributes.
				StringBuilder body = new StringBuilder("<body");
				// A bgcolor is written only for an opaque window; a transparent one gets
				// background-color:transparent in the style instead.
				if ( IsTransparent == false )
				{
					if (BackColor.IsEmpty == false )
						body.Append(" bgcolor='").Append(ColorTranslator.ToHtml(BackColor)).Append("'");
				}
				body.Append(" style='");
				if (ForeColor.IsEmpty == false) 
					body.Append("color:").Append(ColorTranslator.ToHtml(ForeColor)).Append(";");
				if ( IsTransparent == true ) body.Append("background-color:transparent;");
				body.Append("font-family:").Append(fontName).Append(";");
				if ( Font.Bold == true ) body.Append("font-weight:bold;");
				if ( Font.Italic == true ) body.Append("font-style:italic;");
				string decoration = String.Empty;
				// Decorations concatenate: underline plus strikeout gives "underline
				// line-through", while overline alone yields " overline" with a leading space.
				if ( Font.Underline == true ) decoration = "underline";
				if ( Font.Overline == true ) decoration += " overline";
				if ( Font.Strikeout == true ) decoration += " line-through";
				if ( decoration.Length > 0 ) body.Append("text-decoration:").Append(decoration).Append(";");
				body.Append("font-size:").Append(fontSize).Append(";");
				body.Append("'");
				if ( BackgroundImageName.Length > 0 ) 
					body.Append(" background='").Append(wHE.ImageUrl(BackgroundImageName, null, ImgState.normal, String.Empty)).Append("'");
				body.Append(">");
				body.Append(wHE.Text).Append("</body>");
				wHE.clientText = body.ToString();
				
				// On a secure connection, the frame source is set to the owner's GetSslStub value.
				if ( IsTransparent == true ) writer.AddAttribute("ALLOWTRANSPARENCY", "true");
				if( ShowWindowBorder == false ) writer.AddAttribute("frameborder", "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Width,  "100%");
				writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
				base.AddAttributesToRender(writer);
				if ( wHE.IsSecureConnection == true ) writer.AddAttribute(HtmlTextWriterAttribute.Src, wHE.GetSslStub());
				// Tab index is written only when positive and the access key only when non-empty,
				// in both branches.
				if ( tabIndex > 0 ) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString(CultureInfo.InvariantCulture));
				if ( acKey.Length > 0 ) writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, acKey);
				return;
			}
			// This path skips base.AddAttributesToRender, so the id, class and custom Attributes
			// are each written by hand.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			if (ForeColor.IsEmpty == false) writer.AddStyleAttribute(HtmlTextWriterStyle.Color,      ColorTranslator.ToHtml(ForeColor));
			if (CssClass.Length > 0 ) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);

			Shared.AddFontAttributes(writer, Font);
			if (Font.Name.Length == 0) writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, fontName);
			if (Font.Size.IsEmpty == true) writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, fontSize);
			if ( this.BackgroundImageName.Length > 0 ) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, "url(" + wHE.ImageUrl(this.BackgroundImageName, null, ImgState.normal, String.Empty) + ")");

			writer.AddAttribute(HtmlTextWriterAttribute.Align, "left");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height,  "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			foreach (string key in base.Attributes.Keys)
			{
				writer.AddAttribute(key, base.Attributes[key]);
			}
			if ( tabIndex > 0 ) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString(CultureInfo.InvariantCulture));
			if ( acKey.Length > 0 ) writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, acKey);
			// Angle brackets in the tooltip are replaced before it becomes the title attribute.
			if( ToolTip.Length > 0 )
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip.Replace(">", "&gt").Replace("<", "&lt"));
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor wHE = OwnerEditor;
			if( wHE == null ) return;
			// Outside design mode, only the base contents are rendered.
			if ( wHE.IsDesignMode == true )
			{
				// With empty Text in the designer, a centered placeholder shows a version heading
				// and a description, each read from the resolver with a literal fallback.
				if ( wHE.Text == "" )
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width,  "100%");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
					writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					writer.RenderBeginTag(HtmlTextWriterTag.H1);
					string label = Resolver["DesignTimeVersionLabel"] ;
					if ( label == null || label.Length == 0 ) label = "HTML Editor {0}";
					if ( label.IndexOf("{0}") >= 0 ) label = String.Format(CultureInfo.InvariantCulture, label, GetAssemblyAttributes().Substring(9));
					writer.Write( label );
					writer.RenderEndTag();
					writer.RenderBeginTag(HtmlTextWriterTag.P);
					label = Resolver["DesignTimeTextLabel"] ;
					if ( label == null || label.Length == 0 ) label = "This is text that is displayed at design time for Infragistics.WebUI.WebHtmlEditor.";
					writer.Write( label );
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				else
				{
					writer.Write(wHE.Text);
				}
			}
			base.RenderContents(writer);
		}
		/// <summary>
		/// The control style is a BaseStyle over this control's ViewState.
		/// </summary>
		protected override Style CreateControlStyle()
		{
			return new BaseStyle(ViewState);
		}
		public override string ToString()
		{
			return   string.Empty;
		}
		/// <summary>
		/// Splits the executing assembly's FullName on commas and returns the second part. If that
		/// fails, the exception message is returned instead.
		/// </summary>
		private string GetAssemblyAttributes()
		{
			string retStr;
			try{
				Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
				string[] fname = assem.FullName.Split(',');	
				retStr = fname[ 1 ];
			}
			catch(Exception err)
			{
				retStr = err.Message.ToString();
			}
			return retStr;
		}
	}
}
