/*
 * Shows the glyph image for one button state in a picture box inside a group box, and lets the
 * user replace it from a popup menu. The image can be loaded from a file, edited in an image
 * editor dialog, or copied from another visual state of the hosting GlyphInfoEditorForm. All three
 * routes end in LoadImageHelper, which confirms the change, scales the image to GlyphSize when the
 * sizes differ, stores it and raises GlyphImageChanged. Setting GlyphSize collapses the control so
 * SetBoundsCore recomputes its minimum size, and each Resize re-centres the picture box and
 * button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.SupportDialogs.Glyphs
{
	/// <summary>
	/// Summary description for GlyphImageEditor.
	/// </summary>

	internal partial class GlyphImageEditor : UserControl
	{


		/// <summary>
		/// These values drive SetBoundsCore and LayoutControls. For a 16x16 glyph the width stays
		/// at 142 because 16 + 2*4 is smaller, and the height stays at 110 unless the button is
		/// taller than 54.
		/// </summary>
		private const int PADDING		= 4;
		private const int MINWIDTH		= 142;
		private const int MINHEIGHT		= 110;
		private const int TOPMARGIN		= 32;

		/// <summary>
		/// Created lazily by the CustomizeDialogImageEditor property and then kept, so later edits
		/// reuse the same dialog.
		/// </summary>
		private CustomizeDialogImageEditor	customizeDialogImageEditor;
		private Size						glyphSize;
		private UIElementButtonState		buttonState;
		private CheckState					checkState;

		/// <summary>
		/// Derived from buttonState; its name selects the "Copy From" item to disable.
		/// </summary>
		GlyphInfoEditorForm.VisualState	visualState;

		internal GlyphImageEditor(UIElementButtonState buttonState, Size glyphSize, System.Drawing.Image image)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.AutoSize = true;

			this.buttonState = buttonState;
			this.checkState = GlyphInfoEditorForm.GetCheckState(buttonState);
			this.visualState = GlyphInfoEditorForm.GetVisualState(buttonState);
			// The Text override also copies this caption into the group box.
			this.Text = GlyphInfoEditorForm.GetLocalizedNameFromEnum(this.checkState);

			this.Image = image;
			// The setter returns early when the value equals the current size, which starts as
			// 0x0, so a 0x0 glyph skips the initial layout.
			this.GlyphSize = glyphSize;

			// Disables the item for this control's own state, because copying from itself would do
			// nothing. Enabled is a shared property, so the instance inside "Copy From" is
			// disabled too.
			this.ultraToolbarsManager1.Tools[this.visualState.ToString()].SharedProps.Enabled = false;

			// ToolClick reads these tags back through RootTool to find the state to copy from.
			this.ultraToolbarsManager1.Tools["Normal"].Tag			= GlyphInfoEditorForm.VisualState.Normal;
			this.ultraToolbarsManager1.Tools["MouseOver"].Tag		= GlyphInfoEditorForm.VisualState.MouseOver;
			this.ultraToolbarsManager1.Tools["MouseDown"].Tag		= GlyphInfoEditorForm.VisualState.MouseDown;
			this.ultraToolbarsManager1.Tools["MouseDownAndOver"].Tag= GlyphInfoEditorForm.VisualState.MouseDownAndOver;
			this.ultraToolbarsManager1.Tools["Disabled"].Tag		= GlyphInfoEditorForm.VisualState.Disabled;

			this.LocalizeStrings();
		}

		/// <summary>
		/// Integer division centres each control. With a width of 142 and a 16-pixel glyph, the
		/// picture box sits at x = 63.
		/// </summary>
		private void LayoutControls()
		{
			// center up the picture box
			//
			this.pbImage.SetBounds(((this.Width - this.glyphSize.Width) / 2), TOPMARGIN, glyphSize.Width, glyphSize.Height);

			// Only X and Y are specified, so the zero width and height are ignored and the button
			// keeps its auto size.
			this.btnSelectImage.SetBounds(((this.Width - this.btnSelectImage.PreferredSize.Width) / 2), this.pbImage.Bounds.Bottom + PADDING, 0, 0, BoundsSpecified.X | BoundsSpecified.Y);
		}

		/// <summary>
		/// promptToUpdate is true only on the editor-dialog path. Answering anything other than Yes
		/// to either prompt leaves the current image unchanged. The size message is formatted with
		/// the image size first and the glyph size second.
		/// </summary>
		private void LoadImageHelper(System.Drawing.Image image, bool promptToUpdate)
		{
			Size size = image.Size;

			if(promptToUpdate)
			{
				//prompt dialog.
				string caption = SR.GetString("GlyphDesignerDialog_PromptToSaveImageChanges_Title");
				string text = SR.GetString("GlyphDesignerDialog_PromptToSaveImageChanges_Text");

				DialogResult result = UltraMessageBoxManager.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
	
				if(result != DialogResult.Yes)
					return;
			}

			bool sizesAreDifferent = size != this.GlyphSize;
			if(sizesAreDifferent)
			{
				// give user the option to cancel and investigate.
				//
				string expectedSize = string.Format("{0}, {1}", size.Width, size.Height);
				string reportedSize = string.Format("{0}, {1}", this.glyphSize.Width, this.glyphSize.Height);

				string caption = SR.GetString("GlyphDesignerDialog_IncorrectSizeWarning_Title");
				string text = SR.GetString("GlyphDesignerDialog_IncorrectSizeWarning_Text", expectedSize, reportedSize);

				DialogResult result = UltraMessageBoxManager.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
	
				if(result != DialogResult.Yes)
					return;
			}

			// load the new image following the size warning, since we may have resized the image.
			//
			if(sizesAreDifferent)
				image = new Bitmap(image, this.GlyphSize);

			this.Image = image;
			this.OnGlyphImageChanged();
		}

		private void LocalizeStrings()
		{
			this.openFileDialog1.Filter = SR.GetString("GlyphDesignerDialog_OpenFileDialog_FileFilter");
			this.openFileDialog1.Title = SR.GetString("GlyphDesignerDialog_OpenFileDialog_Title");
		}


		/// <summary>
		/// Event delegate.
		/// </summary>
		public event EventHandler GlyphImageChanged;
		
		/// <summary>
		/// Raised only after a new image has been stored.
		/// </summary>
		protected virtual void OnGlyphImageChanged()
		{
			if(this.GlyphImageChanged != null)
				this.GlyphImageChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A cancelled dialog does nothing. A file that fails to load shows the exception's message
		/// and source, and the image is left as it was.
		/// </summary>
		private void ShowFileOpenDialog()
		{
			DialogResult result = this.openFileDialog1.ShowDialog(this.FindForm());

			if(result != DialogResult.OK)
				return;

			System.Drawing.Image image;
			try 
			{
				image = System.Drawing.Image.FromFile(openFileDialog1.FileName);
			}
			catch(Exception ex)
			{
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( ex.Message, ex.Source );
				return;
			}

			// give user the option to cancel and investigate.
			//
			this.LoadImageHelper(image, false);
		}
		
		/// <summary>
		/// The dialog is modal; only a modified result is offered for loading, after a confirmation
		/// prompt.
		/// </summary>
		private void ShowImageEditorDialog()
		{
			this.CustomizeDialogImageEditor.ShowDialog(this);

			if(this.CustomizeDialogImageEditor.IsModified)
				this.LoadImageHelper(this.CustomizeDialogImageEditor.Image, true);
		}

		/// <summary>
		/// Setting an empty Size goes through SetBoundsCore, which replaces it with the minimum
		/// size for the current glyph.
		/// </summary>
		private void UpdateGlyphSize()
		{
			// Collapse the size so that we may recompute as needed.
			//
			this.Size = Size.Empty;
			this.LayoutControls();
		}

		/// <summary>
		/// The dialog is seeded with the current image if there is one, otherwise with a blank
		/// image of GlyphSize. Later GlyphSize changes do not recreate it.
		/// </summary>
		private CustomizeDialogImageEditor CustomizeDialogImageEditor
		{
			get
			{
				if(this.customizeDialogImageEditor == null)
				{
					Image image = this.pbImage.Image as Image;

					if(image != null)
						this.customizeDialogImageEditor = new CustomizeDialogImageEditor(image, true);
					else
						this.customizeDialogImageEditor = new CustomizeDialogImageEditor(this.GlyphSize, true);
				}

				return this.customizeDialogImageEditor;
			}
		}

		public Image Image
		{
			get
			{
				return this.pbImage.Image as Image;
			}

			set
			{
				this.pbImage.Image = value;
			}
		}

		public Size GlyphSize
		{
			get
			{
				return this.glyphSize;
			}

			set 
			{ 
				// checks to prevent LayoutControls and OnSizeChanged thrashing
				//
				if(this.glyphSize.Width == value.Width && this.glyphSize.Height == value.Height)
					return;

				if(value.Width == GlyphInfoBase.DefaultGlyphSize.Width && value.Height == GlyphInfoBase.DefaultGlyphSize.Height )
					this.glyphSize = GlyphInfoBase.DefaultGlyphSize;
				else
					this.glyphSize = value;

				UpdateGlyphSize();
			}
		}

	
		/// <summary>
		/// Determines the visual state of the button we are currently editing.
		/// </summary>
		public UIElementButtonState ButtonState
		{
			get{ return this.buttonState; }
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// The requested width and height are always overridden, so the control's size always
			// follows the glyph size and these minimums.
			width = Math.Max(MINWIDTH, this.glyphSize.Width + 2 * PADDING);
			height = Math.Max(MINHEIGHT, this.glyphSize.Height + 2 * PADDING + TOPMARGIN + this.btnSelectImage.PreferredSize.Height);


			base.SetBoundsCore (x, y, width, height, specified);
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text				= value;
				this.gbContainer.Text	= base.Text;
			}
		}

		#region Event Handlers

		private void btnEditImage_Click(object sender, EventArgs e)
		{
			// The "..." button opens the popup menu that lists the three image sources.
			this.ultraToolbarsManager1.ShowPopup("Select Image");
		}

		private void GlyphImageEditor_Resize(object sender, EventArgs e)
		{
			this.LayoutControls();
		}


		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			// The case labels must match the tool keys created in InitializeComponent.
			switch(e.Tool.Key)
			{
				case "Load From File...":
					this.ShowFileOpenDialog();
					break;

				case "Edit...":
					this.ShowImageEditorDialog();
					break;

				case "Normal":
				case "MouseOver":
				case "MouseDown":
				case "MouseDownAndOver":
				case "Disabled":
				{
					// calculate the corresponding UIElementButtonState for the selected visual state
					GlyphInfoEditorForm.VisualState visualState						= (GlyphInfoEditorForm.VisualState)e.Tool.SharedProps.RootTool.Tag;
					// Combines the chosen visual state with this control's check state to identify
					// the other state's image.
					UIElementButtonState uiElementButtonState = GlyphInfoEditorForm.GetUIElementButtonState( visualState, this.checkState );

					// get the image for that state from the glyph info thats attached to the form and reset ourselves
					GlyphInfoEditorForm form= this.FindForm() as GlyphInfoEditorForm;

					// without a hosting glyph editor form there is nothing to copy from
					//
					if(form == null)
						return;

					// The copied image is loaded without the update prompt, but the size check
					// still applies.
					this.LoadImageHelper(form.GetCurrentGlyphImage(uiElementButtonState), false);
					break;
				}
			}
		}
		#endregion
	}
}
