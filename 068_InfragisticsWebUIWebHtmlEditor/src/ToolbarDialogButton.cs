/*
 * A toolbar button that opens a dialog: it owns one HtmlBoxDialog, keeps it as its only child
 * control, and renders an image or HTML button wired to the script the owner editor builds for
 * that dialog. The button type sets the action through DoButtonInit, and DoDialogInit sets the
 * dialog's internal kind and fixed client ID. Before rendering, OnPreRender0 fills a text dialog's
 * content and registers the dialog with the owner editor, once per instance. Font color and
 * highlight buttons skip both the child dialog and the registration. View state extends the base
 * string with thirteen dialog fields that LoadItemViewState reads back by position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{	
	[ToolboxItem(false)]
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class ToolbarDialogButton : BaseToolbarButton
	{
		private HtmlBoxDialog _Dialog;
		/// <summary>
		/// Guards OnPreRender0, which both OnPreRender and Render call, so the dialog is registered
		/// only once.
		/// </summary>
		private bool _onPreRender = false;

		public ToolbarDialogButton()
		{
			_Dialog = new HtmlBoxDialog();
			InitControl();
		}

		/// <summary>
		/// The owner is set before the dialog is built from it and before InitControl, which may
		/// reach the Dialog property and create child controls.
		/// </summary>
		public ToolbarDialogButton(ToolbarDialogButtonType type, WebHtmlEditor owner)
		{

			this.OwnerEditor = owner;
			_Dialog = new HtmlBoxDialog(owner);

			this.Act = (ActionType)type;

			InitControl();
		}



		[LocalizedDescription("LD_ToolbarDialogButton_P_Type")]
		[DefaultValue(ToolbarDialogButtonType.NotSet)]
		[NotifyParentProperty(true)]
		public ToolbarDialogButtonType Type
		{
			get
			{
				return (ToolbarDialogButtonType)base.Act;
			}
			set
			{
				base.Act = (ActionType) value;

				// Both the action and the dialog setup follow the new type; DoDialogInit leaves
				// the dialog untouched for types it does not list.
				this.DoButtonInit(false);
				this.DoDialogInit(false);
			}
		}

		[NotifyParentProperty(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_ToolbarDialogButton_P_Dialog")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HtmlBoxDialog Dialog
		{
			get 
			{
				// Reading Dialog creates the child controls first, which runs DoDialogInit(true)
				// and adds the dialog as a child.
				this.EnsureChildControls();
				return this._Dialog;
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

		
		private void OnPreRender0()
		{
			if (_onPreRender)
				return;
			_onPreRender = true;

			this.EnsureChildControls();

			// These two actions have no dialog to register.
			if (this.Act == ActionType.FontColor || this.Act == ActionType.FontHighlight)
				return;

			{
				if (this._Dialog.InternalDialogType == InternalDialogType.Text)
				{
					TextDialog txtDialog = this._Dialog.InternalDialog as TextDialog;
					if (txtDialog != null)
					{
						string txt = _Dialog.Text;

						// An empty Help dialog falls back to the localized sample text; any other
						// null text becomes an empty string before it reaches the TextDialog.
						if (txt == null || txt.Length == 0)
						{
							if (this.Act == ActionType.Help)
								txt = this.Resolver["HelpDialogSampleText"];
						}
						
						if (txt == null)
							txt = string.Empty;

						txtDialog.Text = txt;

						// The inner text dialog takes the same client ID as its wrapper.
						txtDialog._dialogID = _Dialog.DialogID;
					}
				}

				// Every action other than the two above is registered, whether or not it is a text
				// dialog.
				OwnerEditor.RegDialog(_Dialog);
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			OnPreRender0();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			OnPreRender0();

			// Attributes queued here land on the outer TagKey element that InternalRenderContents
			// opens first, not on the image.
			base.AddAttributesToRender(writer);

			this.InternalRenderContents(writer);
		}

		

		internal void InternalRenderContents(HtmlTextWriter writer)
		{
			WebHtmlEditor editor = this.OwnerEditor;

			if (editor == null)
				return;
			
			// Every path past the null-owner check must close this outer tag, which is why the
			// HTML branch calls RenderEndTag before returning.
			writer.RenderBeginTag(this.TagKey);

			string js = string.Empty;

			js = editor.ActForDialog(this, _Dialog);
			
			if (editor.ButtonMode == ButtonMode.HTML)
			{
				this.RenderHTMLButton(writer, editor, js);
				writer.RenderEndTag();
				return;
			}
			


			// The src is left out while the progress bar is displayed at run time, but always
			// written in design mode.
			if (!editor.ProgressBar.Display || editor.IsDesignMode)
				writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.ImageName, this, ImgState.normal, this.FileType));

            
            if (editor.Section508Compliant)
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.GetToolTipStr());

			if (this.ImageHeightMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Height, this.ImageHeightMerged.ToString(System.Globalization.CultureInfo.InvariantCulture));

			if (this.ImageWidthMerged > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Width, this.ImageWidthMerged.ToString(System.Globalization.CultureInfo.InvariantCulture));

			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ImageID);

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			this.WriteScript(writer, editor, js, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);

			// Closes the img, then the next call closes the outer element.
			writer.RenderEndTag();

			writer.RenderEndTag();
		}

		private void InitControl()
		{
			this.DoButtonInit(true);
		}

		private void DoButtonInit(bool initialLoad)
		{
			switch(this.Type)
			{
				case ToolbarDialogButtonType.Custom:
					this.InitCustom();
					break;

				case ToolbarDialogButtonType.FontColor:
					
					this.InitFontColor();
					break;

				case ToolbarDialogButtonType.FontHighlight:
					this.InitFontHighlight();
					break;

				case ToolbarDialogButtonType.FindReplace:
					this.InitFindReplace();
					break;

				case ToolbarDialogButtonType.InsertRule:
					this.InitInsertRule();
					break;

				case ToolbarDialogButtonType.InsertBookmark:
					this.InitInsertBookmark();
					break;

				case ToolbarDialogButtonType.SpecialCharacter:
					this.InitSpecialCharacter();
					break;

				case ToolbarDialogButtonType.Help:
					this.InitHelp();
					break;

				default :
					// Unlisted types on initial load return here, so the constructor does not
					// reach Dialog and create child controls yet.
					if (initialLoad)
						return;
					break;
				}

            // Going through Dialog ensures child controls exist before the CSS class is cleared.
            this.Dialog.CssClass = "";
		}
	
		internal void DoDialogInit(bool initialLoad)
		{
			switch(this.Type)
			{
				case ToolbarDialogButtonType.FindReplace:
					this.InitFindReplaceDialog(initialLoad);
					break;

				case ToolbarDialogButtonType.Custom:
					this.InitCustomDialog(initialLoad);
					break;

				case ToolbarDialogButtonType.InsertRule:
					this.InitInsertRuleDialog(initialLoad);
					break;

				case ToolbarDialogButtonType.InsertBookmark:
					this.InitInsertBookmarkDialog(initialLoad);
					break;

				case ToolbarDialogButtonType.SpecialCharacter:
					this.InitSpecialCharacterDialog(initialLoad);
					break;

				case ToolbarDialogButtonType.Help:
					this.InitHelpDialog(initialLoad);
					break;
			}
		}
			
		private void InitFontColor()
		{
			base.Act = ActionType.FontColor;
		}
		private void InitFontHighlight()
		{
			base.Act = ActionType.FontHighlight;
		}

		private void InitSpecialCharacter()
		{
			base.Act = ActionType.SpecialCharacter;
		}
		private void InitSpecialCharacterDialog(bool initialLoad)
		{
			_Dialog.InternalDialogType = InternalDialogType.SpecialCharacterPicker;
			_Dialog.Type = DialogType.InternalWindow;
			// Each built-in dialog gets a fixed client ID; the special character picker is also
			// shown as an internal window.
			_Dialog._dialogID = "iged_0_sCh";
		}

		private void InitInsertRule()
		{
			base.Act = ActionType.InsertRule;
		}
		private void InitInsertRuleDialog(bool initialLoad)
		{
			_Dialog.InternalDialogType = InternalDialogType.InsertRule;
			_Dialog._dialogID = "iged_0_r";
		}
		
		private void InitInsertBookmark()
		{
			base.Act = ActionType.InsertBookmark;
		}
		private void InitInsertBookmarkDialog(bool initialLoad)
		{
			_Dialog.InternalDialogType = InternalDialogType.InsertBookmark;
			_Dialog._dialogID = "iged_0_bm";
		}
	

		private void InitFindReplace()
		{
			base.Act = ActionType.FindReplace;
		}
		private void InitFindReplaceDialog(bool initialLoad)
		{
			_Dialog.InternalDialogType = InternalDialogType.FindReplace;
			_Dialog._dialogID = "iged_0_fr";
		}

		private void InitHelp()
		{
			base.Act = ActionType.Help;
		}
		private void InitHelpDialog(bool initialLoad)
		{
			_Dialog.InternalDialogType = InternalDialogType.Text;
			_Dialog._dialogID = "iged_0_hlp";
		}

		

		private void InitCustom()
		{
			base.Act = ActionType.CustomDialogButton;
		}

		private void InitCustomDialog(bool initialLoad)
		{
			// A custom dialog gets the Text kind but keeps whatever dialog ID it already had.
			_Dialog.InternalDialogType = InternalDialogType.Text;
		}

		
		protected override void CreateChildControls()
		{
			if (this.Act == ActionType.FontColor || this.Act == ActionType.FontHighlight)
				return;

			// Clearing first means the dialog is the only child even if this runs again.
			Controls.Clear();
			DoDialogInit(true);
			this.Controls.Add(_Dialog);
		}

		public ToolbarDialogButton Clone()
		{
			ToolbarDialogButton c = new ToolbarDialogButton();

			// Setting Type runs both init steps before the generic properties are copied over.
			c.Type = this.Type;
			
			c.CopyProps(this);

			c.Dialog.CopyProps(this.Dialog);
			c.Dialog.Type = this.Dialog.Type;
			// An empty caption is not copied, so the clone keeps its own default.
			if (this.Dialog.Caption.Length > 0)
				c.Dialog.Caption = this.Dialog.Caption;
			c.Dialog.DialogContentID = this.Dialog.DialogContentID;
			c.Dialog.ExternalFile = this.Dialog.ExternalFile;
			c.Dialog.TitlebarBackColor = this.Dialog.TitlebarBackColor;
			c.Dialog.TitlebarFontName = this.Dialog.TitlebarFontName;
			c.Dialog.TitlebarFontSize = this.Dialog.TitlebarFontSize;
			c.Dialog.TitlebarForeColor = this.Dialog.TitlebarForeColor;
			c.Dialog.TitlebarImageName = this.Dialog.TitlebarImageName;
			c.Dialog.TitlebarXImageName = this.Dialog.TitlebarXImageName;
			c.Dialog.Text = this.Dialog.Text;
			if (this.Dialog.ShouldSerializeStrings())
				c.Dialog.Strings = this.Dialog.Strings;

			return c;
		}

		internal override string SaveItemViewState(string act, int index)
		{
	
			// Without a dialog only the base fields are written.
			if (_Dialog == null)
				return base.SaveItemViewState(act, index);

			// Base string, then the separator and thirteen dialog fields in the order
			// LoadItemViewState expects; colors are stored as ARGB integers and an empty color or
			// font size as an empty string.
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}{1}{8}{1}{9}{1}{10}{1}{11}{1}{12}{1}{13}{1}{14}"
				, base.SaveItemViewState(act, index), '\u0004'
				, (int)this._Dialog.Act
				, (int)this._Dialog.InternalDialogType
				, (int)this._Dialog.Type
				, _Dialog.ExternalFile
				, _Dialog.Text 
				, _Dialog.DialogContentID
				, _Dialog.Caption
				, _Dialog.TitlebarImageName
				, _Dialog.TitlebarXImageName
				, _Dialog.TitlebarFontName
				, _Dialog.TitlebarForeColor.IsEmpty ? string.Empty : _Dialog.TitlebarForeColor.ToArgb().ToString(CultureInfo.InvariantCulture)
				, _Dialog.TitlebarBackColor.IsEmpty ? string.Empty : _Dialog.TitlebarBackColor.ToArgb().ToString(CultureInfo.InvariantCulture)
				, _Dialog.TitlebarFontSize.IsEmpty ? string.Empty : _Dialog.TitlebarFontSize.ToString()
				);
		
		}

		internal override void LoadItemViewState(string[] flags)
		{
			base.LoadItemViewState(flags);

			// Dialog fields sit at positions 27 to 39, so fewer than 40 parts means only base
			// state is restored and the dialog keeps its defaults.
			if (flags.Length < 40)
				return;

			_Dialog.Act = (ActionType)int.Parse(flags[27], CultureInfo.InvariantCulture);
			_Dialog.InternalDialogType = (InternalDialogType)int.Parse(flags[28], CultureInfo.InvariantCulture);
			_Dialog.Type = (DialogType)int.Parse(flags[29], CultureInfo.InvariantCulture);
			_Dialog.ExternalFile = flags[30];
			_Dialog.Text = flags[31];
			_Dialog.DialogContentID = flags[32];
			_Dialog.Caption = flags[33];
			_Dialog.TitlebarImageName = flags[34];
			_Dialog.TitlebarXImageName = flags[35];
			_Dialog.TitlebarFontName = flags[36];
			// Empty color and font size fields leave the dialog's values unchanged; non-empty
			// colors are rebuilt from the saved ARGB integer.
			if (flags[37].Length > 0) 
				_Dialog.TitlebarForeColor = Color.FromArgb(int.Parse(flags[37], CultureInfo.InvariantCulture));
			if (flags[38].Length > 0) 
				_Dialog.TitlebarBackColor = Color.FromArgb(int.Parse(flags[38], CultureInfo.InvariantCulture));
			if (flags[39].Length > 0) 
				_Dialog.TitlebarFontSize = FontUnit.Parse(flags[39], CultureInfo.InvariantCulture);

		}
	}
}
