/*
 * A toolbar button for the HTML editor that maps its button type onto the shared action value, can
 * be flagged to post back, and renders either an HTML button or an image tag carrying the script
 * its owner editor builds. The constructor and the Type setter both go through DoButtonInit, which
 * keeps only recognised actions. State is kept as a ViewState flag and as a separator-delimited
 * string written by SaveItemViewState and read by LoadItemViewState.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;


namespace Infragistics.WebUI.WebHtmlEditor
{
	[ToolboxItem(false)]
	public class ToolbarButton : BaseToolbarButton
	{
		public ToolbarButton()
		{
		}

		/// <summary>
		/// Running DoButtonInit with initialLoad true is what makes a Save button created here
		/// start with RaisePostback on.
		/// </summary>
		public ToolbarButton(ToolbarButtonType type)
		{
			this.Act = (ActionType) type;
			this.DoButtonInit(true);
		}

		public override string ActName
		{
			get
			{
				string actName = base.ActName;

				if (!RaisePostback)
					return actName;

				// A base name X becomes X:_0 when RaisePostback is set; otherwise it is returned
				// unchanged.
				return actName + ":_0";
			}
		}

		[LocalizedDescription("LD_ToolbarButton_P_Type")]
		[NotifyParentProperty(true)]
		[DefaultValue(ToolbarButtonType.NotSet)]
		public ToolbarButtonType Type
		{
			get
			{
				return (ToolbarButtonType)this.Act;
			}
			set
			{
				this.Act = (ActionType)value;
				// With false, assigning Save here does not switch RaisePostback on, while an
				// unrecognised value is still reset to ActionType.None.
				this.DoButtonInit(false);
			}
		}

		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_ToolbarButton_P_RaisePostback")]
		[DefaultValue(false)]
		public bool RaisePostback
		{
			get
			{
				object obj = ViewState["RaisePostback"];
				return (obj != null && (bool)obj);
			}

			set
			{
				ViewState["RaisePostback"] = value;
			}
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;

			// Without an owner editor nothing is rendered.
			if (editor == null)
				return;

			base.RenderContents(writer);
			
			string js = editor.ActToString(this);

			if (editor.ButtonMode == ButtonMode.HTML)
			{
				this.RenderHTMLButton(writer, editor, js);
				return;
			}

			// The writer applies queued attributes to the next tag begun, so all of them must be
			// added before RenderBeginTag(Img); size is written only when positive.
			if (this.ImageHeightMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Height, this.ImageHeightMerged.ToString(System.Globalization.CultureInfo.InvariantCulture));

			if (this.ImageWidthMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Width, this.ImageWidthMerged.ToString(System.Globalization.CultureInfo.InvariantCulture));

			// The src is left out while the progress bar is displayed at run time, but always
			// written in design mode.
			if (!editor.ProgressBar.Display || editor.IsDesignMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.ImageName, this, ImgState.normal, FileType));

            if (editor.Section508Compliant)
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.GetToolTipStr());
            
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ImageID);

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			this.WriteScript(writer, editor, js, false);

			writer.RenderBeginTag(HtmlTextWriterTag.Img);

			writer.RenderEndTag();
		}

		private void DoButtonInit(bool initialLoad)
		{

			switch (this.Act)
			{
				case ActionType.TogglePositioning: ;
					break;
				case ActionType.BringForward: ;
					break;
				case ActionType.SendBackward: ;
					break;
				case ActionType.PasteHtml: ;
					break;
				case ActionType.CleanWord: ;
					break;
                case ActionType.WordCount: ;
					break;
				case ActionType.JustifyFull:
					break;
				case ActionType.Bold:
					break;
				case ActionType.JustifyCenter:
					break;
				case ActionType.Copy:
					break;
				case ActionType.CustomButton:
					break;
				case ActionType.Cut:
					break;
				case ActionType.Indent:
					break;
				case ActionType.Italic:
					break;
				case ActionType.InsertLink:
					break;
				case ActionType.JustifyLeft:
					break;
				case ActionType.OrderedList:
					break;
				case ActionType.Outdent:
					break;
				case ActionType.Paste:
					break;
				case ActionType.Preview:
					break;
				case ActionType.Print:
					break;
				case ActionType.Redo:
					break;
				case ActionType.RemoveLink:
					break;
				case ActionType.JustifyRight:
					break;
				case ActionType.Save:
					// Only Save made through the constructor turns postback on; any type not
					// listed falls to default and becomes ActionType.None.
					if (initialLoad)
						this.RaisePostback = true;
					break;
				case ActionType.Strikethrough:
					break;
				case ActionType.Subscript:
					break;
				case ActionType.Superscript:
					break;
				case ActionType.ToggleBorders:
					break;
				case ActionType.Underline:
					break;
				case ActionType.Undo:
					break;
				case ActionType.UnorderedList:
					break;
				case ActionType.SpellCheck:
					break;
				default :
					this.Act = ActionType.None;
					break;
			}
		}


		public ToolbarButton Clone()
		{
			ToolbarButton c = new ToolbarButton(this.Type);
			
			c.CopyProps(this);
			// Set explicitly so the clone matches the source even though its constructor turned
			// postback on for Save.
			c.RaisePostback = this.RaisePostback;

			return c;
		}

		internal override string SaveItemViewState(string act, int index)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}{1}{4}{1}{5}",
				act , '\u0004', index, (int)this.Act, this.Key, this.RaisePostback ? "1" : string.Empty);
		}

		internal override void LoadItemViewState(string[] flags)
		{
			this.Key = flags[3];

			// An empty flag leaves RaisePostback as it is rather than clearing it.
			if (flags[4].Length > 0)
				this.RaisePostback = true;
		}
	}
}
