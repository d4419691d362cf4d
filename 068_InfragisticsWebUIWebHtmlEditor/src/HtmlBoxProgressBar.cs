using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Describes a control that renders an progress bar when 
	/// indicating an upload progress status.
	/// </summary>
	[ToolboxItem(false)]
	public class HtmlBoxProgressBar : Infragistics.WebUI.WebHtmlEditor.BaseChildControl
	{
		/// <summary>
		/// The constructor overwrites this default with its argument.
		/// </summary>
		private string _Text = "Loading...";
		private int _ImageTimeout = 3000;

		private System.Drawing.Color _BoxBackColor
			= System.Drawing.Color.Empty;
	
		private System.Drawing.Color _BoxBorderColor
			= System.Drawing.Color.Black;
	
		private System.Web.UI.WebControls.BorderStyle _BoxBorderStyle
			= System.Web.UI.WebControls.BorderStyle.Solid;
	
		private System.Web.UI.WebControls.Unit _BoxBorderWidth
			= System.Web.UI.WebControls.Unit.Pixel(1);
	
		internal HtmlBoxProgressBar(string text) 
		{
			// These constructor values match the DefaultValue attributes of the overridden
			// properties below, so the designer does not persist them.
			this.EnableViewState = false;
			this.Width = System.Web.UI.WebControls.Unit.Pixel(100);
			this.Height = System.Web.UI.WebControls.Unit.Pixel(9);
			this.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(1);
			// Set through base because the ID setter below ignores any value, keeping the ID
			// fixed.
			base.ID = "ProgressBar";
			this.BorderColor = System.Drawing.Color.Black;
			this.BackColor = System.Drawing.Color.Blue;
			this.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			_Text = text;
		}

		[
		NotifyParentProperty(true),
		DefaultValue(3000),
		LocalizedDescription("LD_ProgressBar_P_ImageTimeout")
		]
		/// <summary>
		/// Time in milliseconds
		/// to retrieve the progress bar 
		/// images from the server
		/// </summary>
		public int ImageTimeout
		{
			get { return this._ImageTimeout;}
			set{this._ImageTimeout = value;}
		}

		[
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		/// <summary>
		/// Enabled (hidden, set to true)
		/// </summary>
		public override bool Enabled
		{
			// Always reports enabled and ignores any assignment.
			get {return true;}
			set{}
		}

		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		/// <summary>
		/// Key (hidden)
		/// </summary>
		public override string Key
		{
			get{return base.Key;}
			set{base.Key = value;}
		}

		[
		NotifyParentProperty(true),
		DefaultValue("Loading..."),
		LocalizedDescription("LD_ProgressBar_P_Text")
		]
		/// <summary>
		/// Text to display when 
		/// rendering the upload progress bar.
		/// </summary>
		public string Text
		{
			get { return (null == _Text ? string.Empty : _Text); }
			set { this._Text = value; }
		}
	
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color),""),
		LocalizedDescription("LD_ProgressBar_P_BoxBackColor")
		]
		/// <summary>
		/// Gets or sets the background color of an HTML box progress.
		/// </summary>
		public System.Drawing.Color BoxBackColor
		{
			get { return _BoxBackColor;}
			set { _BoxBackColor = value; }
		}
	
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color),"Black"),
		LocalizedDescription("LD_ProgressBar_P_BoxBorderColor")        
		]
		/// <summary>
		/// Gets or sets the border color of an HTML box progress.
		/// </summary>
		public System.Drawing.Color BoxBorderColor
		{
			get {return _BoxBorderColor;}
			set {_BoxBorderColor = value;}
		}
	
	
		[
		NotifyParentProperty(true),
		DefaultValue(System.Web.UI.WebControls.BorderStyle.Solid),
		LocalizedDescription("LD_ProgressBar_P_BoxBorderStyle")
		]
		/// <summary>
		/// Gets and sets the border style of the HTML box progress control.
		/// </summary>
		public System.Web.UI.WebControls.BorderStyle BoxBorderStyle
		{
			get {return _BoxBorderStyle;}
			set {_BoxBorderStyle = value;}
		}
	
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit),"1px"),
		LocalizedDescription("LD_ProgressBar_P_BoxBorderWidth")
		]
		/// <summary>
		/// Gets and sets the border width of the HTML box progress control.
		/// </summary>
		public System.Web.UI.WebControls.Unit BoxBorderWidth
		{
			get {return _BoxBorderWidth;}
			set {_BoxBorderWidth = value;}
		}


		[
		NotifyParentProperty(true),
		DefaultValue(false)
		]
		/// <summary>
		/// Gets or sets whether the control liks to use viewstate.
		/// </summary>
		public override bool EnableViewState 
		{
			get { return base.EnableViewState; }
			set { base.EnableViewState = value; }
		}

		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit),"100px")
		]
		/// <summary>
		/// Gets or sets the width for the progress bar.
		/// </summary>
		public override System.Web.UI.WebControls.Unit Width 
		{
			get{return base.Width;}
			set{base.Width = value;}
		}

		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit),"9px")
		]
		/// <summary>
		/// Gets or sets the height of the progress bar
		/// </summary>
		public override System.Web.UI.WebControls.Unit Height
		{
			get{return base.Height;}
			set{base.Height = value;}
		}

		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit),"1px")
		]
		/// <summary>
		/// Gets or sets the border width for the progress bar.
		/// </summary>
		public override Unit BorderWidth
		{
			get{return base.BorderWidth;}
			set{base.BorderWidth = value;}
		}

		[
		DefaultValue("ProgressBar")
		]
		/// <summary>
		/// Control ID (read-only)
		/// </summary>
		public override string ID
		{
			get{return base.ID;}
			// Assignments are ignored so the ID stays "ProgressBar".
			set{}
		}
	
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(BorderStyle),"Solid")
		]
		/// <summary>
		/// Gets or sets the border style for the progress bar.
		/// </summary>
		public override BorderStyle BorderStyle 
		{
			get {return base.BorderStyle;}
			set {base.BorderStyle = value;}
		}
		
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color), "Blue")
		]
		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		public override System.Drawing.Color BackColor 
		{
			get{return base.BackColor;}
			set{base.BackColor = value;}
		}	

		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color), "Black")	
		]
		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
		public override Color BorderColor
		{
			get{return base.BorderColor;}
			set{base.BorderColor = value;}
		}
	
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		LocalizedDescription("LD_ProgressBar_P_Display")        
		]
		/// <summary>
		/// Gets or sets whether the progress bar
		/// should be displayed or not
		/// </summary>
		public bool Display
		{
			// Kept in view state, though view state is off by default for this control, so a value
			// set before a postback is not kept unless EnableViewState is turned on.
			get
			{
				object o = ViewState["Display"];
				return (null != o) ? (bool)o : false;
			}
			set{ViewState["Display"] = value;}
		}

		/// <summary>
		/// Renders the upload html progress bar.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) 
		{
			WebHtmlEditor editor = OwnerEditor;
			if (editor == null) return;
			
			// The outer table copies the editor's position and size, so it overlays the editor
			// area.
			if (editor.Style["POSITION"] != null)
				writer.AddStyleAttribute("POSITION",editor.Style["POSITION"]);
			
			if (editor.Style["TOP"] != null)
				writer.AddStyleAttribute("TOP",editor.Style["TOP"]);
			
			if (editor.Style["LEFT"] != null)
				writer.AddStyleAttribute("LEFT",editor.Style["LEFT"]);
		
			if (!editor.Width.IsEmpty) 
				writer.AddAttribute(HtmlTextWriterAttribute.Width, editor.Width.ToString(CultureInfo.InvariantCulture));

			if (!editor.Height.IsEmpty) 
				writer.AddAttribute(HtmlTextWriterAttribute.Height, editor.Height.ToString(CultureInfo.InvariantCulture));

			// The Box* properties style the outer table; the base border and color properties
			// style the bar itself further down.
			if (!_BoxBorderColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, System.Drawing.ColorTranslator.ToHtml(_BoxBorderColor));
	
			if (!_BoxBorderWidth.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, _BoxBorderWidth.ToString(CultureInfo.InvariantCulture));               	
	
			// Zero is BorderStyle.NotSet, which writes no border style.
			if (_BoxBorderStyle != 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, _BoxBorderStyle.ToString());

			if (!_BoxBackColor.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, System.Drawing.ColorTranslator.ToHtml(_BoxBackColor));

			if (CssClass.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);

			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
		
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			// Font size and name fall back to the editor's when not set on this control.
			string fontSize = (Font.Size.IsEmpty
				? editor.GetFontSize()
				: Font.Size.ToString(CultureInfo.InvariantCulture));
			

			string fontName = Font.Name;
			if (fontName.Length  == 0)
				fontName = editor.GetFontName();

			writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily,fontName);
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,fontSize);
			
			if (Font.Bold)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
		
			if (Font.Italic)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontStyle,"italic");

			string textDecoration = string.Empty;

			if(Font.Underline)
				textDecoration = "underline";
							
			// A leading space is left when underline is off, which is why the check below is for
			// more than one character and not more than zero.
			if(Font.Overline)
				textDecoration += " overline";
							
			if(Font.Strikeout)
				textDecoration += " line-through";
							
			if(textDecoration.Length > 1)
				writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration,textDecoration);

			if (!ForeColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color,System.Drawing.ColorTranslator.ToHtml(ForeColor));
	

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// The text is written without HTML encoding.
			writer.Write(_Text);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Align, "left"
				);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if (!BorderColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor,System.Drawing.ColorTranslator.ToHtml(BorderColor));
	
			if (!BorderWidth.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, BorderWidth.ToString(CultureInfo.InvariantCulture));               	
	
			if (BorderStyle != 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle,BorderStyle.ToString());

			if (!Height.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
              	
			if (!Width.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width,Width.ToString(CultureInfo.InvariantCulture));

			// The outer div is the bar's frame; the inner div is the fill, starting at 0px wide.
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if (!BackColor.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor,System.Drawing.ColorTranslator.ToHtml(BackColor));

			if (!Height.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString(CultureInfo.InvariantCulture));
                
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0px");
			// The fill's id comes from the editor's ID, not this control's ClientID, e.g.
			// "Editor1_percentage".
			writer.AddAttribute(HtmlTextWriterAttribute.Id, editor.ID + "_percentage");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			// These end tags close, in order, the fill div, frame div, cell, inner row, inner
			// table, outer cell, outer row and outer table.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

        protected override Style CreateControlStyle()
        {
            // The style is kept in this control's view state.
            return new Infragistics.WebUI.WebHtmlEditor.BaseStyle(ViewState);
        }

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Display ? "Enabled" : "Disabled";
		}		
	}
}
