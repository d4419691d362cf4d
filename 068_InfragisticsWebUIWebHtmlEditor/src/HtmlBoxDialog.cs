using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The dialog of a <see cref="ToolbarDialogButton"/> or <see cref="HtmlBoxMenuItem"/>: a hidden
	/// layer (id <see cref="BaseChildControl.DialogID"/>) that the editor's script shows. It holds
	/// an internal dialog picked by <see cref="InternalDialogType"/> (find and replace, rule,
	/// bookmark, special characters, or text), the content of an element of the page
	/// (<see cref="DialogContentID"/>) or an external page in a frame (<see cref="ExternalFile"/>).
	/// The editor renders it with its other dialogs (WebHtmlEditor.RegDialog), after the toolbar.
	/// </summary>
	[ToolboxItem(false)]
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class HtmlBoxDialog : BaseChildControl
	{
		private StringValueCollection _Strings;
		private BaseChildControl _InternalDialog;
		/// <summary>
		/// This records the type the children were built for, so OnPreRender can tell when
		/// InternalDialogType has changed since.
		/// </summary>
		private InternalDialogType _InternalDialogTypeCreated = InternalDialogType.NotSet;

		public HtmlBoxDialog()
		{
		}

		internal HtmlBoxDialog(WebHtmlEditor owner) : base(owner)
		{
		}

		/// <summary>How the dialog is shown.</summary>
		[DefaultValue(DialogType.InternalWindow)]
		[NotifyParentProperty(true)]
		public DialogType Type
		{
			get
			{
				object o = this.ViewState["Type"];
				// A missing ViewState entry, or one of another type, gives the default.
				return o is DialogType ? (DialogType)o : DialogType.InternalWindow;
			}
			set { this.ViewState["Type"] = value; }
		}

		/// <summary>The built-in content of the dialog.</summary>
		[DefaultValue(InternalDialogType.NotSet)]
		[NotifyParentProperty(true)]
		public InternalDialogType InternalDialogType
		{
			get
			{
				object o = this.ViewState["InternalDialogType"];
				return o is InternalDialogType ? (InternalDialogType)o : InternalDialogType.NotSet;
			}
			set { this.ViewState["InternalDialogType"] = value; }
		}

		/// <summary>The caption of the title bar; empty for the editor's caption of the action.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Caption
		{
			get { return this.GetString("Caption"); }
			set { this.ViewState["Caption"] = value; }
		}

		/// <summary>The text (html) of a text dialog.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get { return this.GetString("Text"); }
			set { this.ViewState["Text"] = value; }
		}

		/// <summary>The url of a page shown in the dialog.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ExternalFile
		{
			get { return this.GetString("ExternalFile"); }
			set { this.ViewState["ExternalFile"] = value; }
		}

		/// <summary>The id of an element of the page whose content the dialog shows.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogContentID
		{
			get { return this.GetString("DialogContentID"); }
			set { this.ViewState["DialogContentID"] = value; }
		}

		/// <summary>The image of the title bar.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string TitlebarImageName
		{
			get { return this.GetString("TitlebarImageName"); }
			set { this.ViewState["TitlebarImageName"] = value; }
		}

		/// <summary>The image of the title bar's close button.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string TitlebarXImageName
		{
			get { return this.GetString("TitlebarXImageName"); }
			set { this.ViewState["TitlebarXImageName"] = value; }
		}

		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "")]
		public Color TitlebarBackColor
		{
			get { return ((DialogStyle)this.ControlStyle).TitlebarBackColor; }
			set { ((DialogStyle)this.ControlStyle).TitlebarBackColor = value; }
		}

		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "")]
		public Color TitlebarForeColor
		{
			get { return ((DialogStyle)this.ControlStyle).TitlebarForeColor; }
			set { ((DialogStyle)this.ControlStyle).TitlebarForeColor = value; }
		}

		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string TitlebarFontName
		{
			get { return ((DialogStyle)this.ControlStyle).TitlebarFontName; }
			set { ((DialogStyle)this.ControlStyle).TitlebarFontName = value; }
		}

		[NotifyParentProperty(true)]
		public FontUnit TitlebarFontSize
		{
			get { return ((DialogStyle)this.ControlStyle).TitlebarFontSize; }
			set { ((DialogStyle)this.ControlStyle).TitlebarFontSize = value; }
		}

		/// <summary>Texts of the dialog that replace the editor's strings of the same keys.</summary>
		[TypeConverter(typeof(StringValueCollectionConverter))]
		[NotifyParentProperty(true)]
		public StringValueCollection Strings
		{
			get
			{
				// The collection is created when first read. ShouldSerializeStrings checks the
				// field, so a read alone, which leaves the collection empty, persists nothing.
				if (this._Strings == null)
					this._Strings = new StringValueCollection();
				return this._Strings;
			}
			set { this._Strings = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrings()
		{
			return this._Strings != null && this._Strings.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStrings()
		{
			this._Strings = null;
		}

		/// <summary>The internal dialog for <see cref="InternalDialogType"/> (null for none).</summary>
		internal BaseChildControl InternalDialog
		{
			get
			{
				// The children are created first, so the internal dialog exists before it is
				// returned.
				this.EnsureChildControls();
				return this._InternalDialog;
			}
		}

		/// <summary>A string of the dialog: its own <see cref="Strings"/>, else the editor's.</summary>
		internal string GetStr(string key)
		{
			// An empty or missing string of the dialog falls back to the editor's resolver, and a
			// miss there gives an empty string.
			string s = this._Strings == null ? null : this._Strings[key];
			if (s == null || s.Length == 0)
				s = this.Resolver[key];
			return s == null ? string.Empty : s;
		}

		private string GetString(string key)
		{
			object o = this.ViewState[key];
			return o is string ? (string)o : string.Empty;
		}

		internal string GetCaptionStr()
		{
			string caption = this.Caption;
			if (caption.Length > 0)
				return caption.Replace(">", "&gt").Replace("<", "&lt");
			BaseChildControl owner = this.Parent as BaseChildControl;
			// The action of the parent button or menu item wins unless it is None.
			ActionType act = owner != null && owner.Act != ActionType.None ? owner.Act : this.Act;
			// For TableProperties shown as a ModifyTable dialog the key is "ModifyTableCaption";
			// otherwise it is the action name plus "Caption", for example
			// "TablePropertiesCaption".
			string actName = act == ActionType.TableProperties && this.InternalDialogType == InternalDialogType.ModifyTable
				? TableActionType.ModifyTable.ToString() : act.ToString();
			caption = this.Resolver[string.Format(CultureInfo.InvariantCulture, "{0}Caption", actName)];
			return caption == null ? string.Empty : caption;
		}

		protected override void CreateChildControls()
		{
			// The children are cleared first, so a rebuild after a type change leaves no earlier
			// internal dialog behind.
			this.Controls.Clear();
			this._InternalDialogTypeCreated = this.InternalDialogType;
			WebHtmlEditor owner = this.OwnerEditor;
			switch (this._InternalDialogTypeCreated)
			{
				case InternalDialogType.FindReplace:
					this._InternalDialog = new FindReplaceDialog(owner);
					break;
				case InternalDialogType.InsertRule:
					this._InternalDialog = new InsertRuleDialog(owner);
					break;
				case InternalDialogType.InsertBookmark:
					this._InternalDialog = new InsertBookmarkDialog(owner);
					break;
				case InternalDialogType.SpecialCharacterPicker:
					this._InternalDialog = new SpecialCharacterPicker(owner);
					break;
				case InternalDialogType.Text:
					this._InternalDialog = new TextDialog(owner);
					break;
				// NotSet, and any type not listed above, gives no internal dialog.
				default:
					this._InternalDialog = null;
					break;
			}
			if (this._InternalDialog != null)
				this.Controls.Add(this._InternalDialog);
		}

		protected override void OnPreRender(EventArgs e)
		{
			// The type may have been changed after the children were made.
			if (this.ChildControlsCreated && this._InternalDialogTypeCreated != this.InternalDialogType)
				this.ChildControlsCreated = false;
			base.OnPreRender(e);
		}

		protected override Style CreateControlStyle()
		{
			// The style reads and writes the dialog's own ViewState, so the title bar settings
			// persist with the other properties.
			return new DialogStyle(this.ViewState);
		}

		/// <summary>
		/// Writes the hidden layer: the title bar (for InternalWindowWithTitlebar and pop-ups),
		/// then the internal dialog, the external page or the text.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			// Without an owner editor nothing is written.
			if (editor == null)
				return;
			this.EnsureChildControls();

			DialogStyle ds = editor.DialogStyle;
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.DialogID);
			// The igf and act attributes mark the layer and its action for the editor's script.
			// The title bar is marked with "t" and the close image with "x".
			writer.AddAttribute("igf", "dlg");
			writer.AddAttribute("act", this.ActName);
			writer.AddStyleAttribute("position", "absolute");
			// The layer starts both undisplayed and hidden until the script shows it.
			writer.AddStyleAttribute("display", "none");
			writer.AddStyleAttribute("visibility", "hidden");
			// The editor's class comes first, then the dialog's own. Trimming means that when both
			// are empty no class attribute is written.
			string css = (ds.CssClass + " " + this.CssClass).Trim();
			if (css.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			// The dialog's own value wins over the editor's DialogStyle. The built-in color is
			// used only when both are empty and UseDefaultStyles is not None.
			Color back = this.BackColor.IsEmpty ? ds.BackColor : this.BackColor;
			if (back.IsEmpty && editor.UseDefaultStyles != UseDefaultStyles.None)
				back = Color.FromArgb(0xEC, 0xE9, 0xD8);
			if (!back.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(back));
			BorderStyle bs = this.BorderStyle != BorderStyle.NotSet ? this.BorderStyle : ds.BorderStyle;
			if (bs == BorderStyle.NotSet && editor.UseDefaultStyles != UseDefaultStyles.None)
				bs = BorderStyle.Outset;
			if (bs != BorderStyle.NotSet)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, bs.ToString());
			// The border width has no built-in default.
			Unit bw = this.BorderWidth.IsEmpty ? ds.BorderWidth : this.BorderWidth;
			if (!bw.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, bw.ToString(CultureInfo.InvariantCulture));
			if (!this.Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString(CultureInfo.InvariantCulture));
			if (!this.Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString(CultureInfo.InvariantCulture));
			if (this.DialogContentID.Length > 0)
				writer.AddAttribute("cnt", this.DialogContentID);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// Every type other than InternalWindow gets a title bar.
			if (this.Type != DialogType.InternalWindow)
				this.RenderTitlebar(writer, editor, ds);

			// Only one content is written, in this order of precedence: external page, then
			// internal dialog, then text.
			if (this.ExternalFile.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, this.ResolveUrl(this.ExternalFile));
				writer.AddAttribute("frameborder", "0");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
				writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
				writer.RenderEndTag();
			}
			else if (this._InternalDialog != null)
			{
				this._InternalDialog.RenderControl(writer);
			}
			else if (this.Text.Length > 0)
			{
				// Text is written without encoding, as html.
				writer.Write(this.Text);
			}

			writer.RenderEndTag();
		}

		private void RenderTitlebar(HtmlTextWriter writer, WebHtmlEditor editor, DialogStyle ds)
		{
			// The title bar follows the same precedence: the dialog's value, then the editor's
			// DialogStyle, then a built-in default.
			Color back = this.TitlebarBackColor.IsEmpty ? ds.TitlebarBackColor : this.TitlebarBackColor;
			if (back.IsEmpty && editor.UseDefaultStyles != UseDefaultStyles.None)
				back = Color.FromArgb(0x31, 0x6A, 0xC5);
			Color fore = this.TitlebarForeColor.IsEmpty ? ds.TitlebarForeColor : this.TitlebarForeColor;
			if (fore.IsEmpty && editor.UseDefaultStyles != UseDefaultStyles.None)
				fore = Color.White;
			string font = this.TitlebarFontName.Length > 0 ? this.TitlebarFontName : ds.TitlebarFontName;
			FontUnit size = this.TitlebarFontSize.IsEmpty ? ds.TitlebarFontSize : this.TitlebarFontSize;

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute("igf", "t");
			if (!back.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(back));
			if (!fore.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(fore));
			if (font.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, font);
			if (!size.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, size.ToString(CultureInfo.InvariantCulture));
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The image cell is written only when an image is named.
			if (this.TitlebarImageName.Length > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.TitlebarImageName, null, ImgState.normal, string.Empty));
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			// The caption cell takes all the free width, which pushes the close image to the right
			// edge.
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderBeginTag(HtmlTextWriterTag.B);
			writer.Write(this.GetCaptionStr());
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// Without a name of its own, the close button uses "x.gif".
			string x = this.TitlebarXImageName.Length > 0 ? this.TitlebarXImageName : "x.gif";
			writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(x, null, ImgState.normal, string.Empty));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "X");
			writer.AddAttribute("igf", "x");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
