/*
 * Shows a modal dialog that loads or saves an UltraDockManager layout through a file the user
 * picks. The Action and Format radio buttons and the read-only file-name box all feed
 * UpdateEnabledState, which decides when the browse and OK buttons can be used. The file-name box
 * is filled by the FileOk handlers of the open and save file dialogs. On OK, a FileStream is
 * opened for reading or writing and passed to the manager's binary load or save, while the XML
 * choice only shows a not-supported message. Any exception keeps the dialog open and reports the
 * error, and the stream is closed in every case.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Dialog used to load or save the UltraDockManager layout.
	/// </summary>
    public class LoadSaveDialog : System.Windows.Forms.Form
    {
		#region Private Data

		private System.Windows.Forms.RadioButton radioActionLoad;
		private System.Windows.Forms.RadioButton radioActionSave;
		private System.Windows.Forms.TextBox textBoxFileName;
		private System.Windows.Forms.Button buttonFileName;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelSummary;
		private System.Windows.Forms.GroupBox groupBoxFormat;
		private System.Windows.Forms.RadioButton radioFormatXML;
		private System.Windows.Forms.RadioButton radioFormatBinary;
		private System.Windows.Forms.SaveFileDialog saveFileDockManager;
		private System.Windows.Forms.OpenFileDialog openFileDockManager;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.Label labelAction;


		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplied by the constructor. Its LoadFromBinary and SaveAsBinary are the targets of the
		/// OK handler, and its HostControl's form owns the not-supported message.
		/// </summary>
		private UltraDockManager manager;

		#endregion // Private Data

		#region Constructor

		public LoadSaveDialog(UltraDockManager manager)
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because it writes into controls that method
			// creates. It replaces the designer's literal texts with resource strings.
			this.InitializeDialogStrings();

			this.manager = manager;

            // Postion dialog buttons
            //
            Utilities.PositionDialogButtons("LoadSaveDialogButtonSize", new Button[] { this.buttonCancel, this.buttonOk });
		}

        #endregion //Constructor

        #region InitializeDialogStrings

        private void InitializeDialogStrings()
        {
            this.radioActionLoad.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgLoad");
            this.radioActionSave.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgSave");
            this.buttonCancel.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgCancel");
            this.buttonOk.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgOK");
            this.labelSummary.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgSummary");
            this.groupBoxFormat.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgFormat");
            this.radioFormatBinary.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgBinary");
            this.radioFormatXML.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgXML");
            this.saveFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgSaveLayout");
            this.openFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgLoadLayout");
            this.labelFileName.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgFilename");
            this.labelAction.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgAction");
            this.Text = Infragistics.Shared.SR.GetString("LoadSaveDlgTitle"); // Load/Save UltraDockManager Layout
            // One chained assignment gives both file dialogs the same default extension, and the
            // next line does the same for the filter.
            this.openFileDockManager.DefaultExt = this.saveFileDockManager.DefaultExt = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogDefaultExt"); // udm
            this.openFileDockManager.Filter = this.saveFileDockManager.Filter = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogFilter"); // UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*
            // These assignments replace the titles set a few lines above, so the FileDialog title
            // resources are the ones shown.
            this.saveFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogSaveTitle"); // Save UltraDockManager Layout
            this.openFileDockManager.Title = Infragistics.Shared.SR.GetString("LoadSaveDlgFileDialogLoadTitle"); // Load UltraDockManager Layout
        } 

        #endregion //InitializeDialogStrings

        #region Dispose

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is disposed only when it was created.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion //Dispose

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioActionLoad = new System.Windows.Forms.RadioButton();
			this.radioActionSave = new System.Windows.Forms.RadioButton();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonFileName = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelSummary = new System.Windows.Forms.Label();
			this.groupBoxFormat = new System.Windows.Forms.GroupBox();
			this.radioFormatBinary = new System.Windows.Forms.RadioButton();
			this.radioFormatXML = new System.Windows.Forms.RadioButton();
			this.saveFileDockManager = new System.Windows.Forms.SaveFileDialog();
			this.openFileDockManager = new System.Windows.Forms.OpenFileDialog();
			this.labelFileName = new System.Windows.Forms.Label();
			this.labelAction = new System.Windows.Forms.Label();
			this.groupBoxFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioActionLoad
			// 
			this.radioActionLoad.Location = new System.Drawing.Point(72, 48);
			this.radioActionLoad.Name = "radioActionLoad";
			this.radioActionLoad.Size = new System.Drawing.Size(72, 16);
			this.radioActionLoad.TabIndex = 2;
			this.radioActionLoad.Text = "&Load";
			this.radioActionLoad.CheckedChanged += new System.EventHandler(this.ActionChanged);
			// 
			// radioActionSave
			// 
			this.radioActionSave.Location = new System.Drawing.Point(160, 48);
			this.radioActionSave.Name = "radioActionSave";
			this.radioActionSave.Size = new System.Drawing.Size(72, 16);
			this.radioActionSave.TabIndex = 3;
			this.radioActionSave.Text = "&Save";
			this.radioActionSave.CheckedChanged += new System.EventHandler(this.ActionChanged);
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFileName.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileName.Location = new System.Drawing.Point(72, 72);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.ReadOnly = true;
			this.textBoxFileName.Size = new System.Drawing.Size(280, 20);
			this.textBoxFileName.TabIndex = 5;
			this.textBoxFileName.Text = "";
			// 
			// buttonFileName
			// 
			this.buttonFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFileName.Enabled = false;
			this.buttonFileName.Location = new System.Drawing.Point(352, 72);
			this.buttonFileName.Name = "buttonFileName";
			this.buttonFileName.Size = new System.Drawing.Size(24, 20);
			this.buttonFileName.TabIndex = 6;
			this.buttonFileName.Text = "...";
			this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(296, 138);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "&Cancel";
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point(216, 138);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "&OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelSummary
			// 
			this.labelSummary.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelSummary.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelSummary.Location = new System.Drawing.Point(8, 8);
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.Size = new System.Drawing.Size(368, 32);
			this.labelSummary.TabIndex = 0;
			this.labelSummary.Text = "Use this dialog to save or load the UltraDockManager settings. The information ca" +
				"n be saved as Binary or XML (SOAP).";
			// 
			// groupBoxFormat
			// 
			this.groupBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.radioFormatBinary,
																						 this.radioFormatXML});
			this.groupBoxFormat.Location = new System.Drawing.Point(8, 96);
			this.groupBoxFormat.Name = "groupBoxFormat";
			this.groupBoxFormat.Size = new System.Drawing.Size(368, 40);
			this.groupBoxFormat.TabIndex = 7;
			this.groupBoxFormat.TabStop = false;
			this.groupBoxFormat.Text = "F&ormat";
			// 
			// radioFormatBinary
			// 
			this.radioFormatBinary.Location = new System.Drawing.Point(120, 16);
			this.radioFormatBinary.Name = "radioFormatBinary";
			this.radioFormatBinary.Size = new System.Drawing.Size(88, 16);
			this.radioFormatBinary.TabIndex = 1;
			this.radioFormatBinary.Text = "&Binary";
			this.radioFormatBinary.CheckedChanged += new System.EventHandler(this.FormatChanged);
			// 
			// radioFormatXML
			// 
			this.radioFormatXML.Location = new System.Drawing.Point(16, 16);
			this.radioFormatXML.Name = "radioFormatXML";
			this.radioFormatXML.Size = new System.Drawing.Size(88, 16);
			this.radioFormatXML.TabIndex = 0;
			this.radioFormatXML.Text = "&XML";
			this.radioFormatXML.CheckedChanged += new System.EventHandler(this.FormatChanged);
			// 
			// saveFileDockManager
			// 
			this.saveFileDockManager.DefaultExt = "udm";
			this.saveFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.saveFileDockManager.Title = "Save UltraDockManager Layout";
			this.saveFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDockManager_FileOk);
			// 
			// openFileDockManager
			// 
			this.openFileDockManager.DefaultExt = "udm";
			this.openFileDockManager.Filter = "UltraDockManager Files (*.udm)|*.udm|All Files (*.*)|*.*";
			this.openFileDockManager.Title = "Load UltraDockManager Layout";
			this.openFileDockManager.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDockManager_FileOk);
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(8, 75);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(56, 13);
			this.labelFileName.TabIndex = 4;
			this.labelFileName.Text = "&FileName:";
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new System.Drawing.Point(8, 48);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(39, 13);
			this.labelAction.TabIndex = 1;
			this.labelAction.Text = "&Action:";
			// 
			// LoadSaveDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labelAction,
																		  this.labelFileName,
																		  this.groupBoxFormat,
																		  this.labelSummary,
																		  this.buttonCancel,
																		  this.buttonOk,
																		  this.buttonFileName,
																		  this.textBoxFileName,
																		  this.radioActionSave,
																		  this.radioActionLoad});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadSaveDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load/Save UltraDockManager Layout";
			this.Load += new System.EventHandler(this.LoadSaveDialog_Load);
			this.groupBoxFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void ActionChanged(object sender, System.EventArgs e)
		{
			this.UpdateEnabledState();
		}

		private void buttonFileName_Click(object sender, System.EventArgs e)
		{
			// The browse button is enabled only once an action is chosen, so the else branch means
			// Save is checked. The result of ShowDialog is not read. The file name arrives through
			// the FileOk handlers, so cancelling keeps the previous name.
			if (this.radioActionLoad.Checked)
				this.openFileDockManager.ShowDialog(this);
			else
				this.saveFileDockManager.ShowDialog(this);
		}

		#region UpdateEnabledState

		private void UpdateEnabledState()
		{
			// Neither radio group starts with a button checked, so OK stays disabled until an
			// action, a format and a file name are all set. For example, with Save and XML chosen
			// but no file yet, browse is enabled and OK is not.
			bool hasAction = this.radioActionLoad.Checked || this.radioActionSave.Checked;
			bool hasFormat = this.radioFormatBinary.Checked || this.radioFormatXML.Checked;

			this.buttonFileName.Enabled = hasAction;
			this.buttonOk.Enabled = hasAction & hasFormat && this.textBoxFileName.Text.Length > 0;
		}

		#endregion //UpdateEnabledState

		private void LoadSaveDialog_Load(object sender, System.EventArgs e)
		{
			// A read-only TextBox normally paints with the Control background, and this line
			// restores the Window color so the box looks editable.
			this.textBoxFileName.BackColor = SystemColors.Window;
		}

		private void FormatChanged(object sender, System.EventArgs e)
		{
			this.UpdateEnabledState();
		}

		private void saveFileDockManager_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// FileOk fires only when the user confirms a name. Copying it and re-running the
			// enable check lets OK become available.
			this.textBoxFileName.Text = this.saveFileDockManager.FileName;
            this.UpdateEnabledState();
		}

		private void openFileDockManager_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.textBoxFileName.Text = this.openFileDockManager.FileName;
            this.UpdateEnabledState();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// If anything goes wrong while loading or saving, catch it
			// and notify the user instead of having it trapped at a
			// higher level.
			//
            System.IO.FileStream stream = null;
            // Both values are captured before the try block so the catch block can build its
            // message from them.
            string filename = this.textBoxFileName.Text;
            bool load = this.radioActionLoad.Checked;

			try
			{
				bool isXML = this.radioFormatXML.Checked;

				// Load opens with FileMode.Open, so a missing file throws, and the catch block
				// below reports it. Save uses FileMode.Create, which creates the file or truncates
				// an existing one.
				if (load)
				{
					// Open the file stream for reading
					//
                    stream = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

					// and try to load
					//
                    if (isXML)
                    {
						// The parent for the message is the form holding the manager's host
						// control, or null when there is none. No exception is raised here, so the
						// dialog still closes with OK.
						Form parentForm = this.manager.HostControl != null ? this.manager.HostControl.FindForm() : null;

						System.Windows.Forms.MessageBox.Show(parentForm, "Loading from Xml is not supported in DotNet Core.", "Not supported");
					}
                    else
						this.manager.LoadFromBinary( stream );

				}
				else
				{
					// open the file stream for writting
					//
                    stream = new FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
					// and try to save
					//
                    if (isXML)
                    {
						Form parentForm = this.manager.HostControl != null ? this.manager.HostControl.FindForm() : null;

						System.Windows.Forms.MessageBox.Show(parentForm, "Saving to Xml is not supported in DotNet Core.", "Not supported");
					}
                    else
						this.manager.SaveAsBinary( stream );

				}
			}
            catch (Exception ex)
            {
				// buttonOk's DialogResult is OK, which would close the dialog after this handler.
				// Resetting it to None keeps the dialog open so the user can change the settings
				// and retry.
				this.DialogResult = DialogResult.None;
                
				string exceptionText;
				string caption;

                // The message text is chosen by the action captured before the try block, and the
                // caption comes from resources.
                if (load)
                {                    
					exceptionText = string.Format( "An error occured while attempting to load the layout file ({0}). Exception Details:\n{1}", 
						filename, ex.Message);
					caption = Infragistics.Shared.SR.GetString("MsgLoadLayout");
                }
                else
                {
					exceptionText = string.Format( "An error occured while attempting to save the UltraDockManager layout to the specified file ({0}). Exception Details:\n{1}", 
						filename, ex.Message);
					caption = Infragistics.Shared.SR.GetString("MsgSaveLayout");
				}

				// The error is shown with this dialog as its owner.
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, exceptionText, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
			finally
			{
				// stream is still null when the FileStream constructor itself threw, and then
				// there is nothing to close.
				if ( stream != null )
					stream.Close();
			}
		}

		#endregion //Event Handlers
    }
}
