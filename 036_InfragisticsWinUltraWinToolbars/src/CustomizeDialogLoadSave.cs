/*
 * Lets the user save the toolbars manager's configuration to a file or load it from one. Two radio
 * buttons choose load or save, and the action button's caption follows that choice. The filename
 * is typed into the text box or picked with a file dialog. The action button is enabled only when
 * a name is entered and, for load, the file exists. A format group would choose binary or XML, but
 * supportsSoap is never set to true here, so the group is hidden and binary is always used. On
 * success a message is shown and the dialog closes; on failure a warning is shown and the dialog
 * stays open for another attempt.
 */
using System;
using System.IO;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class CustomizeDialogLoadSave : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button cmdLoadSave;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.RadioButton opLoad;
        private System.Windows.Forms.RadioButton opSave;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.RadioButton opXml;
        private System.Windows.Forms.RadioButton opBinary;
        private System.Windows.Forms.Button cmdGetFilename;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.Label lblFilename;
        /// <summary>
        /// Starts false and nothing in this class changes it, so the constructor hides the format
        /// group and UseBinary returns true.
        /// </summary>
        private bool supportsSoap = false;
	    /// <summary>
	    /// Receives SaveAsBinary and LoadFromBinary calls; it comes from the constructor and is not
	    /// disposed by this form.
	    /// </summary>
	    private IUltraToolbarsManagerDesignerInfo	toolbarsManager = null;

		internal CustomizeDialogLoadSave(IUltraToolbarsManagerDesignerInfo toolbarsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.toolbarsManager = toolbarsManager;

            // Initalize strings to be language sensitive
            this.Text = SR.GetString("CustomizeLoadSaveTitle");
            this.grpOption.Text = SR.GetString("CustomizeLoadSaveOptionLiteral");
            this.opLoad.Text = SR.GetString("CustomizeLoadSaveOption_Load");
            this.opSave.Text = SR.GetString("CustomizeLoadSaveOption_Save");
            // The format captions are only localized when the group is going to be shown.
            if (this.supportsSoap)
            {
                this.grpFormat.Text = SR.GetString("CustomizeLoadSaveFormatLiteral");
                this.opBinary.Text = SR.GetString("CustomizeLoadSaveFormat_Binary");
                this.opXml.Text = SR.GetString("CustomizeLoadSaveFormat_Xml");
                this.grpFormat.Visible = true;
            }
            else
            {
                this.grpFormat.Visible = false;
            }
            // The action button starts with the Load caption because InitializeComponent checks
            // opLoad; the option handlers change it afterwards.
            this.cmdLoadSave.Text = SR.GetString("CustomizeLoadSaveOption_Load");
            this.cmdClose.Text = SR.GetString("CustomizeLoadSaveCloseButton");
            this.lblFilename.Text = SR.GetString("CustomizeLoadSaveFilenameLiteral");
            
            // InitializeComponent turned the control box off. The net result of these lines is a
            // title bar close box, no maximize or minimize buttons, and a fixed, non-resizable
            // border.
            this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdLoadSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.opLoad = new System.Windows.Forms.RadioButton();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.opSave = new System.Windows.Forms.RadioButton();
            this.lblFilename = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.opXml = new System.Windows.Forms.RadioButton();
            this.opBinary = new System.Windows.Forms.RadioButton();
            this.cmdGetFilename = new System.Windows.Forms.Button();
            this.grpOption.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdLoadSave
            // 
            this.cmdLoadSave.Enabled = false;
            this.cmdLoadSave.Location = new System.Drawing.Point(288, 14);
            this.cmdLoadSave.Name = "cmdLoadSave";
            this.cmdLoadSave.Size = new System.Drawing.Size(72, 24);
            this.cmdLoadSave.TabIndex = 9;
            this.cmdLoadSave.Text = "Load";
            this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(288, 46);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(72, 24);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // opLoad
            // 
            this.opLoad.Checked = true;
            this.opLoad.Location = new System.Drawing.Point(16, 24);
            this.opLoad.Name = "opLoad";
            this.opLoad.Size = new System.Drawing.Size(88, 16);
            this.opLoad.TabIndex = 1;
            this.opLoad.TabStop = true;
            this.opLoad.Text = "Load";
            this.opLoad.CheckedChanged += new System.EventHandler(this.opLoad_CheckedChanged);
            // 
            // grpOption
            // 
            this.grpOption.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.opSave,
            this.opLoad});
            this.grpOption.Location = new System.Drawing.Point(11, 9);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(120, 80);
            this.grpOption.TabIndex = 0;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "Option";
            // 
            // opSave
            // 
            this.opSave.Location = new System.Drawing.Point(16, 51);
            this.opSave.Name = "opSave";
            this.opSave.Size = new System.Drawing.Size(88, 16);
            this.opSave.TabIndex = 2;
            this.opSave.Text = "Save";
            this.opSave.CheckedChanged += new System.EventHandler(this.opSave_CheckedChanged);
            // 
            // lblFilename
            // 
            this.lblFilename.Location = new System.Drawing.Point(11, 106);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(232, 16);
            this.lblFilename.TabIndex = 6;
            this.lblFilename.Text = "File";
            // 
            // txtFilename
            // 
            this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
            this.txtFilename.Location = new System.Drawing.Point(11, 122);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(229, 21);
            this.txtFilename.TabIndex = 7;
            this.txtFilename.Text = "";
            this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.opXml,
            this.opBinary});
            this.grpFormat.Location = new System.Drawing.Point(144, 9);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(120, 80);
            this.grpFormat.TabIndex = 3;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = "Format";
            // 
            // opXml
            // 
            this.opXml.Location = new System.Drawing.Point(16, 51);
            this.opXml.Name = "opXml";
            this.opXml.Size = new System.Drawing.Size(88, 16);
            this.opXml.TabIndex = 5;
            this.opXml.Text = "XML";
            // 
            // opBinary
            // 
            this.opBinary.Checked = true;
            this.opBinary.Location = new System.Drawing.Point(16, 24);
            this.opBinary.Name = "opBinary";
            this.opBinary.Size = new System.Drawing.Size(88, 16);
            this.opBinary.TabIndex = 4;
            this.opBinary.TabStop = true;
            this.opBinary.Text = "Binary";
            // 
            // cmdGetFilename
            // 
            this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdGetFilename.Location = new System.Drawing.Point(242, 122);
            this.cmdGetFilename.Name = "cmdGetFilename";
            this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
            this.cmdGetFilename.TabIndex = 8;
            this.cmdGetFilename.Text = "...";
            this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
            // 
            // CustomizeDialogLoadSave
            // 
            this.AcceptButton = this.cmdLoadSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(371, 155);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cmdGetFilename,
            this.txtFilename,
            this.lblFilename,
            this.grpOption,
            this.cmdClose,
            this.cmdLoadSave,
            this.grpFormat});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialogLoadSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load/Save Configuration";
            this.grpOption.ResumeLayout(false);
            this.grpFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Runs when opLoad becomes checked and also when it becomes unchecked. Enablement is
        /// re-evaluated because the file-existence check applies only to loading.
        /// </summary>
        private void opLoad_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cmdLoadSave.Text = SR.GetString("CustomizeLoadSaveOption_Load");
            this.SetLoadSaveButtonEnabledStatus();
        }

        private void opSave_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cmdLoadSave.Text = SR.GetString("CustomizeLoadSaveOption_Save");
            this.SetLoadSaveButtonEnabledStatus();
        }

        /// <summary>
        /// Runs on every keystroke, so the action button tracks the text as it is typed.
        /// </summary>
        private void txtFilename_TextChanged(object sender, System.EventArgs e)
        {
            this.SetLoadSaveButtonEnabledStatus();
        }

        /// <summary>
        /// The ShowDialog result is ignored; the text box changes only when the dialog leaves a
        /// non-empty FileName, so cancelling a fresh dialog keeps the current text.
        /// </summary>
        private void cmdGetFilename_Click(object sender, System.EventArgs e)
        {
            if (this.opSave.Checked)
            {
                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    fileDialog.Title = SR.GetString("CustomizeLoadSave_SelectSaveFileDialogTitle");
                    if (this.UseBinary)
                        fileDialog.Filter = SR.GetString("CustomizeLoadSave_BinaryFilter");
                    else
                        fileDialog.Filter = SR.GetString("CustomizeLoadSave_XMLFilter");
                    fileDialog.OverwritePrompt = true;
                    fileDialog.AddExtension = true;
                    // With AddExtension set, a name typed without an extension gets ".dat"
                    // appended.
                    fileDialog.DefaultExt = ".dat";
                    fileDialog.ShowDialog(this);
                    if (!ToolbarsManagerUtilities.IsNullOrEmpty(fileDialog.FileName))
                        this.txtFilename.Text = fileDialog.FileName;
                }
            }
            else
            {
                // Disposed explicitly at the end rather than through a using block.
                // CheckFileExists keeps the picker from returning a file that does not exist.
                OpenFileDialog fileDialog = new OpenFileDialog();

                fileDialog.Title = SR.GetString("CustomizeLoadSave_SelectLoadFileDialogTitle");
                if (this.UseBinary)
                    fileDialog.Filter = SR.GetString("CustomizeLoadSave_BinaryFilter");
                else
                    fileDialog.Filter = SR.GetString("CustomizeLoadSave_XMLFilter");
                fileDialog.AddExtension = false;
                fileDialog.CheckFileExists = true;
                fileDialog.RestoreDirectory = false;
                fileDialog.ShowDialog(this);
                if (!ToolbarsManagerUtilities.IsNullOrEmpty(fileDialog.FileName))
                    this.txtFilename.Text = fileDialog.FileName;

                fileDialog.Dispose();
            }
        }

        private void cmdLoadSave_Click(object sender, System.EventArgs e)
        {
            if (this.opSave.Checked)
            {
                // Create truncates an existing file, so no bytes of an older, longer configuration
                // remain after the new data.
                FileStream	stream	= null;
                try
                {
                    // FileMode.Create truncates or creates the file. Any failure to open, such as
                    // a bad path or a denied write, is swallowed, which leaves stream null.
                    stream = new FileStream(this.txtFilename.Text, FileMode.Create);
                }
                catch
                {
                    stream = null;
                }
                // If the file cannot be opened the stream stays null and the save error is shown
                // below.
                if (stream != null)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    try
                    {
						// Because UseBinary is true whenever supportsSoap is false, the binary
						// branch runs. Any exception inside this try, including the XML
						// NotSupportedException, ends in the save warning below.
						if (this.UseBinary)
		                    this.toolbarsManager.SaveAsBinary(stream, true);
						else
						{
							throw new NotSupportedException ("Saving to Xml is not supporting in NetCore");
						}
                        
						UltraMessageBoxManager.Show(this, SR.GetString("CustomizeLoadSave_SaveSuccessful"), SR.GetString("CustomizeLoadSave_SaveSuccessfulTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        // The stream is closed before the dialog closes. In the catch path it is
                        // also closed, but the dialog stays open so the user can retry.
                        stream.Close();
                        this.Close();
                    }
                    catch
                    {
                        UltraMessageBoxManager.Show(this, SR.GetString("CustomizeLoadSave_SaveError"), SR.GetString("CustomizeLoadSave_SaveErrorTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        stream.Close();
                    }
                }
                else
                {
                    UltraMessageBoxManager.Show(this, SR.GetString("CustomizeLoadSave_SaveError"), SR.GetString("CustomizeLoadSave_SaveErrorTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Opened read-only. The file was checked to exist when the button was enabled, but
                // it is opened here without a surrounding try.
                FileStream	stream	= new FileStream(this.txtFilename.Text, FileMode.Open, FileAccess.Read);
                if (stream != null)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    try
                    {
						// Any exception from LoadFromBinary is reported as a load error, and the
						// dialog stays open.
						if (this.UseBinary)
		                    this.toolbarsManager.LoadFromBinary(stream);
						else
						{
							throw new NotSupportedException("Loading from Xml is not supporting in NetCore");
						}

						UltraMessageBoxManager.Show (this, SR.GetString("CustomizeLoadSave_LoadSuccessful"), SR.GetString("CustomizeLoadSave_LoadSuccessfulTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        stream.Close();
                        this.Close();
                    }
                    catch 
                    {
                        UltraMessageBoxManager.Show (this, SR.GetString("CustomizeLoadSave_LoadError"), SR.GetString("CustomizeLoadSave_LoadErrorTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        stream.Close();
                    }
                }
                else
                {
                    UltraMessageBoxManager.Show (this, SR.GetString("CustomizeLoadSave_LoadError"), SR.GetString("CustomizeLoadSave_LoadErrorTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// cmdClose is also the form's CancelButton with DialogResult.Cancel, so Escape and this
        /// click both dismiss the dialog.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// supportsSoap false gives true whatever opBinary holds. supportsSoap true with opXml
        /// checked gives false, and with opBinary checked gives true.
        /// </summary>
        private bool UseBinary
        {
            get
            {
                return !this.supportsSoap || this.opBinary.Checked;
            }
        }

        /// <summary>
        /// Example: text "" disables the button. With "a.dat" and Save checked it is enabled. With
        /// "a.dat" and Load checked it is enabled only if File.Exists finds a.dat relative to the
        /// current directory.
        /// </summary>
        private void SetLoadSaveButtonEnabledStatus()
        {
            bool bEnabled = !ToolbarsManagerUtilities.IsNullOrEmpty(this.txtFilename.Text);
            if (bEnabled && this.opLoad.Checked)
                bEnabled = File.Exists(this.txtFilename.Text);
            this.cmdLoadSave.Enabled = bEnabled;
        }
	}
}
