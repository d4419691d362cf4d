using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using Infragistics.WebUI.Shared;

using System.Globalization;
namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// This class represents a stateful(ThreeStateButton) button in the toolbar.
	/// </summary>
	public class BaseToolbarButton : BaseToolbarItem
	{
		#region Class Members and Constructors

		/// <summary>
		/// Set during AddAttributesToRender: these hold the button's own image size, or the editor
		/// ButtonStyle size when the button's own size is 0.
		/// </summary>
		internal int ImageWidthMerged = 0;
		internal int ImageHeightMerged = 0;

		/// <summary>
		/// Initializes new instance of a ThreeStateButton class.
		/// </summary>
		public BaseToolbarButton()
		{
		}
	
		#endregion //Class Members and Constructors

		#region Class Properties

		#region Appearance

		/// <summary>
		/// Gets or sets the base name of the image used when the button is 
		/// in its normal state. The actual file name will be the value of this property
		/// plus the value of the <see cref="WebHtmlEditor.ButtonStyle.MouseOverImageSuffix">ButtonStyle.MouseOverImageSuffix</see> or
		/// <see cref="WebHtmlEditor.ButtonStyle.MouseDownImageSuffix">ButtonStyle.MouseDownImageSuffix</see> (depending on the button state).
		/// </summary>
		[ DefaultValue(""),
		 NotifyParentProperty(true)]
		public string ImageName 
		{
			get 
			{
				// Any value that is not a string, including a missing entry, reads as an empty
				// string.
				object val = this.ViewState["ImageName"];
				if (!(val is string))
					return string.Empty;
				return (string)val;
			}
			set 
			{
				this.ViewState["ImageName"] = value;
			}
		}

		/// <summary>
		/// The name of the button image used when the mouse is over.
		/// The actual file name of the image is determined by joining the Image name with 
		/// the specified <see cref="WebHtmlEditor.ButtonStyle.MouseOverImageSuffix">ButtonStyle.MouseOverImageSuffix</see> settings.
		/// When not set, no image is rendered when the mouse is over the button.
		/// </summary>
		[DefaultValue(""),
		 NotifyParentProperty(true)]
		public string MouseOverImageName 
		{
			get 
			{
				object val = this.ViewState["MouseOverImageName"];
				if (!(val is string))
					return string.Empty;
				return (string)val;
			}
			set 
			{
				this.ViewState["MouseOverImageName"] = value;
			}
		}

		/// <summary>
		/// The name of the button image used when the button is in its "down" state.
		/// The actual file name of the image is determined by joining the Image name with
		/// the specified <see cref="WebHtmlEditor.ButtonStyle.MouseDownImageSuffix">MouseDownImageSuffix</see> settings.
		/// When not set, the normal button image is used when the button is pressed.
		/// </summary>
		[DefaultValue(""),
		 NotifyParentProperty(true)]
		public string MouseDownImageName 
		{
			get 
			{
				object val = this.ViewState["MouseDownImageName"];
				if (!(val is string))
					return string.Empty;
				return (string)val;
			}
			set 
			{
				this.ViewState["MouseDownImageName"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the file type of the images being used by the ThreeStateButton 
		/// Control e.g. .gif, .jpg etc.
		/// </summary>
		[DefaultValue(".gif"),
		 NotifyParentProperty(true)]
		public string FileType
		{
			get 
			{
				object val = this.ViewState["FileType"];
				// A missing entry reads as ".gif", which matches the DefaultValue attribute.
				if (val!=null) return (string)val;
				else return ".gif";
			}
			set 
			{
				this.ViewState["FileType"] = value;
			}
		}

		internal string ImageID 
		{
			get 
			{
				// The id of the image element, derived from ClientID so it is unique on the page
				// and matches the id sent in "im2".
				return this.ClientID + "_image";
			}
		}


		/// <summary>
		/// Returns or sets the border color of the ThreeStateButton Control during a mouse over.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseOverBorderColor
		{
			get 
			{
				// Reads return the default while no style exists, so reading a property does not
				// create the ButtonStyle. Setters go through ControlStyle, which creates the
				// style, backed by this control's ViewState.
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseOverBorderColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseOverBorderColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the background color of the ThreeStateButton Control during a mouse over.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseOverBackColor 
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseOverBackColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseOverBackColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the border style of the ThreeStateButton Control during a mouse over.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet),
		 NotifyParentProperty(true)]
		public BorderStyle MouseOverBorderStyle
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseOverBorderStyle;
				else return BorderStyle.NotSet;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseOverBorderStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the cursor to be used when the mouse is over the button.
		/// </summary>
		[
		DefaultValue(Infragistics.WebUI.Shared.Cursors.NotSet),
		NotifyParentProperty(true),
		LocalizedDescription("LD_BaseToolbarButton_P_Cursor")
		]
		public Cursors Cursor
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).Cursor;
				else return Cursors.NotSet;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).Cursor = value;
			}
		}

		/// <summary>
		/// Returns or sets the border color of the ThreeStateButton Control during a 
		/// mouse down.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseDownBorderColor
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseDownBorderColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseDownBorderColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the background color of the ThreeStateButton Control during 
		/// a mouse down.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseDownBackColor 
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseDownBackColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseDownBackColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the border style of the ThreeStateButton Control during 
		/// a mouse down.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet),
		 NotifyParentProperty(true)]
		public BorderStyle MouseDownBorderStyle
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseDownBorderStyle;
				else return BorderStyle.NotSet;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseDownBorderStyle = value;
			}
		}

		/// <summary>
		/// Returns or sets the border color of the ThreeStateButton Control during a mouse up.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseUpBorderColor
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseUpBorderColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseUpBorderColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the background color of the ThreeStateButton Control during a mouse up.
		/// </summary>
		[DefaultValue(typeof(Color), ""),
		 NotifyParentProperty(true)]
		public Color MouseUpBackColor
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseUpBackColor;
				else return Color.Empty;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseUpBackColor = value;
			}
		}

		/// <summary>
		/// Returns or sets the border style of the ThreeStateButton Control during a mouse up.
		/// </summary>
		[DefaultValue(BorderStyle.NotSet),
		 NotifyParentProperty(true)]
		public BorderStyle MouseUpBorderStyle
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).MouseUpBorderStyle;
				else return BorderStyle.NotSet;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).MouseUpBorderStyle = value;
			}
		}

		#endregion //Appearance

		#region Behavior

		/// <summary>
		/// Gets or sets the height of the button image.
		/// </summary>
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		LocalizedDescription("LD_BaseToolbarButton_P_ImageHeight")
		]
		public int ImageHeight
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).ImageHeight;
				else return 0;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).ImageHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the button image.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(0),
		LocalizedDescription("LD_BaseToolbarButton_P_ImageWidth")
		]
		public int ImageWidth
		{
			get 
			{
				if (this.ControlStyleCreated) return ((ButtonStyle)this.ControlStyle).ImageWidth;
				else return 0;
			}
			set 
			{
				((ButtonStyle)this.ControlStyle).ImageWidth = value;
			}
		}

		#endregion //Behavior

		#endregion // Class Properties

		#region Base class overrides: AddAttributesToRender, CreateControlStyle, TagKey, Render
		#region AddAttributesToRender
		/// <summary>
		/// Renders the ThreeStateButton element to the client.
		/// </summary>
		/// <param name="writer"></param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Without an owning editor there is no ButtonStyle to merge with, so no attributes are
			// written.
			WebHtmlEditor owner = this.OwnerEditor;
			if (owner == null) return;

			string toolTip = ToolTip;

			// When ToolTip is set, the base class writes the title attribute. Only the fallback
			// tooltip is added here.
			if (toolTip.Length < 1)
			{
				toolTip = this.GetToolTipStr();
				if (toolTip.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
			}
			
			base.AddAttributesToRender(writer);

			ButtonStyle ButtonStyle = owner.ButtonStyle;

			// A value of 0 means the button has no size of its own, so the editor's ButtonStyle
			// size is used instead. The merged values are stored in fields so later rendering code
			// can read them.
			this.ImageHeightMerged = this.ImageHeight;
			if (this.ImageHeightMerged == 0)
				this.ImageHeightMerged = ButtonStyle.ImageHeight;
			this.ImageWidthMerged = this.ImageWidth;
			if (this.ImageWidthMerged == 0)
				this.ImageWidthMerged = ButtonStyle.ImageWidth;

			// The editor's default borders apply only when the Borders flag is set. A CSS class,
			// whether the button's own or the one from ButtonStyle, turns them off so the class
			// controls the border.
			bool useDefaults = ((owner.UseDefaultStyles & UseDefaultStyles.Borders) != 0);
			//css class
			string cssClass = CssClass;
			if (cssClass.Length == 0)
				cssClass = ButtonStyle.CssClass;
			if (cssClass.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
				useDefaults = false;
			}

			//background
			Color backColor = this.BackColor;
			if (backColor.IsEmpty)
				backColor = ButtonStyle.BackColor;
			string bckColor = backColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(backColor);
			if (bckColor.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, bckColor);

			BorderStyle bordeStyle = BorderStyle;
			if (bordeStyle == BorderStyle.NotSet)
			{
				bordeStyle = ButtonStyle.BorderStyle;

				if (bordeStyle == BorderStyle.NotSet)
				{
					if (useDefaults)
					{
						bordeStyle = BorderStyle.Solid;
					}
				}
			}
			
			if (bordeStyle != BorderStyle.NotSet)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, bordeStyle.ToString());
			}

			Unit borderWidth = BorderWidth;
			if (borderWidth.IsEmpty)
			{
				borderWidth = ButtonStyle.BorderWidth;

				if (borderWidth.IsEmpty)
				{
					if (useDefaults)
					{
						borderWidth = Unit.Pixel(1);
					}
				}
			}

			if (!borderWidth.IsEmpty)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, borderWidth.ToString(CultureInfo.InvariantCulture));
			}

			//color
			Color color = BorderColor;
			if (color.IsEmpty)
			{
				color = ButtonStyle.BorderColor;
			}
			if (color.IsEmpty)
			{
				// A fallback border colour is used when defaults apply or when a border width or
				// style was resolved above, so a visible border never has an empty colour.
				if (useDefaults || borderWidth.Value > 0 || !borderWidth.IsEmpty && bordeStyle != BorderStyle.NotSet)
				{
					color = owner.defButtonBoderColor;
				}
			}

			// Transparent is treated like an empty colour, and no border-color style is written
			// for it.
			string bckColor1 = color.IsEmpty || color.Equals(Color.Transparent)
				? string.Empty
				: ColorTranslator.ToHtml(color);
			if (bckColor1.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, bckColor1);

			//size
			Unit size = this.Width;
			if (size.IsEmpty)
				size = ButtonStyle.Width;
			if (!size.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, size.ToString(CultureInfo.InvariantCulture));

			size = this.Height;
			if (size.IsEmpty)
				size = ButtonStyle.Height;
			if (!size.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, size.ToString(CultureInfo.InvariantCulture));

			// A disabled button, or one whose editor has script turned off, always gets the
			// NotAllowed cursor. Otherwise the lookup goes from the button's cursor to ButtonStyle
			// and then to Default.
			Cursors cursor = (OwnerEditor.EnabledJS && Enabled? Cursor:Cursors.NotAllowed);
			if (cursor == Cursors.NotSet)
			{
				cursor = ButtonStyle.Cursor;
				if (cursor == Cursors.NotSet)
					cursor = Cursors.Default;
			}
			writer.AddStyleAttribute("cursor", ButtonStyle.CursorToString(cursor));
			
			if (OwnerEditor.EnabledJS && Enabled)
			{
				ButtonMode ButtonMode = owner.ButtonMode;
				// In HTML mode the button is rendered as an input element, so no image or colour
				// state is sent to the client.
				if (ButtonMode==ButtonMode.HTML)
					return;
				string str;
				if (ButtonMode==ButtonMode.TwoStateImage ||
					ButtonMode==ButtonMode.ThreeStateImage)
				{
					// The "im2" value is ImageID|normal URL|down URL, with |over URL appended only
					// in three-state mode. Client script splits it on '|'.
					str = string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", 
						ImageID,
						owner.ImageUrl(ImageName, this, ImgState.normalJS, FileType),
						owner.ImageUrl(MouseDownImageName, this, ImgState.down, FileType));

					if (ButtonMode==ButtonMode.ThreeStateImage)
					{
						str = string.Format(CultureInfo.InvariantCulture, "{0}|{1}", 
							str,
							owner.ImageUrl(MouseOverImageName, this, ImgState.over, FileType));
					}
					writer.AddAttribute("im2", str);
				}

				backColor = this.BackColor;
				bckColor = backColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(backColor);
				color = BorderColor;
				bckColor1 = color.IsEmpty || color.Equals(Color.Transparent)
					? string.Empty
					: ColorTranslator.ToHtml(color);

				bordeStyle = BorderStyle;

				// The "mm" value holds four groups of backcolor|bordercolor|borderstyle, for
				// normal, mouse-over, mouse-down and mouse-up. These come only from this button's
				// own settings, not from the merged ButtonStyle values used above. Empty and
				// Transparent colours are sent as "", and each border style is sent as its int.
				str = string.Format("{0}|{1}|{2}", bckColor, bckColor1, Convert.ToInt32(bordeStyle).ToString() );

				backColor = MouseOverBackColor;
				bckColor = backColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(backColor);
				color = MouseOverBorderColor;
				bckColor1 = color.IsEmpty || color.Equals(Color.Transparent)
					? string.Empty
					: ColorTranslator.ToHtml(color);
				bordeStyle = MouseOverBorderStyle;

				str = string.Format("{0}|{1}|{2}|{3}", str, bckColor, bckColor1, Convert.ToInt32(bordeStyle).ToString());

				backColor = MouseDownBackColor;
				bckColor = backColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(backColor);
				color = MouseDownBorderColor;
				bckColor1 = color.IsEmpty || color.Equals(Color.Transparent)
					? string.Empty
					: ColorTranslator.ToHtml(color);
				bordeStyle = MouseDownBorderStyle;

				str = string.Format("{0}|{1}|{2}|{3}", str, bckColor, bckColor1, Convert.ToInt32(bordeStyle).ToString());

				backColor = MouseUpBackColor;
				bckColor = backColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(backColor);
				color = MouseUpBorderColor;
				bckColor1 = color.IsEmpty || color.Equals(Color.Transparent)
					? string.Empty
					: ColorTranslator.ToHtml(color);
				bordeStyle = MouseUpBorderStyle;

				str = string.Format("{0}|{1}|{2}|{3}", str, bckColor, bckColor1, Convert.ToInt32(bordeStyle).ToString());

				if (str.Length < 13)
					str = "x";

				writer.AddAttribute("mm", str);
			}
		}
		#endregion // AddAttributesToRender

		#region CreateControlStyle
		/// <summary>
		/// Creates the appropriate style based on the specific editor
		/// </summary>
		/// <returns></returns>
		protected override Style CreateControlStyle()
		{
			// The style shares this control's ViewState, so its values are saved and restored
			// together with the control's.
			return new ButtonStyle(ViewState);
		}
		#endregion // CreateControlStyle

		#region TagKey
		/// <summary>
		/// Gets the HtmlTextWriterTag value that corresponds to this Web server control.
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			// The button renders as a table cell.
			get { return HtmlTextWriterTag.Td; }
		}
		#endregion // TagKey

		#region Render
		/// <summary>
		/// Renders the ThreeStateButton to the client.
		/// </summary>
		/// <param name="writer"></param>
		protected override void Render(HtmlTextWriter writer)
		{
			WebHtmlEditor owner = this.OwnerEditor;
			// Nothing is rendered, not even the td, when there is no owning editor.
			if (owner == null) return;
			AddAttributesToRender(writer);

			writer.RenderBeginTag(this.TagKey);
			RenderContents(writer);
			writer.RenderEndTag();
		}
		#endregion // Render
		#endregion // Base class overrides: AddAttributesToRender, CreateControlStyle, TagKey, Render

		#region Public Methods

		/// <summary>
		/// Copies the properties of the specified source control to this control.
		/// </summary>
		/// <param name="src">Control to get the properties from</param>
		public override void CopyProps(WebControl src)
		{
			// Properties from the base type are copied for any WebControl source. The
			// button-specific values are copied only when the source is also a BaseToolbarButton.
			if (src == null) return;
			base.CopyProps(src);
			BaseToolbarButton btn = src as BaseToolbarButton;
			if (btn == null) return;

			this.ImageName = btn.ImageName;
			this.MouseDownBackColor = btn.MouseDownBackColor;
			this.MouseDownBorderColor = btn.MouseDownBorderColor;
			this.MouseDownBorderStyle = btn.MouseDownBorderStyle;
			this.MouseDownImageName = btn.MouseDownImageName;
			this.MouseOverBackColor = btn.MouseOverBackColor;
			this.MouseOverBorderColor = btn.MouseOverBorderColor;
			this.MouseOverBorderStyle = btn.MouseOverBorderStyle;
			this.Cursor = btn.Cursor;
			this.MouseOverImageName = btn.MouseOverImageName;
			this.MouseUpBackColor = btn.MouseUpBackColor;
			this.MouseUpBorderColor = btn.MouseUpBorderColor;
			this.MouseUpBorderStyle = btn.MouseUpBorderStyle;
		}

		#endregion Public Methods

		#region Internal Methods

		internal string GetToolTipStr()
		{
			string toolTip = this.ToolTip;
			if (toolTip != null && toolTip.Length > 0) return toolTip.Replace(">","&gt").Replace("<","&lt");
			// When no ToolTip is set, the text is looked up under the Act name followed by
			// "Tooltip". A missing entry gives an empty string.
			toolTip = this.Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Tooltip", this.Act.ToString())];
			if (toolTip != null) return toolTip;
			return string.Empty;
		}

		/// <summary>
		/// Renders the button as an input of type button whose caption is the tooltip text. The
		/// title attribute is added only when the editor is Section 508 compliant.
		/// </summary>
		internal void RenderHTMLButton( HtmlTextWriter writer, WebHtmlEditor owner, string script )
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");

			string toolTipStr = this.GetToolTipStr();
			writer.AddAttribute(HtmlTextWriterAttribute.Value, toolTipStr);
			writer.AddAttribute("unselectable", "on");

			WriteScript(writer, owner, script, true);
			if ( owner.Section508Compliant)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTipStr);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		#endregion // Internal Methods
		
		#region Properties Based Serialization

		internal override string SaveItemViewState(string act, int index)
		{

			string str = string.Format(CultureInfo.InvariantCulture,
				"{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}{1}{8}{1}{9}{1}{10}{1}{11}{1}{12}{1}{13}{1}{14}{1}{15}{1}{16}{1}{17}", 
				base.SaveItemViewState(act, index),
				'\u0004',
				ImageName,
				MouseOverImageName,
				MouseDownImageName,
				FileType.Equals(".gif")?string.Empty:FileType ,
				ImageHeight == 0? string.Empty:ImageHeight.ToString(System.Globalization.CultureInfo.InvariantCulture),
				ImageWidth == 0? string.Empty:ImageWidth.ToString(System.Globalization.CultureInfo.InvariantCulture),
				Cursor == Cursors.NotSet? string.Empty:((int)Cursor).ToString(), 
				MouseOverBorderStyle == BorderStyle.NotSet? string.Empty:((int)MouseOverBorderStyle).ToString(),
				MouseDownBorderStyle == BorderStyle.NotSet? string.Empty:((int)MouseDownBorderStyle).ToString(),
				MouseUpBorderStyle == BorderStyle.NotSet? string.Empty:((int)MouseUpBorderStyle).ToString(),
				MouseOverBorderColor.IsEmpty? string.Empty:MouseOverBorderColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				MouseOverBackColor.IsEmpty? string.Empty:MouseOverBackColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				MouseDownBorderColor.IsEmpty? string.Empty:MouseDownBorderColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				MouseDownBackColor.IsEmpty? string.Empty:MouseDownBackColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				MouseUpBorderColor.IsEmpty? string.Empty:MouseUpBorderColor.ToArgb().ToString(CultureInfo.InvariantCulture),
				MouseUpBackColor.IsEmpty? string.Empty:MouseUpBackColor.ToArgb().ToString(CultureInfo.InvariantCulture)
				);
			return str;
		}

		/// <summary>
		/// Restores the fields written by SaveItemViewState. The base part fills indices 0 to 10,
		/// so this button's fields start at index 11 in the same order they are saved. An empty
		/// field leaves the property at its default, so a restored FileType of "" keeps ".gif".
		/// </summary>
		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);

			if (flags.Length < 26)
				return;
			this.ImageName = flags[11];
			this.MouseOverImageName = flags[12];
			this.MouseDownImageName = flags[13];
			if (flags[14].Length > 0)
				this.FileType = flags[14];
			if (flags[15].Length > 0)
				this.ImageHeight = int.Parse(flags[15], CultureInfo.InvariantCulture);
			if (flags[16].Length > 0)
				this.ImageWidth = int.Parse(flags[16], CultureInfo.InvariantCulture);
			if (flags[17].Length > 0)
				this.Cursor = (Cursors)int.Parse(flags[17], CultureInfo.InvariantCulture);
			if (flags[18].Length > 0)
				this.MouseOverBorderStyle = (BorderStyle)int.Parse(flags[18], CultureInfo.InvariantCulture);
			if (flags[19].Length > 0)
				this.MouseDownBorderStyle = (BorderStyle)int.Parse(flags[19], CultureInfo.InvariantCulture);
			if (flags[20].Length > 0)
				this.MouseUpBorderStyle = (BorderStyle) int.Parse(flags[20], CultureInfo.InvariantCulture);
			if (flags[21].Length > 0)
				this.MouseOverBorderColor = Color.FromArgb( int.Parse(flags[21], CultureInfo.InvariantCulture) );
			if (flags[22].Length > 0)
				this.MouseOverBackColor = Color.FromArgb( int.Parse(flags[22], CultureInfo.InvariantCulture) );
			if (flags[23].Length > 0)
				this.MouseDownBorderColor = Color.FromArgb( int.Parse(flags[23], CultureInfo.InvariantCulture) );
			if (flags[24].Length > 0)
				this.MouseDownBackColor = Color.FromArgb( int.Parse(flags[24], CultureInfo.InvariantCulture) );
			if (flags[25].Length > 0)
				this.MouseUpBorderColor = Color.FromArgb( int.Parse(flags[25], CultureInfo.InvariantCulture) );
			if (flags[26].Length > 0)
				this.MouseUpBackColor = Color.FromArgb( int.Parse(flags[26], CultureInfo.InvariantCulture) );
		}


		#endregion Properties Based Serialization
	}
}
