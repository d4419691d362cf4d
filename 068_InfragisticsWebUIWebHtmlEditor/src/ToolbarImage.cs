using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// A picture on the toolbar: a separator, a double separator (the grip at the start of a
	/// row), a row separator (ends the row; the Toolbar renders it across the full width) or a
	/// custom image. The picture is <see cref="ImageName"/>, or the lower-case type name.
	/// </summary>
	[ToolboxItem(false)]
	public class ToolbarImage : BaseToolbarItem
	{
		public ToolbarImage()
		{
		}

		public ToolbarImage(ToolbarImageType type)
		{
			this.Act = (ActionType)type;
		}

		[DefaultValue(ToolbarImageType.NotSet)]
		[NotifyParentProperty(true)]
		public ToolbarImageType Type
		{
			get { return (ToolbarImageType)this.Act; }
			set { this.Act = (ActionType)value; }
		}

		/// <summary>The picture's file name, under the editor's image directory.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ImageName
		{
			get
			{
				object o = this.ViewState["ImageName"];
				return o is string ? (string)o : string.Empty;
			}
			set { this.ViewState["ImageName"] = value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if (editor == null)
				return;
			string name = this.ImageName;
			if (name.Length == 0)
				name = this.Type == ToolbarImageType.Custom ? string.Empty : this.Type.ToString().ToLower(CultureInfo.InvariantCulture) + ".gif";
			if (name.Length == 0)
				return;
			if (!editor.ProgressBar.Display || editor.IsDesignMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(name, null, ImgState.normal, string.Empty));
			if (this.Type == ToolbarImageType.RowSeparator)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Height, "1");
				writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		public ToolbarImage Clone()
		{
			ToolbarImage c = new ToolbarImage(this.Type);
			c.CopyProps(this);
			c.ImageName = this.ImageName;
			return c;
		}

		internal override string SaveItemViewState(string act, int index)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", base.SaveItemViewState(act, index), '\u0004', this.ImageName);
		}

		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);
			if (flags.Length > 11)
				this.ImageName = flags[11];
		}
	}

	/// <summary>
	/// Text on the toolbar: a space, a tab (four spaces), a break (ends the row; the Toolbar
	/// renders it across the full width) or custom <see cref="Text"/>.
	/// </summary>
	[ToolboxItem(false)]
	public class ToolbarText : BaseToolbarItem
	{
		public ToolbarText()
		{
		}

		public ToolbarText(ToolbarTextType type)
		{
			this.Act = (ActionType)type;
		}

		[DefaultValue(ToolbarTextType.NotSet)]
		[NotifyParentProperty(true)]
		public ToolbarTextType Type
		{
			get { return (ToolbarTextType)this.Act; }
			set { this.Act = (ActionType)value; }
		}

		/// <summary>The text written (html) of a custom item.</summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				object o = this.ViewState["Text"];
				return o is string ? (string)o : string.Empty;
			}
			set { this.ViewState["Text"] = value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if (this.OwnerEditor == null)
				return;
			switch (this.Type)
			{
				case ToolbarTextType.Space:
					writer.Write("&nbsp;");
					break;
				case ToolbarTextType.Tab:
					writer.Write("&nbsp;&nbsp;&nbsp;&nbsp;");
					break;
				case ToolbarTextType.Break:
					break;
				default:
					Shared.AddFontAttributes(writer, this.Font);
					if (!this.ForeColor.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Color, System.Drawing.ColorTranslator.ToHtml(this.ForeColor));
					if (this.CssClass.Length > 0)
						writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
					writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.Write(this.Text);
					writer.RenderEndTag();
					break;
			}
		}

		public ToolbarText Clone()
		{
			ToolbarText c = new ToolbarText(this.Type);
			c.CopyProps(this);
			c.Text = this.Text;
			return c;
		}

		internal override string SaveItemViewState(string act, int index)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", base.SaveItemViewState(act, index), '\u0004', this.Text);
		}

		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);
			if (flags.Length > 11)
				this.Text = flags[11];
		}
	}
}
