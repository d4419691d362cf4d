using System.Linq;
namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	partial class StyleSelectorDropDown
	{
        private Infragistics.Win.Misc.UltraButton btnCustom;
        private Infragistics.Win.UltraWinListView.UltraListView lvDefaultPalette;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraLabel lblPreview;
        private System.Windows.Forms.LinkLabel llRemove;
        private System.Windows.Forms.LinkLabel llEdit;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Infragistics.Win.Misc.UltraGroupBox gbRecent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRecent;
        private Infragistics.Win.Misc.UltraLabel lblRecent1;
        private Infragistics.Win.Misc.UltraLabel lblRecent2;
        private Infragistics.Win.Misc.UltraLabel lblRecent3;
        private Infragistics.Win.Misc.UltraLabel lblRecent4;
        private Infragistics.Win.Misc.UltraLabel lblRecent5;
        private Infragistics.Win.Misc.UltraLabel lblRecent6;

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem1 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem2 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem3 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem4 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem5 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem6 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem7 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem8 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem9 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem10 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem11 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem12 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem13 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem14 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem15 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem16 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem17 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem18 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem19 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem20 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem21 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem22 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem23 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem24 = new Infragistics.Win.UltraWinListView.UltraListViewItem("a", null, null);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            btnCustom = new Infragistics.Win.Misc.UltraButton();
            gbRecent = new Infragistics.Win.Misc.UltraGroupBox();
            flowLayoutPanelRecent = new System.Windows.Forms.FlowLayoutPanel();
            lblRecent1 = new Infragistics.Win.Misc.UltraLabel();
            lblRecent2 = new Infragistics.Win.Misc.UltraLabel();
            lblRecent3 = new Infragistics.Win.Misc.UltraLabel();
            lblRecent4 = new Infragistics.Win.Misc.UltraLabel();
            lblRecent5 = new Infragistics.Win.Misc.UltraLabel();
            lblRecent6 = new Infragistics.Win.Misc.UltraLabel();
            lblPreview = new Infragistics.Win.Misc.UltraLabel();
            lvDefaultPalette = new Infragistics.Win.UltraWinListView.UltraListView();
ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
llRemove = new System.Windows.Forms.LinkLabel();
llEdit = new System.Windows.Forms.LinkLabel();
ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbRecent)).BeginInit();
            this.gbRecent.SuspendLayout();
            this.flowLayoutPanelRecent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvDefaultPalette)).BeginInit();
ultraTabPageControl2.SuspendLayout();
this.flowLayoutPanel1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
this.ultraTabControl1.SuspendLayout();
ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.btnCustom);
            this.ultraTabPageControl1.Controls.Add(this.gbRecent);
            this.ultraTabPageControl1.Controls.Add(this.lblPreview);
            this.ultraTabPageControl1.Controls.Add(this.lvDefaultPalette);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(144, 198);
            // 
            // btnCustom
            // 
            this.btnCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustom.Location = new System.Drawing.Point(52, 169);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(88, 23);
            this.btnCustom.TabIndex = 4;
            this.btnCustom.Text = "Custom Style";
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // gbRecent
            // 
            this.gbRecent.ContentPadding.Left = 2;
            this.gbRecent.Controls.Add(this.flowLayoutPanelRecent);
            this.gbRecent.Location = new System.Drawing.Point(2, 90);
            this.gbRecent.Margin = new System.Windows.Forms.Padding(0);
            this.gbRecent.Name = "gbRecent";
            this.gbRecent.Size = new System.Drawing.Size(140, 74);
            this.gbRecent.TabIndex = 2;
            this.gbRecent.Text = "Recent";
            // 
            // flowLayoutPanelRecent
            // 
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent1);
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent2);
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent3);
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent4);
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent5);
            this.flowLayoutPanelRecent.Controls.Add(this.lblRecent6);
            this.flowLayoutPanelRecent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelRecent.Location = new System.Drawing.Point(5, 16);
            this.flowLayoutPanelRecent.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelRecent.Name = "flowLayoutPanelRecent";
            this.flowLayoutPanelRecent.Size = new System.Drawing.Size(132, 55);
            this.flowLayoutPanelRecent.TabIndex = 0;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.lblRecent1.Appearance = appearance1;
            this.lblRecent1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent1.Location = new System.Drawing.Point(1, 4);
            this.lblRecent1.Margin = new System.Windows.Forms.Padding(1, 4, 4, 4);
            this.lblRecent1.Name = "lblRecent1";
            this.lblRecent1.Size = new System.Drawing.Size(40, 21);
            this.lblRecent1.TabIndex = 6;
            this.lblRecent1.Text = "A";
            this.lblRecent1.UseAppStyling = false;
            this.lblRecent1.Click += new System.EventHandler(this.lblRecent_Click);
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.lblRecent2.Appearance = appearance2;
            this.lblRecent2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent2.Location = new System.Drawing.Point(45, 4);
            this.lblRecent2.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.lblRecent2.Name = "lblRecent2";
            this.lblRecent2.Size = new System.Drawing.Size(40, 21);
            this.lblRecent2.TabIndex = 6;
            this.lblRecent2.Text = "A";
            this.lblRecent2.UseAppStyling = false;
            this.lblRecent2.Click += new System.EventHandler(this.lblRecent_Click);
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.TextHAlignAsString = "Center";
            appearance3.TextVAlignAsString = "Middle";
            this.lblRecent3.Appearance = appearance3;
            this.lblRecent3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent3.Location = new System.Drawing.Point(89, 4);
            this.lblRecent3.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.lblRecent3.Name = "lblRecent3";
            this.lblRecent3.Size = new System.Drawing.Size(40, 21);
            this.lblRecent3.TabIndex = 6;
            this.lblRecent3.Text = "A";
            this.lblRecent3.UseAppStyling = false;
            this.lblRecent3.Click += new System.EventHandler(this.lblRecent_Click);
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.lblRecent4.Appearance = appearance4;
            this.lblRecent4.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent4.Location = new System.Drawing.Point(1, 29);
            this.lblRecent4.Margin = new System.Windows.Forms.Padding(1, 0, 4, 4);
            this.lblRecent4.Name = "lblRecent4";
            this.lblRecent4.Size = new System.Drawing.Size(40, 21);
            this.lblRecent4.TabIndex = 6;
            this.lblRecent4.Text = "A";
            this.lblRecent4.UseAppStyling = false;
            this.lblRecent4.Click += new System.EventHandler(this.lblRecent_Click);
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.lblRecent5.Appearance = appearance5;
            this.lblRecent5.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent5.Location = new System.Drawing.Point(45, 29);
            this.lblRecent5.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lblRecent5.Name = "lblRecent5";
            this.lblRecent5.Size = new System.Drawing.Size(40, 21);
            this.lblRecent5.TabIndex = 6;
            this.lblRecent5.Text = "A";
            this.lblRecent5.UseAppStyling = false;
            this.lblRecent5.Click += new System.EventHandler(this.lblRecent_Click);
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.TextHAlignAsString = "Center";
            appearance6.TextVAlignAsString = "Middle";
            this.lblRecent6.Appearance = appearance6;
            this.lblRecent6.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblRecent6.Location = new System.Drawing.Point(89, 29);
            this.lblRecent6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblRecent6.Name = "lblRecent6";
            this.lblRecent6.Size = new System.Drawing.Size(40, 21);
            this.lblRecent6.TabIndex = 6;
            this.lblRecent6.Text = "A";
            this.lblRecent6.UseAppStyling = false;
            this.lblRecent6.Click += new System.EventHandler(this.lblRecent_Click);
            // 
            // lblPreview
            // 
            this.lblPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.TextHAlignAsString = "Center";
            appearance7.TextVAlignAsString = "Middle";
            this.lblPreview.Appearance = appearance7;
            this.lblPreview.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblPreview.Location = new System.Drawing.Point(8, 170);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(40, 21);
            this.lblPreview.TabIndex = 5;
            this.lblPreview.Text = "A";
            this.lblPreview.UseAppStyling = false;
            // 
            // lvDefaultPalette
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.lvDefaultPalette.Appearance = appearance8;
            this.lvDefaultPalette.AutoKeyboardSearch = false;
            this.lvDefaultPalette.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            ultraListViewItem1.Key = "h";
            ultraListViewItem8.Key = "a";
            this.lvDefaultPalette.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem1,
            ultraListViewItem2,
            ultraListViewItem3,
            ultraListViewItem4,
            ultraListViewItem5,
            ultraListViewItem6,
            ultraListViewItem7,
            ultraListViewItem8,
            ultraListViewItem9,
            ultraListViewItem10,
            ultraListViewItem11,
            ultraListViewItem12,
            ultraListViewItem13,
            ultraListViewItem14,
            ultraListViewItem15,
            ultraListViewItem16,
            ultraListViewItem17,
            ultraListViewItem18,
            ultraListViewItem19,
            ultraListViewItem20,
            ultraListViewItem21,
            ultraListViewItem22,
            ultraListViewItem23,
            ultraListViewItem24});
            this.lvDefaultPalette.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            appearance9.TextHAlignAsString = "Left";
            this.lvDefaultPalette.ItemSettings.Appearance = appearance9;
            this.lvDefaultPalette.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.lvDefaultPalette.ItemSettings.TipStyle = Infragistics.Win.UltraWinListView.ItemTipStyle.None;
            this.lvDefaultPalette.Location = new System.Drawing.Point(6, 5);
            this.lvDefaultPalette.Name = "lvDefaultPalette";
            this.lvDefaultPalette.Size = new System.Drawing.Size(132, 84);
            this.lvDefaultPalette.TabIndex = 1;
            this.lvDefaultPalette.Text = "ultraListView1";
            this.lvDefaultPalette.UseAppStyling = false;
            this.lvDefaultPalette.ViewSettingsIcons.ImageSize= new System.Drawing.Size(1, 1);
            this.lvDefaultPalette.ViewSettingsIcons.ItemSize = new System.Drawing.Size(14, 13);
            this.lvDefaultPalette.ViewSettingsIcons.Spacing = new System.Drawing.Size(4, 4);
            this.lvDefaultPalette.ViewSettingsIcons.TextAreaAlignment = Infragistics.Win.UltraWinListView.TextAreaAlignment.Right;
            this.lvDefaultPalette.ViewSettingsList.ImageSize= new System.Drawing.Size(0, 0);
            this.lvDefaultPalette.ItemSelectionChanging += new Infragistics.Win.UltraWinListView.ItemSelectionChangingEventHandler(this.lv_ItemSelectionChanging);
            this.lvDefaultPalette.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.lv_ItemSelectionChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.flowLayoutPanel1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(144, 198);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.llRemove);
            this.flowLayoutPanel1.Controls.Add(this.llEdit);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(54, 169);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.flowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.flowLayoutPanel1.Size = new System.Drawing.Size(89, 23);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // llRemove
            // 
            this.llRemove.AutoSize = true;
            this.llRemove.Location = new System.Drawing.Point(35, 4);
            this.llRemove.Name = "llRemove";
            this.llRemove.Size = new System.Drawing.Size(47, 13);
            this.llRemove.TabIndex = 7;
            this.llRemove.TabStop = true;
            this.llRemove.Text = "Remove";
            this.llRemove.Click += new System.EventHandler(this.llRemove_Click);
            this.llRemove.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.llRemove_PreviewKeyDown);
            // 
            // llEdit
            // 
            this.llEdit.AutoSize = true;
            this.llEdit.Location = new System.Drawing.Point(4, 4);
            this.llEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.llEdit.Name = "llEdit";
            this.llEdit.Size = new System.Drawing.Size(25, 13);
            this.llEdit.TabIndex = 6;
            this.llEdit.TabStop = true;
            this.llEdit.Text = "Edit";
            this.llEdit.Click += new System.EventHandler(this.llEdit_Click);
            this.llEdit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.llEdit_PreviewKeyDown);
            // 
            // ultraTabControl1
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            this.ultraTabControl1.Appearance = appearance10;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gbRecent,
            this.lblPreview,
            this.lvDefaultPalette});
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(144, 198);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabControl1.TabIndex = 1;
            ultraTab1.Key = "Default";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "";
            ultraTab2.Key = "CustomStyle";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControl1.TabStop = false;
            this.ultraTabControl1.SelectedTabChanged+= new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            this.ultraTabControl1.SizeChanged += new System.EventHandler(this.ultraTabControl1_SizeChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.gbRecent);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblPreview);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lvDefaultPalette);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(144, 198);
            // 
            // StyleSelectorDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ultraTabControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StyleSelectorDropDown";
            this.Size = new System.Drawing.Size(144, 198);
            ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbRecent)).EndInit();
            this.gbRecent.ResumeLayout(false);
            this.flowLayoutPanelRecent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvDefaultPalette)).EndInit();
ultraTabPageControl2.ResumeLayout(false);
this.flowLayoutPanel1.ResumeLayout(false);
this.flowLayoutPanel1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
this.ultraTabControl1.ResumeLayout(false);
ultraTabSharedControlsPage1.ResumeLayout(false);
this.ResumeLayout(false);

		}
		#endregion


        #region Private Methods (Handlers)
				
		#region btnCustom_Click
		private void btnCustom_Click(System.Object sender, System.EventArgs e)
		{
			this.ShowCustomStyleDialog();
		}
        #endregion // btnCustom_Click

		#region llEdit_Click
		private void llEdit_Click(System.Object sender, System.EventArgs e)
		{
			this.ShowCustomStyleDialog();
		}
        #endregion // llEdit_Click

		#region llEdit_PreviewKeyDown
		private void llEdit_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Space)
				this.ShowCustomStyleDialog();
		}
        #endregion // llEdit_PreviewKeyDown

		#region llRemove_Click
		private void llRemove_Click(System.Object sender, System.EventArgs e)
		{
			this.RemoveCustomStyle();
		}
        #endregion // llRemove_Click

		#region llRemove_PreviewKeyDown
		private void llRemove_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Space)
				this.RemoveCustomStyle();
		}
        #endregion // llRemove_PreviewKeyDown

		#region lv_ItemSelectionChanged
		private void lv_ItemSelectionChanged(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e)
		{
			if (this.suspendListViewItemSelectedProcessing)
				return;

			// If an item was selected, use the value
			// stored in its tag property
			// 
			if (e.SelectedItems.Count > 0)
			{
				if (sender == this.lvDefaultPalette)
					this.SelectedStyle = e.SelectedItems[0].Tag;
				else
					this.SelectedStyle = e.SelectedItems[0].Appearance.Clone();
			}
			else
				this.SelectedStyle = null;

			if (this.owner != null)
				this.owner.CloseUp();
		}
        #endregion // lv_ItemSelectionChanged

		#region lv_ItemSelectionChanging
		private void lv_ItemSelectionChanging(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangingEventArgs e)
		{
			// Don't allow the palette to be selected as this 
			// stops the control from working as expected
			// 
			if (e.SelectedItems.Count > 0 && e.SelectedItems[0].IsActive == false)
				e.Cancel = true;
		}
        #endregion // lv_ItemSelectionChanging

		#region ultraTabControl1_SelectedTabChanged
		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			this.lblPreview.Enabled = e.Tab != null && e.Tab.Key != "Default";
		}
        #endregion // ultraTabControl1_SelectedTabChanged

        #region ultraTabControl1_SizeChanged
        private void ultraTabControl1_SizeChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control tabControl = sender as System.Windows.Forms.Control;
            DropDownManager.ResetDropDownPositionAndSize(this.owner, new System.Drawing.Rectangle(DropDownManager.GetOriginalRequestedScreenRect(this.owner).Location, tabControl.Size), System.Drawing.Rectangle.Empty, true);
        }
        #endregion // ultraTabControl1_SizeChanged

        #region lblRecent_Click
        private void lblRecent_Click(object sender, System.EventArgs e)
        {
            Infragistics.Win.Misc.UltraLabel recent = sender as Infragistics.Win.Misc.UltraLabel;
            if ( recent== null)
            {
                return;
            }
            if ( recent.Enabled == false)
            {
                return;
            }

            this.SelectedStyle = recent.Appearance;
        }
        #endregion //lblRecent_Click

        #endregion // Private Methods (Handlers)
    }
}
