#pragma warning disable 1591

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	partial class TaskDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (this.components != null) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

        private Infragistics.Win.UltraWinTabControl.UltraTabControl TaskInformationTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabGeneralPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPredecessorsPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabNotesPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabResourcesPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabAdvancedPageControl;
        private TaskDialogGeneralPage taskInfoDialogGeneralPage;
        private TaskDialogAdvancedPage taskInfoDialogAdvancedPage;
        private TaskDialogPredecessorsPage taskInfoDialogPredecessorsPage;
        private TaskDialogResourcesPage taskInfoDialogResourcesPage;
        private TaskDialogNotesPage taskInfoDialogNotesPage;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraLabel lblDuration;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEditorName;
        private Infragistics.Win.Misc.UltraLabel lblName;
        internal Infragistics.Win.UltraWinEditors.UltraTimeSpanEditor txtEditorDuration;
        private Infragistics.Win.Touch.UltraTouchProvider ultraTouchProvider1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabGeneralPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtEditorDuration = new Infragistics.Win.UltraWinEditors.UltraTimeSpanEditor();
            this.lblDuration = new Infragistics.Win.Misc.UltraLabel();
            this.txtEditorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblName = new Infragistics.Win.Misc.UltraLabel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.tabPredecessorsPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabResourcesPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabAdvancedPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabNotesPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.TaskInformationTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTouchProvider1 = new Infragistics.Win.Touch.UltraTouchProvider(this.components);
            this.taskInfoDialogGeneralPage = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialogGeneralPage();
            this.taskInfoDialogPredecessorsPage = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialogPredecessorsPage();
            this.taskInfoDialogResourcesPage = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialogResourcesPage();
            this.taskInfoDialogAdvancedPage = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialogAdvancedPage();
            this.taskInfoDialogNotesPage = new Infragistics.Win.UltraWinSchedule.TaskUI.TaskDialogNotesPage();
            this.tabGeneralPageControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorName)).BeginInit();
            this.tabPredecessorsPageControl.SuspendLayout();
            this.tabResourcesPageControl.SuspendLayout();
            this.tabAdvancedPageControl.SuspendLayout();
            this.tabNotesPageControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TaskInformationTabControl)).BeginInit();
            this.TaskInformationTabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTouchProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabGeneralPageControl
            // 
            this.tabGeneralPageControl.Controls.Add(this.taskInfoDialogGeneralPage);
            this.tabGeneralPageControl.Controls.Add(this.txtEditorDuration);
            this.tabGeneralPageControl.Controls.Add(this.lblDuration);
            this.tabGeneralPageControl.Controls.Add(this.txtEditorName);
            this.tabGeneralPageControl.Controls.Add(this.lblName);
            this.tabGeneralPageControl.Controls.Add(this.btnCancel);
            this.tabGeneralPageControl.Controls.Add(this.btnOK);
            this.tabGeneralPageControl.Location = new System.Drawing.Point(2, 24);
            this.tabGeneralPageControl.Name = "tabGeneralPageControl";
            this.tabGeneralPageControl.Size = new System.Drawing.Size(630, 336);
            // 
            // txtEditorDuration
            // 
            this.txtEditorDuration.Location = new System.Drawing.Point(449, 7);
            this.txtEditorDuration.Name = "txtEditorDuration";
            this.txtEditorDuration.Size = new System.Drawing.Size(100, 21);
            this.txtEditorDuration.TabIndex = 1;
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(398, 11);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(55, 21);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "Duration:";
            // 
            // txtEditorName
            // 
            this.txtEditorName.Location = new System.Drawing.Point(63, 7);
            this.txtEditorName.Name = "txtEditorName";
            this.txtEditorName.Size = new System.Drawing.Size(329, 21);
            this.txtEditorName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(17, 11);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 17);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(546, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(465, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabPredecessorsPageControl
            // 
            this.tabPredecessorsPageControl.Controls.Add(this.taskInfoDialogPredecessorsPage);
            this.tabPredecessorsPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPredecessorsPageControl.Name = "tabPredecessorsPageControl";
            this.tabPredecessorsPageControl.Size = new System.Drawing.Size(630, 336);
            // 
            // tabResourcesPageControl
            // 
            this.tabResourcesPageControl.Controls.Add(this.taskInfoDialogResourcesPage);
            this.tabResourcesPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tabResourcesPageControl.Name = "tabResourcesPageControl";
            this.tabResourcesPageControl.Size = new System.Drawing.Size(630, 336);
            // 
            // tabAdvancedPageControl
            // 
            this.tabAdvancedPageControl.Controls.Add(this.taskInfoDialogAdvancedPage);
            this.tabAdvancedPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tabAdvancedPageControl.Name = "tabAdvancedPageControl";
            this.tabAdvancedPageControl.Size = new System.Drawing.Size(630, 336);
            // 
            // tabNotesPageControl
            // 
            this.tabNotesPageControl.Controls.Add(this.taskInfoDialogNotesPage);
            this.tabNotesPageControl.Location = new System.Drawing.Point(-10000, -10000);
            this.tabNotesPageControl.Name = "tabNotesPageControl";
            this.tabNotesPageControl.Size = new System.Drawing.Size(630, 336);
            // 
            // TaskInformationTabControl
            // 
            this.TaskInformationTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.TaskInformationTabControl.Controls.Add(this.tabGeneralPageControl);
            this.TaskInformationTabControl.Controls.Add(this.tabPredecessorsPageControl);
            this.TaskInformationTabControl.Controls.Add(this.tabResourcesPageControl);
            this.TaskInformationTabControl.Controls.Add(this.tabAdvancedPageControl);
            this.TaskInformationTabControl.Controls.Add(this.tabNotesPageControl);
            this.TaskInformationTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaskInformationTabControl.Location = new System.Drawing.Point(0, 0);
            this.TaskInformationTabControl.MinTabWidth = 125;
            this.TaskInformationTabControl.Name = "TaskInformationTabControl";
            this.TaskInformationTabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.txtEditorDuration,
            this.lblDuration,
            this.txtEditorName,
            this.lblName,
            this.btnCancel,
            this.btnOK});
            this.TaskInformationTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.TaskInformationTabControl.Size = new System.Drawing.Size(634, 362);
            this.TaskInformationTabControl.TabIndex = 0;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.tabGeneralPageControl;
            ultraTab1.Text = "General";
            ultraTab2.Key = "Predecessors";
            ultraTab2.TabPage = this.tabPredecessorsPageControl;
            ultraTab2.Text = "Predecessors";
            ultraTab3.Key = "Resources";
            ultraTab3.TabPage = this.tabResourcesPageControl;
            ultraTab3.Text = "Resources";
            ultraTab4.Key = "Advanced";
            ultraTab4.TabPage = this.tabAdvancedPageControl;
            ultraTab4.Text = "Advanced";
            ultraTab5.Key = "Notes";
            ultraTab5.TabPage = this.tabNotesPageControl;
            ultraTab5.Text = "Notes";
            this.TaskInformationTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.TaskInformationTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.txtEditorDuration);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblDuration);
            this.ultraTabSharedControlsPage1.Controls.Add(this.txtEditorName);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblName);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnCancel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnOK);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(630, 336);
            // 
            // ultraTouchProvider1
            // 
            this.ultraTouchProvider1.ContainingControl = this;
            this.ultraTouchProvider1.Enabled = false;
            // 
            // taskInfoDialogGeneralPage
            // 
            this.taskInfoDialogGeneralPage.Location = new System.Drawing.Point(0, 30);
            this.taskInfoDialogGeneralPage.Name = "taskInfoDialogGeneralPage";
            this.taskInfoDialogGeneralPage.Size = new System.Drawing.Size(630, 260);
            this.taskInfoDialogGeneralPage.TabIndex = 3;
            // 
            // taskInfoDialogPredecessorsPage
            // 
            this.taskInfoDialogPredecessorsPage.Location = new System.Drawing.Point(0, 30);
            this.taskInfoDialogPredecessorsPage.Name = "taskInfoDialogPredecessorsPage";
            this.taskInfoDialogPredecessorsPage.Size = new System.Drawing.Size(630, 269);
            this.taskInfoDialogPredecessorsPage.TabIndex = 2;
            // 
            // taskInfoDialogResourcesPage
            // 
            this.taskInfoDialogResourcesPage.Location = new System.Drawing.Point(0, 30);
            this.taskInfoDialogResourcesPage.Name = "taskInfoDialogResourcesPage";
            this.taskInfoDialogResourcesPage.Size = new System.Drawing.Size(630, 268);
            this.taskInfoDialogResourcesPage.TabIndex = 2;
            // 
            // taskInfoDialogAdvancedPage
            // 
            this.taskInfoDialogAdvancedPage.Location = new System.Drawing.Point(0, 30);
            this.taskInfoDialogAdvancedPage.Name = "taskInfoDialogAdvancedPage";
            this.taskInfoDialogAdvancedPage.Size = new System.Drawing.Size(630, 259);
            this.taskInfoDialogAdvancedPage.TabIndex = 2;
            // 
            // taskInfoDialogNotesPage
            // 
            this.taskInfoDialogNotesPage.Location = new System.Drawing.Point(1, 30);
            this.taskInfoDialogNotesPage.Name = "taskInfoDialogNotesPage";
            this.taskInfoDialogNotesPage.Size = new System.Drawing.Size(630, 260);
            this.taskInfoDialogNotesPage.TabIndex = 2;
            // 
            // TaskDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(634, 362);
            this.Controls.Add(this.TaskInformationTabControl);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(650, 400);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 400);
            this.Name = "TaskDialog";
            this.ShowInTaskbar = false;
            this.Text = "Task Information";
            this.tabGeneralPageControl.ResumeLayout(false);
            this.tabGeneralPageControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditorName)).EndInit();
            this.tabPredecessorsPageControl.ResumeLayout(false);
            this.tabResourcesPageControl.ResumeLayout(false);
            this.tabAdvancedPageControl.ResumeLayout(false);
            this.tabNotesPageControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TaskInformationTabControl)).EndInit();
            this.TaskInformationTabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTouchProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        

		#endregion
	}
}

#pragma warning restore 1591
