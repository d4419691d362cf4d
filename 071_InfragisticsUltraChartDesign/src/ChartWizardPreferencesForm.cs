/*
 * A preferences dialog for the shared ChartWizard.Settings object. On Load it uses the existing
 * settings or loads them under the key "ChartDesignerSettings"; if neither yields an object, the
 * checkbox is disabled. OK copies the checkbox into LaunchOnce and saves under the same key, while
 * Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.UltraChart.Design
{
	public class ChartWizardPreferencesForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChartWizardPreferencesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// ultraCheckEditor1
			// 
			this.ultraCheckEditor1.Anchor = ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.ultraCheckEditor1.Checked = true;
			this.ultraCheckEditor1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ultraCheckEditor1.Location = new System.Drawing.Point(8, 8);
			this.ultraCheckEditor1.Name = "ultraCheckEditor1";
			this.ultraCheckEditor1.Size = new System.Drawing.Size(392, 40);
			this.ultraCheckEditor1.TabIndex = 3;
			this.ultraCheckEditor1.Text = "Show the Chart Wizard when a new control instance is drawn on the form";
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.okButton.Location = new System.Drawing.Point(240, 48);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(320, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ChartWizardPreferencesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(400, 86);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancelButton,
																		  this.okButton,
																		  this.ultraCheckEditor1});
			this.Name = "ChartWizardPreferencesForm";
			this.Text = "Preferences";
			this.Load += new System.EventHandler(this.ChartWizardPreferencesForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Settings can still be null here when loading failed in
			// ChartWizardPreferencesForm_Load. In that case nothing is saved and the form just
			// closes.
			if (ChartWizard.Settings != null)
			{
				ChartWizard.Settings.LaunchOnce = this.ultraCheckEditor1.Checked;
				ChartWizard.Settings.Save("ChartDesignerSettings");
			}
			this.Close();
		}

		private void ChartWizardPreferencesForm_Load(object sender, EventArgs e)
		{
			if (ChartWizard.Settings == null)
				ChartWizard.Settings = DesignerSettings.Load("ChartDesignerSettings");
			if (ChartWizard.Settings != null)
				this.ultraCheckEditor1.Checked = ChartWizard.Settings.LaunchOnce;
			else
				ultraCheckEditor1.Enabled = false;
		}
	}
}
