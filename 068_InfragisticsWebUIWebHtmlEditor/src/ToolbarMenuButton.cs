using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Toolbar button that opens a pop-up <see cref="HtmlBoxMenu"/> (Insert Table, Zoom, or a
	/// custom menu). The menu is its only child control; like a dialog it is registered with the
	/// owner editor and rendered after the toolbar.
	/// </summary>
	[ToolboxItem(false)]
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class ToolbarMenuButton : BaseToolbarButton
	{
		private HtmlBoxMenu _Menu;
		private bool _onPreRender = false;

		public ToolbarMenuButton()
		{
			this._Menu = new HtmlBoxMenu();
			this._Menu.OwnerObject = this;
		}

		public ToolbarMenuButton(ToolbarMenuButtonType type) : this()
		{
			// A menu button keeps its type in the action field shared by all buttons, so Type is
			// Act cast between the two enums.
			this.Act = (ActionType)type;
		}

		[DefaultValue(ToolbarMenuButtonType.NotSet)]
		[NotifyParentProperty(true)]
		public ToolbarMenuButtonType Type
		{
			get { return (ToolbarMenuButtonType)this.Act; }
			set { this.Act = (ActionType)value; }
		}

		/// <summary>The menu the button opens.</summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HtmlBoxMenu Menu
		{
			get
			{
				this.EnsureChildControls();
				return this._Menu;
			}
		}

		public override ControlCollection Controls
		{
			get
			{
				this.EnsureChildControls();
				return base.Controls;
			}
		}

		protected override void CreateChildControls()
		{
			this.Controls.Clear();
			this.Controls.Add(this._Menu);
		}

		/// <summary>
		/// Runs from OnPreRender and again from Render, since Render can come without a pre-render;
		/// the flag keeps the registration to one.
		/// </summary>
		private void OnPreRender0()
		{
			if (this._onPreRender)
				return;
			this._onPreRender = true;
			this.EnsureChildControls();
			WebHtmlEditor editor = this.OwnerEditor;
			if (editor != null)
			{
				// The menu gets its owner only here; registering it puts it among the dialogs the
				// editor writes after the toolbar.
				this._Menu.OwnerEditor = editor;
				editor.RegDialog(this._Menu);
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			this.OnPreRender0();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			this.OnPreRender0();
			base.AddAttributesToRender(writer);
			this.InternalRenderContents(writer);
		}

		internal void InternalRenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;
			if (editor == null)
				return;

			writer.RenderBeginTag(this.TagKey);

			// Both the HTML and the image button use the same click script, so it is built before
			// the mode branch.
			string js = editor.ActForDialog(this, this._Menu);

			if (editor.ButtonMode == ButtonMode.HTML)
			{
				this.RenderHTMLButton(writer, editor, js);
				writer.RenderEndTag();
				return;
			}

			// With the progress bar shown outside a designer, the img is written without a src.
			if (!editor.ProgressBar.Display || editor.IsDesignMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.ImageName, this, ImgState.normal, this.FileType));
			if (editor.Section508Compliant)
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.GetToolTipStr());
			if (this.ImageHeightMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Height, this.ImageHeightMerged.ToString(CultureInfo.InvariantCulture));
			if (this.ImageWidthMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Width, this.ImageWidthMerged.ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ImageID);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			this.WriteScript(writer, editor, js, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			writer.RenderEndTag();
		}

		public ToolbarMenuButton Clone()
		{
			ToolbarMenuButton c = new ToolbarMenuButton(this.Type);
			c.CopyProps(this);
			// Menu goes through its getter, so the copy's child controls exist before its menu
			// takes the copied settings.
			c.Menu.CopyProps(this.Menu);
			return c;
		}

		/// <summary>
		/// A match on the button itself returns the button; otherwise the search goes on into the
		/// menu and may return one of its items.
		/// </summary>
		public override BaseChildControl FindByKeyOrType(ActionType action, string key)
		{
			if (base.FindByKeyOrType(action, key) != null)
				return this;
			return this._Menu.FindByKeyOrType(action, key);
		}
	}
}
