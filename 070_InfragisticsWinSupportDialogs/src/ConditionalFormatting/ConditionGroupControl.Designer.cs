namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
    partial class ConditionGroupControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionGroupControl));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.upButton = new Infragistics.Win.Misc.UltraButton();
            this.downButton = new Infragistics.Win.Misc.UltraButton();
            this.topFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.applyLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.logicalOperatorCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.applyLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.middleFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.addButton = new Infragistics.Win.Misc.UltraButton();
            this.mainTableLayoutPanel.SuspendLayout();
            this.topFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logicalOperatorCombo)).BeginInit();
            this.middleFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
            this.mainTableLayoutPanel.Controls.Add(this.upButton, 3, 1);
            this.mainTableLayoutPanel.Controls.Add(this.downButton, 2, 1);
            this.mainTableLayoutPanel.Controls.Add(this.topFlowLayoutPanel, 1, 0);
            this.mainTableLayoutPanel.Controls.Add(this.middleFlowLayoutPanel, 1, 1);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            // 
            // upButton
            // 
            appearance3.Image = resources.GetObject("appearance3.Image");
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.upButton.Appearance = appearance3;
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.Name = "upButton";
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // downButton
            // 
            appearance2.Image = resources.GetObject("appearance2.Image");
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.downButton.Appearance = appearance2;
            resources.ApplyResources(this.downButton, "downButton");
            this.downButton.Name = "downButton";
            this.downButton.WrapText = false;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // topFlowLayoutPanel
            // 
            resources.ApplyResources(this.topFlowLayoutPanel, "topFlowLayoutPanel");
            this.topFlowLayoutPanel.Controls.Add(this.applyLabel1);
            this.topFlowLayoutPanel.Controls.Add(this.logicalOperatorCombo);
            this.topFlowLayoutPanel.Controls.Add(this.applyLabel2);
            this.topFlowLayoutPanel.Name = "topFlowLayoutPanel";
            // 
            // applyLabel1
            // 
            resources.ApplyResources(this.applyLabel1, "applyLabel1");
            this.applyLabel1.Name = "applyLabel1";
            // 
            // logicalOperatorCombo
            // 
            this.logicalOperatorCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.logicalOperatorCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            resources.ApplyResources(this.logicalOperatorCombo, "logicalOperatorCombo");
            this.logicalOperatorCombo.MinimumSize = new System.Drawing.Size(70, 21);
            this.logicalOperatorCombo.Name = "logicalOperatorCombo";
            this.logicalOperatorCombo.ValueChanged += new System.EventHandler(this.logicalOperatorCombo_ValueChanged);
            // 
            // applyLabel2
            // 
            resources.ApplyResources(this.applyLabel2, "applyLabel2");
            this.applyLabel2.Name = "applyLabel2";
            // 
            // middleFlowLayoutPanel
            // 
            resources.ApplyResources(this.middleFlowLayoutPanel, "middleFlowLayoutPanel");
            this.middleFlowLayoutPanel.Controls.Add(this.addButton);
            this.middleFlowLayoutPanel.Name = "middleFlowLayoutPanel";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.MinimumSize = new System.Drawing.Size(75, 23);
            this.addButton.Name = "addButton";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // ConditionGroupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Name = "ConditionGroupControl";
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.topFlowLayoutPanel.ResumeLayout(false);
            this.topFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logicalOperatorCombo)).EndInit();
            this.middleFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private Infragistics.Win.Misc.UltraButton upButton;
        private Infragistics.Win.Misc.UltraButton downButton;
        private System.Windows.Forms.FlowLayoutPanel topFlowLayoutPanel;
        private Infragistics.Win.Misc.UltraLabel applyLabel1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor logicalOperatorCombo;
        private Infragistics.Win.Misc.UltraLabel applyLabel2;
        private System.Windows.Forms.FlowLayoutPanel middleFlowLayoutPanel;
        private Infragistics.Win.Misc.UltraButton addButton;
    }
}
