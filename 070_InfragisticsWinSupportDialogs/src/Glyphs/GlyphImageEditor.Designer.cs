namespace Infragistics.Win.SupportDialogs.Glyphs
{
    partial class GlyphImageEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Select Image");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load From File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Copy From");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Load From File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Copy From");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Normal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseDownAndOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disabled");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Normal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MouseDownAndOver");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Disabled");
            this.pbImage = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.btnSelectImage = new Infragistics.Win.Misc.UltraButton();
            this.gbContainer = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphImageEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphImageEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphImageEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gbContainer)).BeginInit();
            this.gbContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImage
            // 
            this.pbImage.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Standard;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackHatchStyle = Infragistics.Win.BackHatchStyle.LargeCheckerBoard;
            appearance1.BorderColor = System.Drawing.Color.Black;
            this.pbImage.Appearance = appearance1;
            this.pbImage.BorderShadowColor = System.Drawing.Color.Empty;
            this.pbImage.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.pbImage.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.pbImage.Location = new System.Drawing.Point(49, 32);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(16, 16);
            this.pbImage.TabIndex = 0;
            // 
            // btnSelectImage
            // 
            this.btnSelectImage.AutoSize = true;
            this.btnSelectImage.Location = new System.Drawing.Point(27, 54);
            this.btnSelectImage.Name = "btnSelectImage";
            this.btnSelectImage.Size = new System.Drawing.Size(24, 24);
            this.btnSelectImage.TabIndex = 3;
            this.btnSelectImage.Text = "...";
            this.btnSelectImage.Click += new System.EventHandler(this.btnEditImage_Click);
            // 
            // gbContainer
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.gbContainer.Appearance = appearance2;
            this.gbContainer.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSquare;
            this.gbContainer.Controls.Add(this.btnSelectImage);
            this.gbContainer.Controls.Add(this.pbImage);
            this.gbContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbContainer.Location = new System.Drawing.Point(0, 0);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(111, 136);
            this.gbContainer.StyleSetName = "GlyphImageEditorGroupBox";
            this.gbContainer.TabIndex = 52;
            this.gbContainer.Text = "Normal";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 0;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            popupMenuTool1.SharedProps.Caption = "Select Image";
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            popupMenuTool2});
            buttonTool3.SharedProps.Caption = "Load From File...";
            buttonTool4.SharedProps.Caption = "Edit...";
            popupMenuTool3.SharedProps.Caption = "Copy From";
            popupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9});
            buttonTool10.SharedProps.Caption = "Normal";
            buttonTool11.SharedProps.Caption = "MouseOver";
            buttonTool12.SharedProps.Caption = "MouseDown";
            buttonTool13.SharedProps.Caption = "MouseDownAndOver";
            buttonTool14.SharedProps.Caption = "Disabled";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool3,
            buttonTool4,
            popupMenuTool3,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _GlyphInfoEditorForm_Toolbars_Dock_Area_Top
            // 
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.Name = "_GlyphInfoEditorForm_Toolbars_Dock_Area_Top";
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(111, 0);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom
            // 
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 136);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.Name = "_GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom";
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(111, 0);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphInfoEditorForm_Toolbars_Dock_Area_Left
            // 
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.Name = "_GlyphInfoEditorForm_Toolbars_Dock_Area_Left";
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 136);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphInfoEditorForm_Toolbars_Dock_Area_Right
            // 
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(111, 0);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.Name = "_GlyphInfoEditorForm_Toolbars_Dock_Area_Right";
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 136);
            this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphImageEditor_Toolbars_Dock_Area_Left
            // 
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.Transparent;
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.Name = "_GlyphImageEditor_Toolbars_Dock_Area_Left";
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 136);
            this._GlyphImageEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphImageEditor_Toolbars_Dock_Area_Right
            // 
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.Transparent;
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(111, 0);
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.Name = "_GlyphImageEditor_Toolbars_Dock_Area_Right";
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 136);
            this._GlyphImageEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphImageEditor_Toolbars_Dock_Area_Top
            // 
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.Transparent;
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.Name = "_GlyphImageEditor_Toolbars_Dock_Area_Top";
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(111, 0);
            this._GlyphImageEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GlyphImageEditor_Toolbars_Dock_Area_Bottom
            // 
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.Transparent;
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 136);
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.Name = "_GlyphImageEditor_Toolbars_Dock_Area_Bottom";
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(111, 0);
            this._GlyphImageEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.AddExtension = false;
            // 
            // GlyphImageEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gbContainer);
            this.Controls.Add(this._GlyphInfoEditorForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._GlyphInfoEditorForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._GlyphImageEditor_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._GlyphImageEditor_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._GlyphInfoEditorForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._GlyphImageEditor_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._GlyphImageEditor_Toolbars_Dock_Area_Bottom);
            this.Name = "GlyphImageEditor";
            this.Size = new System.Drawing.Size(111, 136);
            this.Resize += new System.EventHandler(this.GlyphImageEditor_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gbContainer)).EndInit();
            this.gbContainer.ResumeLayout(false);
            this.gbContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraPictureBox pbImage;
        private Infragistics.Win.Misc.UltraButton btnSelectImage;
        private Infragistics.Win.Misc.UltraGroupBox gbContainer;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphInfoEditorForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphInfoEditorForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphImageEditor_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphImageEditor_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphInfoEditorForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphInfoEditorForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphImageEditor_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GlyphImageEditor_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
