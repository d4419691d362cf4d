using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;
using Microsoft.Win32;

namespace Infragistics.Win.UltraImageEditor
{
	internal class frmImageEditor : System.Windows.Forms.Form
    {

		#region Contants

		private const int SELECTED_COLOR_INDICATOR_HEIGHT = 40;
		private const int SELECTED_COLOR_INDICATOR_PADDING = 16;

		internal const string REG_KEY = @"Software\Infragistics\Win\AppearanceImageEditor\ImageEditor";

		private const int BRUSH_SIZE_SMALL = 1;
		private const int BRUSH_SIZE_MEDIUM = 3;
		private const int BRUSH_SIZE_LARGE = 5;

		#endregion Contants

		#region Members

		private System.Windows.Forms.ToolStrip toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripButton ColorSelect;
		private System.Windows.Forms.ToolStripButton DrawAirbrush;
		private System.Windows.Forms.ToolStripButton DrawArc;
		private System.Windows.Forms.ToolStripButton DrawBrush;
		private System.Windows.Forms.ToolStripButton DrawEllipseOutline;
		private System.Windows.Forms.ToolStripButton DrawFilledEllipse;
		private System.Windows.Forms.ToolStripButton DrawFilledEllipseWithOutline;
		private System.Windows.Forms.ToolStripButton DrawFilledRectangle;
		private System.Windows.Forms.ToolStripButton DrawFilledRectangleWithOutline;
		private System.Windows.Forms.ToolStripButton DrawLine;
		private System.Windows.Forms.ToolStripButton DrawPoint;
		private System.Windows.Forms.ToolStripButton DrawRectangleOutline;
		private System.Windows.Forms.ToolStripButton DrawText;
		private System.Windows.Forms.ToolStripButton Fill;
		private System.Windows.Forms.ToolStripButton SelectRectangle;
		private System.Windows.Forms.ToolStripButton Erase;
		private System.Windows.Forms.ToolStripSeparator separator1;
		private System.Windows.Forms.ToolStripSeparator separator2;
		private System.Windows.Forms.ToolStripSeparator separator3;
		private System.Windows.Forms.ToolStripButton SmallBrush;
		private System.Windows.Forms.ToolStripButton MediumBrush;
		private System.Windows.Forms.ToolStripButton LargeBrush;
		private System.Windows.Forms.ContextMenuStrip mnuGradientStyles;
		private System.Windows.Forms.ToolStripDropDownButton GradientStyleTool;
		private System.Windows.Forms.ToolStripSeparator separator4;
		private System.Windows.Forms.ToolStripButton CopyTool;
		private System.Windows.Forms.ToolStripButton CutTool;
		private System.Windows.Forms.ToolStripButton PasteTool;
		private System.Windows.Forms.ToolStripButton UndoTool;
		private System.Windows.Forms.ToolStripButton RedoTool;
		private System.Windows.Forms.ToolStripSeparator separator5;
		private System.Windows.Forms.ToolStripButton RotateLeftTool;
		private System.Windows.Forms.ToolStripButton RotateRightTool;
		private System.Windows.Forms.ToolStripButton ZoomInTool;
		private System.Windows.Forms.ToolStripButton ZoomOutTool;
		private System.Windows.Forms.ToolStripButton ZoomFitTool;
		private System.Windows.Forms.ToolStripSeparator separator6;
		private System.Windows.Forms.StatusStrip statusBar1;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.ToolStripStatusLabel positionPanel;
		private System.Windows.Forms.ToolStripStatusLabel currentToolPanel;
		private System.Windows.Forms.ToolStripStatusLabel dimensionsPanel;
		private System.Windows.Forms.ToolStripButton ShowPixelGridTool;


		private System.Windows.Forms.ToolStripSeparator separator7;
		private System.Windows.Forms.ToolStripButton InvertColorsTool;

		private System.Windows.Forms.ToolStripButton SetImageDimensions;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlLeft;
		private Infragistics.Win.UltraImageEditor.ColorSelector colorSelector1;
		private Infragistics.Win.UltraImageEditor.SelectedColorIndicator selectedColorIndicator1;
		private System.Windows.Forms.Splitter splitter2;
		private UltraImageEditor ultraImageEditor1;
		private System.Windows.Forms.ToolStripButton ImageCapture;
		private System.Windows.Forms.ToolStripSeparator separator8;
		private bool isSynchronizingUI = false;
		private ToolStripButton EraseColor;
		private bool canceled = false;

		#endregion Members

		#region Constructor

		public frmImageEditor()
		{
			InitializeComponent();

			// Move the text out of the toolbar buttons and into the Tag property of the associated
			// toolbar buttons. This is to enable a subset of the toolbar buttons to have their text
			// appear as toolbar buttons according to the mockup.
			foreach (System.Windows.Forms.ToolStripItem item in this.toolBar1.Items)
			{
				item.Tag = item.Text;
				item.Text = null;
				item.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			}
			
			// Set the correct image size
			this.toolBar1.ImageScalingSize = this.toolBar1.ImageList.ImageSize;
		}

		#endregion Constructor

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			// Make sure we dispose managed resources
			if(disposing)
			{
				// Unsubscribe event
				this.colorSelector1.ColorSelected -= new ColorSelectedEventHandler(this.colorSelector1_ColorSelected);

				// Unhook the text form
				if ( this.textToolbarForm != null )
				{
					this.textToolbarForm.Dispose();
					this.textToolbarForm = null;
				}
				
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImageEditor));
			this.toolBar1 = new System.Windows.Forms.ToolStrip();
			this.SelectRectangle = new System.Windows.Forms.ToolStripButton();
			this.Erase = new System.Windows.Forms.ToolStripButton();
			this.EraseColor = new System.Windows.Forms.ToolStripButton();
			this.ColorSelect = new System.Windows.Forms.ToolStripButton();
			this.DrawPoint = new System.Windows.Forms.ToolStripButton();
			this.DrawAirbrush = new System.Windows.Forms.ToolStripButton();
			this.Fill = new System.Windows.Forms.ToolStripButton();
			this.DrawLine = new System.Windows.Forms.ToolStripButton();
			this.DrawArc = new System.Windows.Forms.ToolStripButton();
			this.DrawBrush = new System.Windows.Forms.ToolStripButton();
			this.separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.DrawEllipseOutline = new System.Windows.Forms.ToolStripButton();
			this.DrawFilledEllipse = new System.Windows.Forms.ToolStripButton();
			this.DrawFilledEllipseWithOutline = new System.Windows.Forms.ToolStripButton();
			this.DrawRectangleOutline = new System.Windows.Forms.ToolStripButton();
			this.DrawFilledRectangle = new System.Windows.Forms.ToolStripButton();
			this.DrawFilledRectangleWithOutline = new System.Windows.Forms.ToolStripButton();
			this.separator2 = new System.Windows.Forms.ToolStripSeparator();
			this.DrawText = new System.Windows.Forms.ToolStripButton();
			this.separator3 = new System.Windows.Forms.ToolStripSeparator();
			this.SmallBrush = new System.Windows.Forms.ToolStripButton();
			this.MediumBrush = new System.Windows.Forms.ToolStripButton();
			this.LargeBrush = new System.Windows.Forms.ToolStripButton();
			this.separator4 = new System.Windows.Forms.ToolStripSeparator();
			this.GradientStyleTool = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuGradientStyles = new System.Windows.Forms.ContextMenuStrip();
			this.InvertColorsTool = new System.Windows.Forms.ToolStripButton();
			this.separator5 = new System.Windows.Forms.ToolStripSeparator();
			this.CopyTool = new System.Windows.Forms.ToolStripButton();
			this.CutTool = new System.Windows.Forms.ToolStripButton();
			this.PasteTool = new System.Windows.Forms.ToolStripButton();
			this.UndoTool = new System.Windows.Forms.ToolStripButton();
			this.RedoTool = new System.Windows.Forms.ToolStripButton();
			this.separator6 = new System.Windows.Forms.ToolStripSeparator();
			this.RotateLeftTool = new System.Windows.Forms.ToolStripButton();
			this.RotateRightTool = new System.Windows.Forms.ToolStripButton();
			this.ZoomInTool = new System.Windows.Forms.ToolStripButton();
			this.ZoomOutTool = new System.Windows.Forms.ToolStripButton();
			this.ZoomFitTool = new System.Windows.Forms.ToolStripButton();
			this.separator7 = new System.Windows.Forms.ToolStripSeparator();
			this.ShowPixelGridTool = new System.Windows.Forms.ToolStripButton();
			this.SetImageDimensions = new System.Windows.Forms.ToolStripButton();
			this.separator8 = new System.Windows.Forms.ToolStripSeparator();
			this.ImageCapture = new System.Windows.Forms.ToolStripButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusBar1 = new System.Windows.Forms.StatusStrip();
			this.currentToolPanel = new System.Windows.Forms.ToolStripStatusLabel();
			this.positionPanel = new System.Windows.Forms.ToolStripStatusLabel();
			this.dimensionsPanel = new System.Windows.Forms.ToolStripStatusLabel();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.ultraImageEditor1 = new Infragistics.Win.UltraImageEditor.UltraImageEditor();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.selectedColorIndicator1 = new Infragistics.Win.UltraImageEditor.SelectedColorIndicator();
			this.colorSelector1 = new Infragistics.Win.UltraImageEditor.ColorSelector();
			this.pnlMain.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectRectangle,
            this.Erase,
            this.EraseColor,
            this.ColorSelect,
            this.DrawPoint,
            this.DrawAirbrush,
            this.Fill,
            this.DrawLine,
            this.DrawArc,
            this.DrawBrush,
            this.separator1,
            this.DrawEllipseOutline,
            this.DrawFilledEllipse,
            this.DrawFilledEllipseWithOutline,
            this.DrawRectangleOutline,
            this.DrawFilledRectangle,
            this.DrawFilledRectangleWithOutline,
            this.separator2,
            this.DrawText,
            this.separator3,
            this.SmallBrush,
            this.MediumBrush,
            this.LargeBrush,
            this.separator4,
            this.GradientStyleTool,
            this.InvertColorsTool,
            this.separator5,
            this.CopyTool,
            this.CutTool,
            this.PasteTool,
            this.UndoTool,
            this.RedoTool,
            this.separator6,
            this.RotateLeftTool,
            this.RotateRightTool,
            this.ZoomInTool,
            this.ZoomOutTool,
            this.ZoomFitTool,
            this.separator7,
            this.ShowPixelGridTool,
            this.SetImageDimensions,
            this.separator8,
            this.ImageCapture});
			this.toolBar1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowItemToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(568, 75);
			this.toolBar1.TabIndex = 4;
			this.toolBar1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar1_ButtonClick);
			// 
			// SelectRectangle
			// 
			this.SelectRectangle.ImageIndex = 20;
			this.SelectRectangle.Text = "SelectRectangle";
			this.SelectRectangle.ToolTipText = "Select";
			// 
			// Erase
			// 
			this.Erase.ImageIndex = 17;
			this.Erase.Text = "Erase";
			// 
			// EraseColor
			// 
			this.EraseColor.ImageIndex = 36;
			this.EraseColor.Text = "EraseColor";
			// 
			// ColorSelect
			// 
			this.ColorSelect.ImageIndex = 1;
			this.ColorSelect.Text = "ColorSelect";
			this.ColorSelect.ToolTipText = "Pick color";
			// 
			// DrawPoint
			// 
			this.DrawPoint.ImageIndex = 11;
			this.DrawPoint.Text = "DrawPoint";
			this.DrawPoint.ToolTipText = "Pencil";
			// 
			// DrawAirbrush
			// 
			this.DrawAirbrush.ImageIndex = 2;
			this.DrawAirbrush.Text = "DrawAirbrush";
			this.DrawAirbrush.ToolTipText = "Airbrush";
			// 
			// Fill
			// 
			this.Fill.ImageIndex = 19;
			this.Fill.Text = "Fill";
			this.Fill.ToolTipText = "Fill With Color";
			// 
			// DrawLine
			// 
			this.DrawLine.ImageIndex = 10;
			this.DrawLine.Text = "DrawLine";
			this.DrawLine.ToolTipText = "Draw a line";
			// 
			// DrawArc
			// 
			this.DrawArc.ImageIndex = 3;
			this.DrawArc.Text = "DrawArc";
			this.DrawArc.ToolTipText = "Draw an arc";
			// 
			// DrawBrush
			// 
			this.DrawBrush.ImageIndex = 4;
			this.DrawBrush.Text = "DrawBrush";
			this.DrawBrush.ToolTipText = "Draw with a brush";
			// 
			// DrawEllipseOutline
			// 
			this.DrawEllipseOutline.ImageIndex = 5;
			this.DrawEllipseOutline.Text = "DrawEllipseOutline";
			this.DrawEllipseOutline.ToolTipText = "Draw an elliptical outline";
			// 
			// DrawFilledEllipse
			// 
			this.DrawFilledEllipse.ImageIndex = 6;
			this.DrawFilledEllipse.Text = "DrawFilledEllipse";
			this.DrawFilledEllipse.ToolTipText = "Draw a filled ellipse";
			// 
			// DrawFilledEllipseWithOutline
			// 
			this.DrawFilledEllipseWithOutline.ImageIndex = 7;
			this.DrawFilledEllipseWithOutline.Text = "DrawFilledEllipseWithOutline";
			this.DrawFilledEllipseWithOutline.ToolTipText = "Draw a filled ellipse with an outline";
			// 
			// DrawRectangleOutline
			// 
			this.DrawRectangleOutline.ImageIndex = 12;
			this.DrawRectangleOutline.Text = "DrawRectangleOutline";
			this.DrawRectangleOutline.ToolTipText = "Draw a rectangular outline";
			// 
			// DrawFilledRectangle
			// 
			this.DrawFilledRectangle.ImageIndex = 8;
			this.DrawFilledRectangle.Text = "DrawFilledRectangle";
			this.DrawFilledRectangle.ToolTipText = "Draw a filled rectangle";
			// 
			// DrawFilledRectangleWithOutline
			// 
			this.DrawFilledRectangleWithOutline.ImageIndex = 9;
			this.DrawFilledRectangleWithOutline.Text = "DrawFilledRectangleWithOutline";
			this.DrawFilledRectangleWithOutline.ToolTipText = "Draw a filled rectangle with an outline";
			// 
			// DrawText
			// 
			this.DrawText.ImageIndex = 13;
			this.DrawText.Text = "DrawText";
			this.DrawText.ToolTipText = "Text";
			// 
			// SmallBrush
			// 
			this.SmallBrush.ImageIndex = 14;
			this.SmallBrush.Text = "SmallBrush";
			this.SmallBrush.ToolTipText = "Small Brush Size";
			// 
			// MediumBrush
			// 
			this.MediumBrush.ImageIndex = 15;
			this.MediumBrush.Text = "MediumBrush";
			this.MediumBrush.ToolTipText = "Medium Brush Size";
			// 
			// LargeBrush
			// 
			this.LargeBrush.ImageIndex = 16;
			this.LargeBrush.Text = "LargeBrush";
			this.LargeBrush.ToolTipText = "Large Brush Size";
			// 
			// separator4
			// 
			this.separator4.Text = "separator4";
			// 
			// GradientStyleTool
			// 
			this.GradientStyleTool.DropDown = this.mnuGradientStyles;
			this.GradientStyleTool.ImageIndex = 21;
			this.GradientStyleTool.Text = "GradientStyleTool";
			this.GradientStyleTool.ToolTipText = "Select the GradientStyle for filled rectangles and ellipses";
			// 
			// InvertColorsTool
			// 
			this.InvertColorsTool.ImageIndex = 33;
			this.InvertColorsTool.Text = "InvertColorsTool";
			this.InvertColorsTool.ToolTipText = "Invert Colors";
			// 
			// separator5
			// 
			this.separator5.Text = "separator5";
			// 
			// CopyTool
			// 
			this.CopyTool.ImageIndex = 22;
			this.CopyTool.Text = "CopyTool";
			this.CopyTool.ToolTipText = "Copy";
			// 
			// CutTool
			// 
			this.CutTool.ImageIndex = 23;
			this.CutTool.Text = "CutTool";
			this.CutTool.ToolTipText = "Cut";
			// 
			// PasteTool
			// 
			this.PasteTool.ImageIndex = 24;
			this.PasteTool.Text = "PasteTool";
			this.PasteTool.ToolTipText = "Paste";
			// 
			// UndoTool
			// 
			this.UndoTool.ImageIndex = 25;
			this.UndoTool.Text = "UndoTool";
			this.UndoTool.ToolTipText = "Undo";
			// 
			// RedoTool
			// 
			this.RedoTool.ImageIndex = 26;
			this.RedoTool.Text = "RedoTool";
			this.RedoTool.ToolTipText = "Redo";
			// 
			// separator6
			// 
			this.separator6.Text = "separator6";
			// 
			// RotateLeftTool
			// 
			this.RotateLeftTool.ImageIndex = 27;
			this.RotateLeftTool.Text = "RotateLeftTool";
			this.RotateLeftTool.ToolTipText = "Rotate Left";
			// 
			// RotateRightTool
			// 
			this.RotateRightTool.ImageIndex = 28;
			this.RotateRightTool.Text = "RotateRightTool";
			this.RotateRightTool.ToolTipText = "Rotate Right";
			// 
			// ZoomInTool
			// 
			this.ZoomInTool.ImageIndex = 29;
			this.ZoomInTool.Text = "ZoomInTool";
			this.ZoomInTool.ToolTipText = "Zoom In";
			// 
			// ZoomOutTool
			// 
			this.ZoomOutTool.ImageIndex = 30;
			this.ZoomOutTool.Text = "ZoomOutTool";
			this.ZoomOutTool.ToolTipText = "Zoom Out";
			// 
			// ZoomFitTool
			// 
			this.ZoomFitTool.ImageIndex = 31;
			this.ZoomFitTool.Text = "ZoomFitTool";
			this.ZoomFitTool.ToolTipText = "Zoom Fit";
			// 
			// separator7
			// 
			this.separator7.Text = "separator7";
			// 
			// ShowPixelGridTool
			// 
			this.ShowPixelGridTool.ImageIndex = 32;
			this.ShowPixelGridTool.Text = "ShowPixelGridTool";
			this.ShowPixelGridTool.ToolTipText = "Shows/hides the gridlines";
			// 
			// SetImageDimensions
			// 
			this.SetImageDimensions.ImageIndex = 34;
			this.SetImageDimensions.Text = "SetImageDimensions";
			this.SetImageDimensions.ToolTipText = "Set the image dimensions";
			// 
			// separator8
			// 
			this.separator8.Text = "separator8";
			// 
			// ImageCapture
			// 
			this.ImageCapture.ImageIndex = 35;
			this.ImageCapture.Text = "ImageCapture";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// statusBar1
			// 
			this.statusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentToolPanel,
            this.positionPanel,
            this.dimensionsPanel});
			this.statusBar1.Location = new System.Drawing.Point(0, 320);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(568, 22);
			this.statusBar1.TabIndex = 5;
			this.statusBar1.Text = "statusBar1";
			// 
			// currentToolPanel
			// 
			this.currentToolPanel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.currentToolPanel.Name = "currentToolPanel";
			this.currentToolPanel.Size = new System.Drawing.Size(633, 17);
			this.currentToolPanel.Spring = true;
			this.currentToolPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.currentToolPanel.ToolTipText = "The currently selected tool";
			// 
			// positionPanel
			// 
			this.positionPanel.Name = "positionPanel";
			this.positionPanel.Size = new System.Drawing.Size(0, 17);
			this.positionPanel.ToolTipText = "The current pixel position";
			// 
			// dimensionsPanel
			// 
			this.dimensionsPanel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.dimensionsPanel.Name = "dimensionsPanel";
			this.dimensionsPanel.Size = new System.Drawing.Size(0, 17);
			this.dimensionsPanel.ToolTipText = "Image dimensions";
			// 
			// pnlMain
			// 
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlMain.Controls.Add(this.ultraImageEditor1);
			this.pnlMain.Controls.Add(this.splitter2);
			this.pnlMain.Controls.Add(this.pnlLeft);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 75);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(568, 245);
			this.pnlMain.TabIndex = 6;
			// 
			// ultraImageEditor1
			// 
			this.ultraImageEditor1.DarkGridLineSpacing = 0;
			this.ultraImageEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraImageEditor1.Location = new System.Drawing.Point(156, 0);
			this.ultraImageEditor1.MagnificationLevel = 13.27778F;
			this.ultraImageEditor1.Name = "ultraImageEditor1";
			this.ultraImageEditor1.Size = new System.Drawing.Size(408, 241);
			this.ultraImageEditor1.TabIndex = 8;
			this.ultraImageEditor1.TransparentHatchColor = System.Drawing.Color.PaleGreen;
			this.ultraImageEditor1.ColorSelectColorChanged += new ColorSelectedEventHandler(this.ultraImageEditor1_ColorSelectColorChanged);
			this.ultraImageEditor1.AfterImageEdited += new AfterImageEditedEventHandler(this.ultraImageEditor1_AfterImageEdited);
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitter2.Location = new System.Drawing.Point(152, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(4, 241);
			this.splitter2.TabIndex = 7;
			this.splitter2.TabStop = false;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.selectedColorIndicator1);
			this.pnlLeft.Controls.Add(this.colorSelector1);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(152, 241);
			this.pnlLeft.TabIndex = 6;
			this.pnlLeft.Resize += new System.EventHandler(this.pnlLeft_Resize);
			// 
			// selectedColorIndicator1
			// 
			this.selectedColorIndicator1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.selectedColorIndicator1.Location = new System.Drawing.Point(48, 184);
			this.selectedColorIndicator1.MaximumBoxSize = 16;
			this.selectedColorIndicator1.Name = "selectedColorIndicator1";
			this.selectedColorIndicator1.Size = new System.Drawing.Size(96, 96);
			this.selectedColorIndicator1.TabIndex = 5;
			this.selectedColorIndicator1.ColorsSwitched += new System.EventHandler(this.selectedColorIndicator1_ColorsSwitched);
			// 
			// colorSelector1
			// 
			this.colorSelector1.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorSelector1.Name = "colorSelector1";
			this.colorSelector1.Size = new System.Drawing.Size(152, 177);
			this.colorSelector1.TabIndex = 3;
			// 
			// frmImageEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 342);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "frmImageEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Infragistics Image Editor";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImageEditor_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmImageEditor_Closing);
			this.Load += new System.EventHandler(this.frmImageEditor_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion Designer Generated Code

		#region Main

		[STAThread]
		static void Main() 
		{
			System.Windows.Forms.Application.Run(new frmImageEditor());
		}
		#endregion Main
			
		#region Event Handlers

		private void colorSelector1_ColorSelected(object sender, ColorSelectedEventArgs e)
		{
			Color selectedColor = e.Color;

			// Use the Type property to determine if this is the ForeColor or the
			// BackColor that the user has selected
			switch (e.Type)
			{
				// Set the ForeColor
				case ImageEditColorType.ForeColor:
				{
					// We are updating the ForeColor so set the DrawingForeColor on the ultraImageEditor.
					// This is so that shapes that are drawn on the ultraImageEditor will have the
					// correct border color.
					this.ultraImageEditor1.DrawingForeColor = selectedColor;

					// Set the color on the indicator. This will cause it to redraw itself with the
					// proper colors.
					this.selectedColorIndicator1.SelectedForeColor = selectedColor;

					break;
				}
				// Set the BackColor and the associated properties on the editor
				case ImageEditColorType.BackColor:
				{
					// We are updating the BackColor. Set the DrawingBackColor on the ultraImageEditor.
					// This is so that filled shapes that are drawn on the ultraImageEditor will have the
					// correct fill color.
					this.ultraImageEditor1.DrawingBackColor = selectedColor;

					// Set the color on the indicator. This will cause it to redraw itself with the
					// proper colors.
					this.selectedColorIndicator1.SelectedBackColor = selectedColor;

					break;
				}
			}
		}

	
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			string buttonValue = (string)e.ClickedItem.Tag;

			switch(buttonValue)
			{

				case "ChooseHotSpot":
					this.ultraImageEditor1.EditMode = ImageEditMode.ChooseHotSpot;
					break;
				case "ColorSelect":
					this.ultraImageEditor1.EditMode = ImageEditMode.ColorSelect;
					break;
				case "DrawAirbrush":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawAirbrush;
					break;
				case "DrawArc":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawArc;
					break;
				case "DrawBrush":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawBrush;
					break;
				case "DrawEllipseOutline":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawEllipseOutline;
					break;
				case "DrawFilledEllipse":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledEllipse;
					break;
				case "DrawFilledEllipseWithOutline":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledEllipseWithOutline;
					break;
				case "DrawFilledRectangle":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledRectangle;
					break;
				case "DrawFilledRectangleWithOutline":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledRectangleWithOutline;
					break;
				case "DrawLine":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawLine;
					break;
				case "DrawPoint":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawPoint;
					break;
				case "DrawRectangleOutline":
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawRectangleOutline;
					break;
				case "DrawText":
				{
					// Show the TextToolbar
					frmTextToolbar form = this.TextToolbar;
					if ( ! form.Visible)
					{
						System.Drawing.Point location = new System.Drawing.Point(this.Right - form.Width, this.Top - form.Height);

						form.Location = location;
						this.TextToolbar.Show();

						// This will ensure that the focus is back in the main form so we can draw on the image editor.
						Utilities.ActivateForm(this);

						// Activate the image editor as well so the keys can be handled.
						this.ultraImageEditor1.Select();
					}
					
					this.ultraImageEditor1.EditMode = ImageEditMode.DrawText;
					break;
				}
				case "Erase":
					this.ultraImageEditor1.EditMode = ImageEditMode.Erase;
					break;
				case "EraseColor":
					this.ultraImageEditor1.EditMode = ImageEditMode.EraseColor;
					break;
				case "Fill":
					this.ultraImageEditor1.EditMode = ImageEditMode.Fill;
					break;
				case "SelectRectangle":
					this.ultraImageEditor1.EditMode = ImageEditMode.SelectRectangle;
					break;
				case "MediumBrush":
				case "SmallBrush":
				case "LargeBrush":
				{
					int brushSize = BRUSH_SIZE_SMALL;

					if (buttonValue.Equals("SmallBrush"))
					{
						brushSize = BRUSH_SIZE_SMALL;
						this.MediumBrush.Checked = this.LargeBrush.Checked = false;
					}
					else if (buttonValue.Equals("MediumBrush"))
					{
						brushSize = BRUSH_SIZE_MEDIUM;
						this.SmallBrush.Checked = this.LargeBrush.Checked = false;
					}
					if (buttonValue.Equals("LargeBrush"))
					{
						brushSize = BRUSH_SIZE_LARGE;
						this.SmallBrush.Checked = this.MediumBrush.Checked = false;
					}

					((ToolStripButton)e.ClickedItem).Checked = true;
					this.ultraImageEditor1.BrushSize = brushSize;
					this.ultraImageEditor1.EraseSize = brushSize;
					break;
				}
				case "CopyTool":
					this.ultraImageEditor1.CopyToClipboard();
					break;
				case "CutTool":
					this.ultraImageEditor1.CutToClipboard();
					break;
				case "PasteTool":
					this.ultraImageEditor1.PasteFromClipboard();
					break;
				case "UndoTool":
					this.ultraImageEditor1.Undo();

					if ( this.textToolbarForm != null )
						this.textToolbarForm.InitializeFromFont(this.ultraImageEditor1.DrawingFont);
					break;
				case "RedoTool":
					this.ultraImageEditor1.Redo();

					if ( this.textToolbarForm != null )
						this.textToolbarForm.InitializeFromFont(this.ultraImageEditor1.DrawingFont);
					break;
				case "RotateLeftTool":
                    this.ultraImageEditor1.RotateLeft();
					break;
				case "RotateRightTool":
                    this.ultraImageEditor1.RotateRight();
					break;
				case "ZoomOutTool":
				case "ZoomFitTool":
				case "ZoomInTool":
				{
					if (buttonValue.Equals("ZoomFitTool"))
					{
						this.ultraImageEditor1.AutoFitMagnifiedView = true;
						break;
					}
					else
						this.ultraImageEditor1.AutoFitMagnifiedView = false;

					bool zoomIn = buttonValue.Equals("ZoomInTool");
					int currentLevel = (int)Math.Floor(this.ultraImageEditor1.MagnificationLevel);

					if (zoomIn)
					{
						this.ultraImageEditor1.MagnificationLevel += 1;
						break;
					}

					if (currentLevel <= 1)
						break;

					this.ultraImageEditor1.MagnificationLevel -= 1;
					break;
				}
				case "ShowPixelGridTool":
					this.ultraImageEditor1.DrawPixelGrid = this.ShowPixelGridTool.Checked = !this.ShowPixelGridTool.Checked;
					break;
				case "InvertColorsTool":
					this.ultraImageEditor1.InvertColors();
					break;
				case "SetImageDimensions":
				{
					frmImageDimensions dialog = new frmImageDimensions();
					dialog.ShowMe(this.ultraImageEditor1.ImageSize);
					Size dimensions = dialog.Dimensions;
					
					// If the dimension are not empty, change the size
					if (dimensions != Size.Empty)
					{
						this.ultraImageEditor1.SetImageDimensions(dimensions.Width, dimensions.Height);
						this.dimensionsPanel.Text = SR.GetString("frmImageEditor_dimensionsPanel_Text",dimensions.Width, dimensions.Height);
					}
					break;
				}
				case "ImageCapture":
				{
					ImageCaptureDialog dialog = new ImageCaptureDialog(this.ultraImageEditor1.ImageSize);
					DialogResult result = dialog.ShowDialog(this);

					// Tell the editor that the image has changed so the captured image is displayed.
					if ( result == DialogResult.OK )
						this.ultraImageEditor1.SetImage( dialog.Image );
					break;
				}
			}
			
			// Set the current tool in the status bar
			this.currentToolPanel.Text = GetToolDescription(buttonValue);	
		}

		private void frmImageEditor_Load(object sender, System.EventArgs e)
		{
			// Hook-up events
			this.colorSelector1.ColorSelected += new ColorSelectedEventHandler(this.colorSelector1_ColorSelected);
			this.ultraImageEditor1.MouseVirtualPositionChanged += new MouseVirtualPositionChangedEventHandler(this.ultraImageEditor1_MouseVirtualPositionChanged);

			// Setup the menu for gradient styles.
			this.PopulateGradientStylesMenu(this.mnuGradientStyles, true);

			// Setup the default settings for the editor
			this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.DrawPoint));

			// Color select has the effect of setting the ForeColor and the BackColor
			this.colorSelector1_ColorSelected(this, new ColorSelectedEventArgs(Color.Black, ImageEditColorType.ForeColor));
			this.colorSelector1_ColorSelected(this, new ColorSelectedEventArgs(Color.White, ImageEditColorType.BackColor));

			// Turn the Drawing pixel grid on by default
			this.ShowPixelGridTool.Checked = this.ultraImageEditor1.DrawPixelGrid = true;

			// Use the large brush size by default.
			this.LargeBrush.Checked = true;
			this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.LargeBrush));

			// Expose the image size in the status bar
			Size size = this.ultraImageEditor1.ImageSize;
			this.dimensionsPanel.Text =  SR.GetString("frmImageEditor_dimensionsPanel_Text", size.Width, size.Height);

			// Assign the localized texts and tool tips
			AssignLocalizedStrings();

			// Load the persisted settings
			LoadSettingsFromRegistry();
		}

		private void OnGradientStyleMenuItemClicked(object sender, EventArgs e)
		{
			// Cast the sender to a menu item.
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			
			if (null == menuItem)
				return;

			// Getting the parent
			ContextMenuStrip parentMenu = menuItem.GetCurrentParent() as ContextMenuStrip;

			// Verify that the sender was actually a ContextMenu.
			if (null == parentMenu)
				return;

			// Turn checked off for all of the menu items.
			for (int index = 0; index < parentMenu.Items.Count; index++)
			{
				ToolStripMenuItem item = parentMenu.Items[index] as ToolStripMenuItem;

				if (null != item)
					item.Checked = false;
			}

			// Assign the tool.
			Type t = typeof(GradientStyle);
			this.ultraImageEditor1.DrawingGradientStyle = (GradientStyle)Enum.ToObject(t, menuItem.MergeIndex); 

			// Turn checked on for only this menu item.
			menuItem.Checked = true;
		}

		private void ultraImageEditor1_MouseVirtualPositionChanged(object sender, MouseVirtualPositionChangedEventArgs e)
		{
			// Expose the current mouse position in the status bar
			this.positionPanel.Text = SR.GetString("frmImageEditor_positionPanel_Text", e.X, e.Y);
		}

		private void frmImageEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Mark the key as handled when it was processed as a shortcut.
			e.Handled = this.ProcessShortcutKey(e.KeyData);
		}

		private void frmImageEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// If the imageEditor was modified prompt the user to save the changes or not
			if (this.ultraImageEditor1.Modified)
			{
				string message = SR.GetString("frmImageEditor_ConfirmChanges");
				string caption = SR.GetString("frmImageEditor_Text");
				DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(this,
					message,
					caption, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
							
				// Reset flag
				this.canceled = false;

				switch (result)
				{
					case System.Windows.Forms.DialogResult.Yes:
						break;
					case System.Windows.Forms.DialogResult.Cancel:
						e.Cancel = true;
						break;
					case System.Windows.Forms.DialogResult.No:
						this.canceled = true;
						break;
				}
			}
			else
				this.canceled = true;

			// Save values to the registry
			this.SaveSettingsToRegistry();

			// Dismiss the text toolbar
			if ( this.TextToolbar.Visible )
				this.TextToolbar.Close();
		}

		private void pnlLeft_Resize(object sender, System.EventArgs e)
		{
			const int COLOR_SELECTOR_HEIGHT_OFFSET = 72;

			int colorSelectorHeight = this.pnlLeft.Height - COLOR_SELECTOR_HEIGHT_OFFSET;

			this.colorSelector1.Height = colorSelectorHeight;

			Rectangle location = new Rectangle(
				this.pnlLeft.Bounds.Width / 2 - SELECTED_COLOR_INDICATOR_HEIGHT / 2, 
				this.colorSelector1.Bottom + SELECTED_COLOR_INDICATOR_PADDING, 
				SELECTED_COLOR_INDICATOR_HEIGHT, 
				SELECTED_COLOR_INDICATOR_HEIGHT);

			this.selectedColorIndicator1.Bounds = location;
		}


		#region ToolStripStatus

		private void ultraImageEditor1_AfterImageEdited(object sender, Infragistics.Win.UltraImageEditor.AfterImageEditedEventArgs e)
		{
			SynchronizeUI();
		}


		#endregion ToolStripStatus

		#region Swapping Colors

		private void selectedColorIndicator1_ColorsSwitched(object sender, System.EventArgs e)
		{
			ultraImageEditor1.DrawingForeColor = selectedColorIndicator1.SelectedForeColor;
			ultraImageEditor1.DrawingBackColor = selectedColorIndicator1.SelectedBackColor;
		}

		private void ultraImageEditor1_ColorSelectColorChanged(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
		{
			SynchronizeUI();
		}

		#endregion Swapping Colors


		#endregion Event Handlers

		#region Private / Internal methods

		#region ProcessShortcutKey

		private bool ProcessShortcutKey(Keys keyData)
		{
			// Copy, Cut, Paste, Undo and Redo shortcut keys.
			if (keyData == ( Keys.C | Keys.Control ) || keyData == ( Keys.Insert | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.CopyTool));
				return true;
			}
			else if (keyData == ( Keys.X | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.CutTool));
				return true;
			}
			else if (keyData == ( Keys.V | Keys.Control ) || keyData == ( Keys.Insert | Keys.Shift ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.PasteTool));
				return true;
			}
			else if (keyData == ( Keys.Z | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.UndoTool));
				return true;
			}
			else if (keyData == ( Keys.Y | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.RedoTool));
				return true;
			}

			// Control+A selects all.
			if (keyData == ( Keys.A | Keys.Control ) )
			{
				this.ultraImageEditor1.OffsetImage(0, 0, false);
				return true;
			}

			// Keyboard accelerators for zoom in and zoom out.
			else if (keyData == ( Keys.Oemplus  | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.ZoomInTool));
				return true;
			}
			else if (keyData == ( Keys.OemMinus | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.ZoomOutTool));
				return true;
			}
			else if (keyData == ( Keys.I | Keys.Control ) )
			{
				this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.InvertColorsTool));
				return true;
			}

			return false;
		}

		#endregion ProcessShortcutKey

		#region PopulateGradientStylesMenu

		/// <summary>
		/// Local method to display the GradientStyles in the GradientStyleMenu.
		/// </summary>
		private void PopulateGradientStylesMenu(ContextMenuStrip contextMenu, bool checkDefaultItem)
		{
			if (null == contextMenu)
				return;

            Type enumType = typeof(GradientStyle);
			string[] names = Enum.GetNames(enumType);

            for (int i = 0; i < names.GetLength(0); i++)
            {
				// Skip the gradient style "Default" as we want to show "None" instead.
				if (names[i].Equals("Default"))
					continue;
				
				string key = GradientResourcePrefix + names[i];
				string text = SR.GetString(key);

				if (null != text && text.Length > 0)
				{
					ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
					contextMenu.Items.Add(menuItem);
					menuItem.MergeIndex = (int)Enum.Parse(enumType, names[i]);
					menuItem.Click += new System.EventHandler(this.OnGradientStyleMenuItemClicked);

					if (checkDefaultItem && names[i].Equals("None"))
						menuItem.Checked = true;
				}
            }
		}

		#endregion PopulateGradientStylesMenu

		#region SetImage

		/// <summary>
		/// Sets the image on the editor
		/// </summary>
		/// <param name="image">The image to be edited</param>
		internal void SetImage(Image image)
		{
			this.SetImage(image, false);
		}

		/// <summary>
		/// Sets the image on the editor
		/// </summary>
		/// <param name="image">The image to be edited.</param>
		/// <param name="resetModified">Indicates whether to reset the Modified flag on the editor.</param>
		internal void SetImage(Image image, bool resetModified)
		{
			this.ultraImageEditor1.SetImage(image);

			// Reset the Modified to prevent the message to propmt the user about changes in file handling
			if (resetModified)
			{
				this.ultraImageEditor1.ResetModified();
				// When a new image is set, the undo list should be cleared out because it's not in the
				// same context. The modified flag is then reset so the clearing the undo list will
				// make it consistent.
				//
				this.ultraImageEditor1.ClearUndoStack();
			}
		}

		#endregion SetImage

		#region AssignLocalizedStrings

		private void AssignLocalizedStrings()
		{
			this.Text = SR.GetString("frmImageEditor_Text");

			this.SelectRectangle.ToolTipText	= SR.GetString("frmImageEditor_SelectRectangle_ToolTipText");
			this.ColorSelect.ToolTipText		= SR.GetString("frmImageEditor_ColorSelect_ToolTipText");
			this.DrawPoint.ToolTipText			= SR.GetString("frmImageEditor_DrawPoint_ToolTipText");
			this.DrawAirbrush.ToolTipText		= SR.GetString("frmImageEditor_DrawAirbrush_ToolTipText");
			this.Erase.ToolTipText				= SR.GetString("frmImageEditor_Erase_ToolTipText");
			this.EraseColor.ToolTipText			= SR.GetString("frmImageEditor_EraseColor_ToolTipText");
			this.Fill.ToolTipText				= SR.GetString("frmImageEditor_Fill_ToolTipText");
			this.DrawLine.ToolTipText			= SR.GetString("frmImageEditor_DrawLine_ToolTipText");
			this.DrawArc.ToolTipText			= SR.GetString("frmImageEditor_DrawArc_ToolTipText");
			this.DrawBrush.ToolTipText			= SR.GetString("frmImageEditor_DrawBrush_ToolTipText");
			this.DrawEllipseOutline.ToolTipText	= SR.GetString("frmImageEditor_DrawEllipseOutline_ToolTipText");
			this.DrawFilledEllipse.ToolTipText	= SR.GetString("frmImageEditor_DrawFilledEllipse_ToolTipText");
			this.DrawFilledEllipseWithOutline.ToolTipText = SR.GetString("frmImageEditor_DrawFilledEllipseWithOutline_ToolTipText");
			this.DrawRectangleOutline.ToolTipText	= SR.GetString("frmImageEditor_DrawRectangleOutline_ToolTipText");
			this.DrawFilledRectangle.ToolTipText	= SR.GetString("frmImageEditor_DrawFilledRectangle_ToolTipText");
			this.DrawFilledRectangleWithOutline.ToolTipText = SR.GetString("frmImageEditor_DrawFilledRectangleWithOutline_ToolTipText");
			this.DrawText.ToolTipText			= SR.GetString("frmImageEditor_DrawText_ToolTipText");
			this.SmallBrush.ToolTipText			= SR.GetString("frmImageEditor_SmallBrush_ToolTipText");
			this.MediumBrush.ToolTipText		= SR.GetString("frmImageEditor_MediumBrush_ToolTipText");
			this.LargeBrush.ToolTipText			= SR.GetString("frmImageEditor_LargeBrush_ToolTipText");
			this.GradientStyleTool.ToolTipText	= SR.GetString("frmImageEditor_GradientStyleTool_ToolTipText");
			this.InvertColorsTool.ToolTipText	= SR.GetString("frmImageEditor_InvertColorsTool_ToolTipText");
			this.CopyTool.ToolTipText			= SR.GetString("frmImageEditor_CopyTool_ToolTipText");
			this.CutTool.ToolTipText			= SR.GetString("frmImageEditor_CutTool_ToolTipText");
			this.PasteTool.ToolTipText			= SR.GetString("frmImageEditor_PasteTool_ToolTipText");
			this.UndoTool.ToolTipText			= SR.GetString("frmImageEditor_UndoTool_ToolTipText");
			this.RedoTool.ToolTipText			= SR.GetString("frmImageEditor_RedoTool_ToolTipText");
			this.RotateLeftTool.ToolTipText		= SR.GetString("frmImageEditor_RotateLeftTool_ToolTipText");
			this.RotateRightTool.ToolTipText	= SR.GetString("frmImageEditor_RotateRightTool_ToolTipText");
			this.ZoomInTool.ToolTipText			= SR.GetString("frmImageEditor_ZoomInTool_ToolTipText");
			this.ZoomOutTool.ToolTipText		= SR.GetString("frmImageEditor_ZoomOutTool_ToolTipText");
			this.ZoomFitTool.ToolTipText		= SR.GetString("frmImageEditor_ZoomFitTool_ToolTipText");
			this.ShowPixelGridTool.ToolTipText	= SR.GetString("frmImageEditor_ShowPixelGridTool_ToolTipText");
			this.SetImageDimensions.ToolTipText	= SR.GetString("frmImageEditor_SetImageDimensions_ToolTipText");
			this.ImageCapture.ToolTipText		= SR.GetString("frmImageEditor_ImageCapture_ToolTipText");

			this.currentToolPanel.ToolTipText	= SR.GetString("frmImageEditor_currentToolPanel_ToolTipText");
			this.positionPanel.ToolTipText		= SR.GetString("frmImageEditor_positionPanel_ToolTipText");
			this.dimensionsPanel.ToolTipText	= SR.GetString("frmImageEditor_dimensionsPanel_ToolTipText");
		}
	

		#endregion AssignLocalizedStrings

		#region GetToolDescription

		private static string GetToolDescription(string text)
		{
			if (null == text || text.Length == 0)
				return string.Empty;

			System.Text.StringBuilder key = new System.Text.StringBuilder(100);

			key.Append("frmImageEditor_");
			key.Append(text);
			key.Append("_Description");

			string res = SR.GetString(key.ToString());

			if (null != res)
				return res;

			return string.Empty;
		}

		#endregion GetToolDescription

		#region GetToolFromImageEditMode

		/// <summary>
		/// Helper method to retrieve the toolbar button for a given ImageEditMode value.
		/// </summary>
		/// <param name="imageEditMode">The ImageEditMode to retrieve the toolbar button for.</param>
		private ToolStripButton GetToolFromImageEditMode(Infragistics.Win.UltraImageEditor.ImageEditMode imageEditMode)
		{
			switch (imageEditMode)
			{
				case Infragistics.Win.UltraImageEditor.ImageEditMode.ColorSelect:
					return this.ColorSelect;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawAirbrush:
					return this.DrawAirbrush;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawArc:
					return this.DrawArc;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawBrush:
					return this.DrawBrush;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawEllipseOutline:
					return this.DrawEllipseOutline;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipse:
					return this.DrawFilledEllipse;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipseWithOutline:
					return this.DrawFilledEllipseWithOutline;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangle:
					return this.DrawFilledRectangle;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangleWithOutline:
					return this.DrawFilledRectangleWithOutline;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawLine:
					return this.DrawLine;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawPoint:
					return this.DrawPoint;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawRectangleOutline:
					return this.DrawRectangleOutline;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawText:
					return this.DrawText;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.Erase:
					return this.Erase;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.Fill:
					return this.Fill;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.SelectRectangle:
					return this.SelectRectangle;
				default:
					return null;
			}
		}
		#endregion GetToolFromImageEditMode

		#region Registry

		private void LoadSettingsFromRegistry()
		{
			try
			{
				RegistryKey subKey = Registry.CurrentUser.CreateSubKey(REG_KEY);

				if (null != subKey)
				{
                    this.Location = new Point(Convert.ToInt32(subKey.GetValue("DialogX", this.Location.X)), Convert.ToInt32(subKey.GetValue("DialogY", this.Location.Y)));
					this.Size = new Size(Convert.ToInt32(subKey.GetValue("DialogWidth", 900)), Convert.ToInt32(subKey.GetValue("DialogHeight", 376)));

					int defaultMode = (int)ImageEditMode.DrawPoint;
					int currentMode = Convert.ToInt32(subKey.GetValue("CurrentTool", defaultMode));

					this.ultraImageEditor1.EditMode = (Infragistics.Win.UltraImageEditor.ImageEditMode)currentMode;

					int foreColor = Convert.ToInt32(subKey.GetValue("ForeColor", Color.Black.ToArgb()));
					int backColor = Convert.ToInt32(subKey.GetValue("BackColor", Color.White.ToArgb()));

					this.ultraImageEditor1.DrawingForeColor = Color.FromArgb(foreColor);
					this.ultraImageEditor1.DrawingBackColor = Color.FromArgb(backColor);

					int brushSize = Convert.ToInt32(subKey.GetValue("BrushSize", BRUSH_SIZE_LARGE));

					switch (brushSize)
					{
						case BRUSH_SIZE_SMALL:
							this.SmallBrush.Checked = true;
							this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.SmallBrush));
							break;
						case BRUSH_SIZE_MEDIUM:
							this.MediumBrush.Checked = true;
							this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.MediumBrush));
							break;
						case BRUSH_SIZE_LARGE:
							this.LargeBrush.Checked = true;
							this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.LargeBrush));
							break;
						default:
							this.LargeBrush.Checked = true;
							this.toolBar1_ButtonClick(this, new System.Windows.Forms.ToolStripItemClickedEventArgs(this.LargeBrush));
							break;
					}

					string fontName = Convert.ToString( subKey.GetValue( "FontName", this.ultraImageEditor1.DrawingFont.Name ) );
					float fontSize = Convert.ToSingle( subKey.GetValue( "FontSize", this.ultraImageEditor1.DrawingFont.Size ) );
					FontStyle fontStyle = (FontStyle)Convert.ToInt32( subKey.GetValue("FontStyle", this.ultraImageEditor1.DrawingFont.Style) );
					
					// Create a font object from the values retrieved from the registry
					try
					{
						this.ultraImageEditor1.DrawingFont = new Font(fontName, fontSize, fontStyle);
					} 
					catch {}


					// Make sure the UI reflects the changes we've made.
					this.SynchronizeUI();
				}
			}
			catch {}
		}

		private void SaveSettingsToRegistry()
		{
			try
			{
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(REG_KEY, true);

				if (null != subKey)
				{
					subKey.SetValue("DialogX", this.Location.X);
					subKey.SetValue("DialogY", this.Location.Y);
					subKey.SetValue("DialogWidth", this.Size.Width);
					subKey.SetValue("DialogHeight", this.Size.Height);
                                    
					subKey.SetValue("CurrentTool", (int)this.ultraImageEditor1.EditMode);
					subKey.SetValue("ForeColor", (int)this.ultraImageEditor1.DrawingForeColor.ToArgb());
					subKey.SetValue("BackColor", (int)this.ultraImageEditor1.DrawingBackColor.ToArgb());
					subKey.SetValue("BrushSize", (int)this.ultraImageEditor1.BrushSize);

					// Persist the font info
					subKey.SetValue("FontName", this.ultraImageEditor1.DrawingFont.Name);
					subKey.SetValue("FontSize", this.ultraImageEditor1.DrawingFont.Size);

					int fontStyle = 0;

					if ( (this.ultraImageEditor1.DrawingFont.Style & FontStyle.Bold) == FontStyle.Bold )
						fontStyle = fontStyle | (int)FontStyle.Bold;
					if ( (this.ultraImageEditor1.DrawingFont.Style & FontStyle.Italic) == FontStyle.Italic )
						fontStyle = fontStyle | (int)FontStyle.Italic;
					if ( (this.ultraImageEditor1.DrawingFont.Style & FontStyle.Strikeout) == FontStyle.Strikeout )
						fontStyle = fontStyle | (int)FontStyle.Strikeout;
					if ( (this.ultraImageEditor1.DrawingFont.Style & FontStyle.Underline) == FontStyle.Underline )
						fontStyle = fontStyle | (int)FontStyle.Underline;

					subKey.SetValue("FontStyle", fontStyle);
				}
			}
			catch {}
		}

		#endregion Registry

		#region SynchronizeUI

		/// <summary>
		/// Synchronizes the UI with state. E.g. if someone called setimage on the editor to set something programmatically,
		/// we need to synchronize the status bar and stuff.
		/// </summary>
		private void SynchronizeUI()
		{
			// no recursions allowed
			if (this.isSynchronizingUI)
				return;

			try
			{
				this.isSynchronizingUI = true;
			
				// Update the status bar according to the current tool
				ToolStripButton currentTool = this.GetToolFromImageEditMode(this.ultraImageEditor1.EditMode);

				if (currentTool != null)
					this.currentToolPanel.Text = GetToolDescription(currentTool.Tag as string);		
			
				// Update the indicator
				this.selectedColorIndicator1.SelectedForeColor = this.ultraImageEditor1.DrawingForeColor;
				this.selectedColorIndicator1.SelectedBackColor = this.ultraImageEditor1.DrawingBackColor;

				// Update the dimensions
				Size size = this.ultraImageEditor1.ImageSize;
				this.dimensionsPanel.Text =  SR.GetString("frmImageEditor_dimensionsPanel_Text", size.Width, size.Height);

				// Won't synchronize the font
			}
			finally
			{
				this.isSynchronizingUI = false;
			}
		}


		#endregion SynchronizeUI

		#region TextToolbar

		internal void TextToolbar_OnFontChanged()
		{
			Font oldFont = ultraImageEditor1.DrawingFont;

			frmTextToolbar fnt = this.TextToolbar;

			ultraImageEditor1.DrawingFont = new System.Drawing.Font(fnt.FontName, fnt.FontSize, fnt.FontStyle);
			
			oldFont.Dispose();
		}

		#endregion TextToolbar

		#endregion Private / Internal methods

		#region Public methods

		public System.Drawing.Image Image
		{
			get
			{
				if (this.canceled)
					return null;
				else
					return this.ultraImageEditor1.GetImage();
			}
		}

		#endregion Public methods

		#region Private members

		// Resource prefix for Gradient Styles
		private const string GradientResourcePrefix = "frmImageEditor_Gradient_";

		#endregion Private members

		#region TextToolbarForm

		private frmTextToolbar textToolbarForm = null;

		private frmTextToolbar TextToolbar
		{
			get
			{
				if ( this.textToolbarForm != null &&
					this.textToolbarForm.IsDisposed )
				{
					this.textToolbarForm = null;
				}
				
				if ( this.textToolbarForm == null )
					this.textToolbarForm = new frmTextToolbar(this, this.ultraImageEditor1.DrawingFont);

				return this.textToolbarForm;
			}
		}

		#endregion TextToolbarForm
	}
}
