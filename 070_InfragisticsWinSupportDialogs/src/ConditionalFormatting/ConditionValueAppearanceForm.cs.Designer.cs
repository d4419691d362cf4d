namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinGrid; 
	using Infragistics.Win.Misc;
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Win.FormattedLinkLabel;

    partial class ConditionValueAppearanceForm
    {
        private TableLayoutPanel mainTableLayoutPanel;
        private UltraLabel previewConditionLabel;
        private UltraButton cancelButton;
        private UltraButton okButton;
        private UltraFormattedLinkLabel conditionPreviewFormattedLinkLabel;

        private UltraValidator ultraValidator1;
        private IContainer components;
		private global::Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        private UltraGrid ultraGrid1;
        internal ConditionGroupControl MainConditionGroupControl;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionValueAppearanceForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.previewConditionLabel = new Infragistics.Win.Misc.UltraLabel();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.MainConditionGroupControl = new ConditionGroupControl();
            this.conditionPreviewFormattedLinkLabel = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.ultraValidator1 = new Infragistics.Win.Misc.UltraValidator(this.components);
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.mainTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).BeginInit();
			
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
            this.mainTableLayoutPanel.Controls.Add(this.previewConditionLabel, 1, 3);
            this.mainTableLayoutPanel.Controls.Add(this.cancelButton, 3, 4);
            this.mainTableLayoutPanel.Controls.Add(this.okButton, 2, 4);
            this.mainTableLayoutPanel.Controls.Add(this.ultraGrid1, 1, 2);
            this.mainTableLayoutPanel.Controls.Add(this.MainConditionGroupControl, 1, 1);
            this.mainTableLayoutPanel.Controls.Add(this.conditionPreviewFormattedLinkLabel, 1, 4);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
			this.inboxControlStyler1.SetStyleSettings( mainTableLayoutPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings( Infragistics.Win.DefaultableBoolean.Default ) );
			
            // 
            // previewConditionLabel
            // 
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.previewConditionLabel.Appearance = appearance1;
            resources.ApplyResources(this.previewConditionLabel, "previewConditionLabel");
            this.previewConditionLabel.MinimumSize = new System.Drawing.Size(140, 23);
            this.previewConditionLabel.Name = "previewConditionLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.AllowDrop = true;
            this.mainTableLayoutPanel.SetColumnSpan(this.ultraGrid1, 3);
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Appearance = appearance2;
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
            this.ultraGrid1.AfterEnterEditMode += new System.EventHandler(this.ultraGrid1_AfterEnterEditMode);
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_AfterRowExpanded);
            this.ultraGrid1.BeforePerformAction += new Infragistics.Win.UltraWinGrid.BeforeUltraGridPerformActionEventHandler( this.ultraGrid1_BeforePerformAction );
            this.ultraGrid1.SizeChanged += new System.EventHandler(this.ultraGrid1_SizeChanged);
            this.ultraGrid1.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGrid1_DragDrop);
            this.ultraGrid1.DragOver += new System.Windows.Forms.DragEventHandler(this.ultraGrid1_DragOver);
            this.ultraGrid1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ultraGrid1_QueryContinueDrag);
            this.ultraGrid1.Enter += new System.EventHandler(this.ultraGrid1_Enter);
            this.ultraGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDown);
            // 
            // MainConditionGroupControl
            // 
            resources.ApplyResources(this.MainConditionGroupControl, "MainConditionGroupControl");
            this.MainConditionGroupControl.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutPanel.SetColumnSpan(this.MainConditionGroupControl, 3);
            this.MainConditionGroupControl.Name = "MainConditionGroupControl";
            this.MainConditionGroupControl.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MainConditionGroupControl_PropertyChanged);
            // 
            // conditionPreviewFormattedLinkLabel
            // 
            resources.ApplyResources(this.conditionPreviewFormattedLinkLabel, "conditionPreviewFormattedLinkLabel");
            this.conditionPreviewFormattedLinkLabel.Name = "conditionPreviewFormattedLinkLabel";
            this.conditionPreviewFormattedLinkLabel.TabStop = true;
            this.conditionPreviewFormattedLinkLabel.UnderlineLinks = Infragistics.Win.FormattedLinkLabel.UnderlineLink.Always;
            this.conditionPreviewFormattedLinkLabel.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.conditionPreviewFormattedLinkLabel_LinkClicked);
            
            // 
            // ultraValidator1
            // 
            this.ultraValidator1.Validating += new Infragistics.Win.Misc.ValidatingHandler(this.ultraValidator1_Validating);
            // 
            // ConditionValueAppearanceForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Name = "ConditionValueAppearanceForm";
			this.inboxControlStyler1.SetStyleSettings( this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings( Infragistics.Win.DefaultableBoolean.Default ) );			
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).EndInit();
			
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);
        }

        #endregion
    }
}
