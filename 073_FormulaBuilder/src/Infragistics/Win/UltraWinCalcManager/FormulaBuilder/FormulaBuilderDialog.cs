/*
 * Implements a modal formula editor: the user builds a formula in a rich text box by typing, by
 * clicking operator buttons, or by inserting operands and functions from two trees, drag and drop
 * or the context menu. The nested FormulaBuilderDialogInfo adapts an IFormulaProvider for the
 * dialog; the dialog itself only talks to the IFormulaBuilderDialogInfo interface. On Load the
 * alias manager must be built first, then OperandInitializing and FunctionInitializing handlers
 * may exclude items, and only then are the trees and menus filled, so exclusions take effect. Each
 * text change queues one deferred compile, whose result feeds the status box and the OK check.
 * Window placement and splitter positions persist in the current user's registry, and tree
 * expansion state persists in static fields on FormulaUITypeEditor across dialog instances.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;

#endregion Using directives

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Form whose DialogResult tells the caller whether to take the Formula property; OK with a
	/// syntax error lets the user choose to accept, discard or keep editing.
	/// </summary>
	public class FormulaBuilderDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTree.UltraTree operandsTree;
		private Infragistics.Win.UltraWinTree.UltraTree functionsTree;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraLabel FunctionNameLabel;
		private Infragistics.Win.Misc.UltraLabel FunctionDescriptionLabel;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private Infragistics.Win.Misc.UltraButton OperatorButtonExponent;
		private Infragistics.Win.Misc.UltraButton OperatorButtonCloseParen;
		private Infragistics.Win.Misc.UltraButton OperatorButtonOpenParen;
		private Infragistics.Win.Misc.UltraButton OperatorButtonNotEqual;
		private Infragistics.Win.Misc.UltraButton OperatorButtonLessThan;
		private Infragistics.Win.Misc.UltraButton OperatorButtonGreaterThan;
		private Infragistics.Win.Misc.UltraButton OperatorButtonEquals;
		private Infragistics.Win.Misc.UltraButton OperatorButtonConcatenate;
		private Infragistics.Win.Misc.UltraButton OperatorButtonMultiply;
		private Infragistics.Win.Misc.UltraButton OperatorButtonDivide;
		private Infragistics.Win.Misc.UltraButton OperatorButtonSubtract;
		private Infragistics.Win.Misc.UltraButton OperatorButtonAdd;
		private System.Windows.Forms.RichTextBox formulaRichTextBox;
		private Infragistics.Win.Misc.UltraButton UndoButton;
		private Infragistics.Win.Misc.UltraButton RedoButton;
		private System.Windows.Forms.Panel panel5;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.TextBox formulaStatusTextBox;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormulaBuilderDialog_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormulaBuilderDialog_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormulaBuilderDialog_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FormulaBuilderDialog_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.Misc.UltraButton OperatorButtonPercent;
		private System.Windows.Forms.ImageList OperandsImageList;
		private System.Windows.Forms.ImageList FunctionsImageList;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
		private Infragistics.Win.Misc.UltraButton ClearButton;
		private System.Windows.Forms.Splitter splitterFunctions;
		private System.Windows.Forms.Splitter splitterMain;
		private System.Windows.Forms.Panel panel7;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True while a CompileFormula call is queued through BeginInvoke and has not yet run, so a
		/// burst of TextChanged events queues only one compile.
		/// </summary>
		private bool compilePending;
		/// <summary>
		/// Created in InitializeUI after the trees are filled; the drag handlers read its
		/// isDragging flag to tell a tree drag from text dragged inside the editor.
		/// </summary>
		private OperandTreeDragHelper operandTreeDragHelper;
		private FunctionTreeDragHelper functionTreeDragHelper;
		/// <summary>
		/// Result of the most recent CompileFormula run; OKButton_Click reads this field directly,
		/// while the HasSyntaxError property recompiles first.
		/// </summary>
		private bool hasSyntaxError;
		/// <summary>
		/// Set by every text change and reset at the end of InitializeUI; CancelButton_Click asks
		/// for confirmation only when it is true.
		/// </summary>
		private bool isDirty;

		/// <summary>
		/// Source of the formula, the function catalog, the reference tree and compilation; every
		/// data lookup in the dialog goes through this interface.
		/// </summary>
		internal IFormulaBuilderDialogInfo formulaBuilderDialogInfo;

		#endregion //Private Members

		#region Static Fields and Constants

		/// <summary>
		/// Registry path, opened under HKEY_CURRENT_USER, where the dialog's position, size and
		/// splitter positions are saved on closing and read back on loading.
		/// </summary>
		internal static readonly string DESIGNER_REG_KEY = FormulaUITypeEditor.DESIGNER_REG_KEY + "\\FormulaBuilder";

		/// <summary>
		/// Keys into the component's Events list for the two initializing events, so handlers are
		/// stored only when someone subscribes.
		/// </summary>
		private static readonly object EventOperandInitializing = new object();
		private static readonly object EventFunctionInitializing = new object();

		#endregion //Static Fields and Constants

		#region Constructors

		/// <summary>
		/// Runs once, before the first dialog instance is created or any static member is used.
		/// </summary>
		static FormulaBuilderDialog()
		{
			Utilities.ForceNativeMessageFilter();
		}

		/// <summary>
		/// Convenience overload without help links; passes a null compile reference, so compilation
		/// uses the provider's own Reference.
		/// </summary>
		public FormulaBuilderDialog(IFormulaProvider formulaProvider)
			: this(formulaProvider: formulaProvider, showHelpLinks: false) { }

		public FormulaBuilderDialog(IFormulaProvider formulaProvider, bool showHelpLinks)
			: this(formulaProvider: formulaProvider, showHelpLinks: showHelpLinks, compileReference: null) { }

		/// <summary>
		/// Used when the caller already has an IFormulaBuilderDialogInfo; the null check runs
		/// before any controls are built.
		/// </summary>
		internal FormulaBuilderDialog(IFormulaBuilderDialogInfo formulaBuilderDialogInfo)
		{
			if (formulaBuilderDialogInfo == null)
				throw new ArgumentNullException(SR.GetString("LE_Exception_0"));

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			this.formulaBuilderDialogInfo = formulaBuilderDialogInfo;
		}

		/// <summary>
		/// A null compileReference makes FormulaBuilderDialogInfo compile against
		/// formulaProvider.Reference instead.
		/// </summary>
		public FormulaBuilderDialog(IFormulaProvider formulaProvider, bool showHelpLinks, IUltraCalcReference compileReference)
		{
			if (formulaProvider == null)
				throw new ArgumentNullException(SR.GetString("LE_Exception_0"));

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			this.formulaBuilderDialogInfo = new FormulaBuilderDialog.FormulaBuilderDialogInfo(formulaProvider, showHelpLinks, compileReference);
		}
		#endregion

		#region Dispose/Finalize
		/// <summary>
		/// Overridden. Cleans up the components used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the image lists, the toolbars manager and the tooltip,
			// all created with it in InitializeComponent; the remaining child controls are
			// disposed by the base Form.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Designer-generated layout: tabbed operand and function trees on the left, the editor
		/// with an operator button row, a status box and OK/Cancel on the right, plus a context
		/// menu whose Cut, Copy, Paste, Undo and Redo tools carry Ctrl+X, C, V, Z and Y shortcuts.
		/// Each operator button's Tag holds the exact text OperatorButton_Click inserts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulaBuilderDialog));
			Infragistics.Win.UltraWinTabControl.UltraTab UITab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab UITab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool RichTextBoxMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RichTextBoxMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolUndo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolRedo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ultraToolbarsManager1_Toolbars_Tool_0 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insert Operand");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ultraToolbarsManager1_Toolbars_Tool_1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insert Function");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCut2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCopy2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPaste2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ultraToolbarsManager1_Toolbars_Tool_2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insert Operand");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ultraToolbarsManager1_Toolbars_Tool_3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Insert Function");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolUndo2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolRedo2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel FormulaTarget = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel RichTextBoxPosition = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.operandsTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.OperandsImageList = new System.Windows.Forms.ImageList(this.components);
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.functionsTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.FunctionsImageList = new System.Windows.Forms.ImageList(this.components);
			this.splitterFunctions = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.FunctionDescriptionLabel = new Infragistics.Win.Misc.UltraLabel();
			this.FunctionNameLabel = new Infragistics.Win.Misc.UltraLabel();
			this.formulaRichTextBox = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.OperatorButtonEquals = new Infragistics.Win.Misc.UltraButton();
			this.RedoButton = new Infragistics.Win.Misc.UltraButton();
			this.UndoButton = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonExponent = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonMultiply = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonOpenParen = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonPercent = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonSubtract = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonNotEqual = new Infragistics.Win.Misc.UltraButton();
			this.ClearButton = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonConcatenate = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonGreaterThan = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonCloseParen = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonAdd = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonLessThan = new Infragistics.Win.Misc.UltraButton();
			this.OperatorButtonDivide = new Infragistics.Win.Misc.UltraButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.formulaStatusTextBox = new System.Windows.Forms.TextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.splitterMain = new System.Windows.Forms.Splitter();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._FormulaBuilderDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FormulaBuilderDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FormulaBuilderDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.operandsTree)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.functionsTree)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.operandsTree);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(180, 245);
			// 
			// operandsTree
			// 
			this.operandsTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.operandsTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.operandsTree.ImageList = this.OperandsImageList;
			this.operandsTree.Location = new System.Drawing.Point(0, 0);
			this.operandsTree.Name = "operandsTree";
			this.operandsTree.Size = new System.Drawing.Size(180, 245);
			this.operandsTree.TabIndex = 0;
			this.operandsTree.DoubleClick += new System.EventHandler(this.OperandsTree_DoubleClick);
			this.operandsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.operandsTree_KeyDown);
			// 
			// OperandsImageList
			// 
			this.OperandsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OperandsImageList.ImageStream")));
			this.OperandsImageList.TransparentColor = System.Drawing.Color.White;
			this.OperandsImageList.Images.SetKeyName(0, "");
			this.OperandsImageList.Images.SetKeyName(1, "");
			this.OperandsImageList.Images.SetKeyName(2, "");
			this.OperandsImageList.Images.SetKeyName(3, "");
			this.OperandsImageList.Images.SetKeyName(4, "");
			this.OperandsImageList.Images.SetKeyName(5, "");
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.functionsTree);
			this.ultraTabPageControl2.Controls.Add(this.splitterFunctions);
			this.ultraTabPageControl2.Controls.Add(this.panel2);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(180, 245);
			// 
			// functionsTree
			// 
			this.functionsTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.functionsTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.functionsTree.ImageList = this.FunctionsImageList;
			this.functionsTree.Location = new System.Drawing.Point(0, 0);
			this.functionsTree.Name = "functionsTree";
			this.functionsTree.Size = new System.Drawing.Size(180, 170);
			this.functionsTree.TabIndex = 1;
			this.functionsTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.functionsTree_AfterSelect);
			this.functionsTree.DoubleClick += new System.EventHandler(this.functionsTree_DoubleClick);
			this.functionsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.functionsTree_KeyDown);
			// 
			// FunctionsImageList
			// 
			this.FunctionsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FunctionsImageList.ImageStream")));
			this.FunctionsImageList.TransparentColor = System.Drawing.Color.White;
			this.FunctionsImageList.Images.SetKeyName(0, "");
			this.FunctionsImageList.Images.SetKeyName(1, "");
			this.FunctionsImageList.Images.SetKeyName(2, "");
			this.FunctionsImageList.Images.SetKeyName(3, "");
			this.FunctionsImageList.Images.SetKeyName(4, "");
			// 
			// splitterFunctions
			// 
            this.splitterFunctions.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterFunctions.Location = new System.Drawing.Point(0, 170);
			this.splitterFunctions.Name = "splitterFunctions";
			this.splitterFunctions.Size = new System.Drawing.Size(180, 3);
			this.splitterFunctions.TabIndex = 15;
			this.splitterFunctions.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.FunctionDescriptionLabel);
			this.panel2.Controls.Add(this.FunctionNameLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 173);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(180, 72);
			this.panel2.TabIndex = 14;
			// 
			// FunctionDescriptionLabel
			// 
            this.FunctionDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FunctionDescriptionLabel.Location = new System.Drawing.Point(0, 16);
			this.FunctionDescriptionLabel.Name = "FunctionDescriptionLabel";
			this.FunctionDescriptionLabel.Size = new System.Drawing.Size(180, 56);
			this.FunctionDescriptionLabel.TabIndex = 13;
			this.FunctionDescriptionLabel.Text = "Function Description";
			// 
			// FunctionNameLabel
			// 
            this.FunctionNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.FunctionNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FunctionNameLabel.Location = new System.Drawing.Point(0, 0);
			this.FunctionNameLabel.Name = "FunctionNameLabel";
			this.FunctionNameLabel.Size = new System.Drawing.Size(180, 16);
			this.FunctionNameLabel.TabIndex = 12;
			this.FunctionNameLabel.Text = "Function Name";
			// 
			// formulaRichTextBox
			// 
			this.formulaRichTextBox.AcceptsTab = true;
			this.formulaRichTextBox.AllowDrop = true;
			this.ultraToolbarsManager1.SetContextMenuUltra(this.formulaRichTextBox, "RichTextBoxMenu");
			this.formulaRichTextBox.DetectUrls = false;
            this.formulaRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formulaRichTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.formulaRichTextBox.HideSelection = false;
			this.formulaRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.formulaRichTextBox.Name = "formulaRichTextBox";
            this.formulaRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.formulaRichTextBox.ShowSelectionMargin = true;
			this.formulaRichTextBox.Size = new System.Drawing.Size(561, 147);
			this.formulaRichTextBox.TabIndex = 10;
			this.formulaRichTextBox.Text = "product(quantity, price)";
			this.formulaRichTextBox.WordWrap = false;
			this.formulaRichTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.formulaRichTextBox_DragDrop);
			this.formulaRichTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.formulaRichTextBox_DragEnter);
			this.formulaRichTextBox.DragOver += new System.Windows.Forms.DragEventHandler(this.formulaRichTextBox_DragEnter);
			this.formulaRichTextBox.TextChanged += new System.EventHandler(this.formulaRichTextBox_TextChanged);
			this.formulaRichTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formulaRichTextBox_KeyDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.splitterMain);
			this.panel1.Controls.Add(this.ultraTabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 23);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(752, 271);
			this.panel1.TabIndex = 12;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.panel6);
			this.panel3.Controls.Add(this.panel5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(187, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(565, 271);
			this.panel3.TabIndex = 13;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.formulaRichTextBox);
			this.panel4.Controls.Add(this.panel7);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(561, 171);
			this.panel4.TabIndex = 26;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.OperatorButtonEquals);
			this.panel7.Controls.Add(this.RedoButton);
			this.panel7.Controls.Add(this.UndoButton);
			this.panel7.Controls.Add(this.OperatorButtonExponent);
			this.panel7.Controls.Add(this.OperatorButtonMultiply);
			this.panel7.Controls.Add(this.OperatorButtonOpenParen);
			this.panel7.Controls.Add(this.OperatorButtonPercent);
			this.panel7.Controls.Add(this.OperatorButtonSubtract);
			this.panel7.Controls.Add(this.OperatorButtonNotEqual);
			this.panel7.Controls.Add(this.ClearButton);
			this.panel7.Controls.Add(this.OperatorButtonConcatenate);
			this.panel7.Controls.Add(this.OperatorButtonGreaterThan);
			this.panel7.Controls.Add(this.OperatorButtonCloseParen);
			this.panel7.Controls.Add(this.OperatorButtonAdd);
			this.panel7.Controls.Add(this.OperatorButtonLessThan);
			this.panel7.Controls.Add(this.OperatorButtonDivide);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel7.Location = new System.Drawing.Point(0, 147);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(561, 24);
			this.panel7.TabIndex = 29;
			// 
			// OperatorButtonEquals
			// 
			this.OperatorButtonEquals.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonEquals.Location = new System.Drawing.Point(152, 0);
			this.OperatorButtonEquals.Name = "OperatorButtonEquals";
			this.OperatorButtonEquals.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonEquals.TabIndex = 16;
			this.OperatorButtonEquals.Tag = "=";
			this.OperatorButtonEquals.Text = "=";
			this.OperatorButtonEquals.UseMnemonic = false;
			this.OperatorButtonEquals.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// RedoButton
			// 
			this.RedoButton.Location = new System.Drawing.Point(464, 0);
			this.RedoButton.Name = "RedoButton";
			this.RedoButton.Size = new System.Drawing.Size(88, 23);
			this.RedoButton.TabIndex = 27;
			this.RedoButton.Text = "Redo";
			this.RedoButton.Click += new System.EventHandler(this.RedoButton_Click);
			// 
			// UndoButton
			// 
			this.UndoButton.Location = new System.Drawing.Point(376, 0);
			this.UndoButton.Name = "UndoButton";
			this.UndoButton.Size = new System.Drawing.Size(88, 23);
			this.UndoButton.TabIndex = 25;
			this.UndoButton.Text = "Undo";
			this.UndoButton.Click += new System.EventHandler(this.UndoButton_Click);
			// 
			// OperatorButtonExponent
			// 
			this.OperatorButtonExponent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonExponent.Location = new System.Drawing.Point(72, 0);
			this.OperatorButtonExponent.Name = "OperatorButtonExponent";
			this.OperatorButtonExponent.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonExponent.TabIndex = 24;
			this.OperatorButtonExponent.Tag = "^";
			this.OperatorButtonExponent.Text = "^";
			this.OperatorButtonExponent.UseMnemonic = false;
			this.OperatorButtonExponent.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonMultiply
			// 
			this.OperatorButtonMultiply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonMultiply.Location = new System.Drawing.Point(48, 0);
			this.OperatorButtonMultiply.Name = "OperatorButtonMultiply";
			this.OperatorButtonMultiply.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonMultiply.TabIndex = 14;
			this.OperatorButtonMultiply.Tag = "*";
			this.OperatorButtonMultiply.Text = "*";
			this.OperatorButtonMultiply.UseMnemonic = false;
			this.OperatorButtonMultiply.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonOpenParen
			// 
			this.OperatorButtonOpenParen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonOpenParen.Location = new System.Drawing.Point(240, 0);
			this.OperatorButtonOpenParen.Name = "OperatorButtonOpenParen";
			this.OperatorButtonOpenParen.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonOpenParen.TabIndex = 20;
			this.OperatorButtonOpenParen.Tag = "(";
			this.OperatorButtonOpenParen.Text = "(";
			this.OperatorButtonOpenParen.UseMnemonic = false;
			this.OperatorButtonOpenParen.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonPercent
			// 
			this.OperatorButtonPercent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonPercent.Location = new System.Drawing.Point(88, 0);
			this.OperatorButtonPercent.Name = "OperatorButtonPercent";
			this.OperatorButtonPercent.Size = new System.Drawing.Size(24, 23);
			this.OperatorButtonPercent.TabIndex = 23;
			this.OperatorButtonPercent.Tag = "%";
			this.OperatorButtonPercent.Text = "%";
			this.OperatorButtonPercent.UseMnemonic = false;
			this.OperatorButtonPercent.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonSubtract
			// 
			this.OperatorButtonSubtract.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonSubtract.Location = new System.Drawing.Point(16, 0);
			this.OperatorButtonSubtract.Name = "OperatorButtonSubtract";
			this.OperatorButtonSubtract.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonSubtract.TabIndex = 12;
			this.OperatorButtonSubtract.Tag = "-";
			this.OperatorButtonSubtract.Text = "-";
			this.OperatorButtonSubtract.UseMnemonic = false;
			this.OperatorButtonSubtract.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonNotEqual
			// 
			this.OperatorButtonNotEqual.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonNotEqual.Location = new System.Drawing.Point(200, 0);
			this.OperatorButtonNotEqual.Name = "OperatorButtonNotEqual";
			this.OperatorButtonNotEqual.Size = new System.Drawing.Size(32, 23);
			this.OperatorButtonNotEqual.TabIndex = 19;
			this.OperatorButtonNotEqual.Tag = "<>";
			this.OperatorButtonNotEqual.Text = "<>";
			this.OperatorButtonNotEqual.UseMnemonic = false;
			this.OperatorButtonNotEqual.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(288, 0);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(88, 23);
			this.ClearButton.TabIndex = 28;
			this.ClearButton.Text = "Clear";
			this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// OperatorButtonConcatenate
			// 
			this.OperatorButtonConcatenate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonConcatenate.Location = new System.Drawing.Point(120, 0);
			this.OperatorButtonConcatenate.Name = "OperatorButtonConcatenate";
			this.OperatorButtonConcatenate.Size = new System.Drawing.Size(24, 23);
			this.OperatorButtonConcatenate.TabIndex = 15;
			this.OperatorButtonConcatenate.Tag = "&";
			this.OperatorButtonConcatenate.Text = "&";
			this.OperatorButtonConcatenate.UseMnemonic = false;
			this.OperatorButtonConcatenate.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonGreaterThan
			// 
			this.OperatorButtonGreaterThan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonGreaterThan.Location = new System.Drawing.Point(168, 0);
			this.OperatorButtonGreaterThan.Name = "OperatorButtonGreaterThan";
			this.OperatorButtonGreaterThan.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonGreaterThan.TabIndex = 17;
			this.OperatorButtonGreaterThan.Tag = ">";
			this.OperatorButtonGreaterThan.Text = ">";
			this.OperatorButtonGreaterThan.UseMnemonic = false;
			this.OperatorButtonGreaterThan.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonCloseParen
			// 
			this.OperatorButtonCloseParen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonCloseParen.Location = new System.Drawing.Point(256, 0);
			this.OperatorButtonCloseParen.Name = "OperatorButtonCloseParen";
			this.OperatorButtonCloseParen.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonCloseParen.TabIndex = 21;
			this.OperatorButtonCloseParen.Tag = ")";
			this.OperatorButtonCloseParen.Text = ")";
			this.OperatorButtonCloseParen.UseMnemonic = false;
			this.OperatorButtonCloseParen.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonAdd
			// 
			this.OperatorButtonAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonAdd.Location = new System.Drawing.Point(0, 0);
			this.OperatorButtonAdd.Name = "OperatorButtonAdd";
			this.OperatorButtonAdd.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonAdd.TabIndex = 11;
			this.OperatorButtonAdd.Tag = "+";
			this.OperatorButtonAdd.Text = "+";
			this.OperatorButtonAdd.UseMnemonic = false;
			this.OperatorButtonAdd.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonLessThan
			// 
			this.OperatorButtonLessThan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonLessThan.Location = new System.Drawing.Point(184, 0);
			this.OperatorButtonLessThan.Name = "OperatorButtonLessThan";
			this.OperatorButtonLessThan.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonLessThan.TabIndex = 18;
			this.OperatorButtonLessThan.Tag = "<";
			this.OperatorButtonLessThan.Text = "<";
			this.OperatorButtonLessThan.UseMnemonic = false;
			this.OperatorButtonLessThan.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// OperatorButtonDivide
			// 
			this.OperatorButtonDivide.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OperatorButtonDivide.Location = new System.Drawing.Point(32, 0);
			this.OperatorButtonDivide.Name = "OperatorButtonDivide";
			this.OperatorButtonDivide.Size = new System.Drawing.Size(16, 23);
			this.OperatorButtonDivide.TabIndex = 13;
			this.OperatorButtonDivide.Tag = "/";
			this.OperatorButtonDivide.Text = "/";
			this.OperatorButtonDivide.UseMnemonic = false;
			this.OperatorButtonDivide.Click += new System.EventHandler(this.OperatorButton_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.formulaStatusTextBox);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panel6.Location = new System.Drawing.Point(0, 171);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(561, 72);
			this.panel6.TabIndex = 28;
			// 
			// formulaStatusTextBox
			// 
			this.formulaStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.formulaStatusTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formulaStatusTextBox.Location = new System.Drawing.Point(0, 0);
			this.formulaStatusTextBox.Multiline = true;
			this.formulaStatusTextBox.Name = "formulaStatusTextBox";
			this.formulaStatusTextBox.ReadOnly = true;
			this.formulaStatusTextBox.Size = new System.Drawing.Size(561, 72);
			this.formulaStatusTextBox.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.OKButton);
			this.panel5.Controls.Add(this.CancelBtn);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(0, 243);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(561, 24);
			this.panel5.TabIndex = 27;
			// 
			// OKButton
			// 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.Location = new System.Drawing.Point(344, 0);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(104, 23);
			this.OKButton.TabIndex = 26;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBtn
			// 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.Location = new System.Drawing.Point(456, 0);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(104, 23);
			this.CancelBtn.TabIndex = 25;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// splitterMain
			// 
			this.splitterMain.Location = new System.Drawing.Point(184, 0);
			this.splitterMain.Name = "splitterMain";
			this.splitterMain.Size = new System.Drawing.Size(3, 271);
			this.splitterMain.TabIndex = 13;
			this.splitterMain.TabStop = false;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.ultraTabControl1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(184, 271);
			this.ultraTabControl1.TabIndex = 12;
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			UITab1.Appearance = appearance1;
			UITab1.Key = "OperandsTab";
			UITab1.TabPage = this.ultraTabPageControl1;
			UITab1.Text = "Operands";
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			UITab2.Appearance = appearance2;
			UITab2.Key = "FunctionsTab";
			UITab2.TabPage = this.ultraTabPageControl2;
			UITab2.Text = "Functions";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            UITab1,
            UITab2});
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(180, 245);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 0;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.ultraToolbarsManager1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			RichTextBoxMenu.SharedPropsInternal.Caption = "RichTextBoxMenu";
			buttonToolUndo.InstanceProps.IsFirstInGroup = true;
			ultraToolbarsManager1_Toolbars_Tool_0.InstanceProps.IsFirstInGroup = true;
			RichTextBoxMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolCut,
            buttonToolCopy,
            buttonToolPaste,
            buttonToolUndo,
            buttonToolRedo,
            ultraToolbarsManager1_Toolbars_Tool_0,
            ultraToolbarsManager1_Toolbars_Tool_1});
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonToolCut2.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			buttonToolCut2.SharedPropsInternal.Caption = "Cu&t";
			buttonToolCut2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonToolCopy2.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			buttonToolCopy2.SharedPropsInternal.Caption = "&Copy";
			buttonToolCopy2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			buttonToolPaste2.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
			buttonToolPaste2.SharedPropsInternal.Caption = "&Paste";
			buttonToolPaste2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			ultraToolbarsManager1_Toolbars_Tool_2.SharedPropsInternal.Caption = "Insert Operand";
			ultraToolbarsManager1_Toolbars_Tool_3.SharedPropsInternal.Caption = "Insert Function";
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonToolUndo2.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
			buttonToolUndo2.SharedPropsInternal.Caption = "Undo";
			buttonToolUndo2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			buttonToolRedo2.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
			buttonToolRedo2.SharedPropsInternal.Caption = "Redo";
			buttonToolRedo2.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            RichTextBoxMenu,
            buttonToolCut2,
            buttonToolCopy2,
            buttonToolPaste2,
            ultraToolbarsManager1_Toolbars_Tool_2,
            ultraToolbarsManager1_Toolbars_Tool_3,
            buttonToolUndo2,
            buttonToolRedo2});
			this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 23);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.Name = "_FormulaBuilderDialog_Toolbars_Dock_Area_Left";
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 271);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(752, 23);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.Name = "_FormulaBuilderDialog_Toolbars_Dock_Area_Right";
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 271);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.Name = "_FormulaBuilderDialog_Toolbars_Dock_Area_Top";
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(752, 0);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 294);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.Name = "_FormulaBuilderDialog_Toolbars_Dock_Area_Bottom";
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(752, 0);
            this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraStatusBar1
			// 
            this.ultraStatusBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraStatusBar1.Location = new System.Drawing.Point(0, 0);
			this.ultraStatusBar1.Name = "ultraStatusBar1";
			FormulaTarget.Key = "FormulaTarget";
            FormulaTarget.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			RichTextBoxPosition.Control = this.formulaRichTextBox;
			RichTextBoxPosition.Key = "RichTextBoxPosition";
            RichTextBoxPosition.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.CursorPosition;
			this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            FormulaTarget,
            RichTextBoxPosition});
			this.ultraStatusBar1.ResizeStyle = Infragistics.Win.UltraWinStatusBar.ResizeStyle.None;
			this.ultraStatusBar1.Size = new System.Drawing.Size(752, 23);
			this.ultraStatusBar1.SizeGripVisible = Infragistics.Win.DefaultableBoolean.False;
			this.ultraStatusBar1.TabIndex = 17;
			this.ultraStatusBar1.Text = "ultraStatusBar1";
			this.ultraStatusBar1.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
			this.ultraStatusBar1.WrapText = false;
			// 
			// FormulaBuilderDialog
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(752, 294);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this._FormulaBuilderDialog_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._FormulaBuilderDialog_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._FormulaBuilderDialog_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.ultraStatusBar1);
			this.Controls.Add(this._FormulaBuilderDialog_Toolbars_Dock_Area_Top);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "FormulaBuilderDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Formula Builder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormulaBuilderDialog_Closing);
			this.Load += new System.EventHandler(this.FormulaBuilderDialog_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.operandsTree)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.functionsTree)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraStatusBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties

		#region Formula


		/// <summary>
		/// Returns the formula defined in the editor, with any \r characters converted to \r\n sequences.
        /// </summary>
		public string Formula
		{
			// Reads the raw editor text, turns every lone carriage return into a CRLF pair and
			// trims outer whitespace; for example " a\rb " becomes "a\r\nb". Empty text yields an
			// empty string.
			get
			{
				string formula = NativeWindowMethods.GetText(this.formulaRichTextBox);
				formula = formula.Replace("\r", "\r\n");
				formula = formula.Trim();
				return formula;
			}
		}
		#endregion //Formula

		#region HasSyntaxError

		/// <summary>
		/// Gets a value indicating whether this instance has syntax error.
		/// </summary>
		/// <value><c>true</c> if this instance has syntax error; otherwise, false.</value>
		public bool HasSyntaxError
		{
			// Compiles synchronously on every read, so the answer reflects the current text even
			// when a deferred compile is still queued.
			get
			{
				this.CompileFormula();
				return this.hasSyntaxError;
			}
		}

		#endregion HasSyntaxError 

		#endregion //Public Properties

		#region Event Handlers

		#region FormulaBuilderDialog_Load
		/// <summary>
		/// Order matters: the alias manager must exist before InitializeUI, because building alias
		/// tables and filling trees and menus all read it; registry settings are applied before the
		/// controls are filled.
		/// </summary>
		private void FormulaBuilderDialog_Load(object sender, System.EventArgs e)
		{
			this.formulaBuilderDialogInfo.InitializeAliasManager();

			this.ApplySettingsFromRegistry();
			this.InitializeUI();
		}
		#endregion

		#region FormulaBuilderDialog_Closing
		/// <summary>
		/// Runs on every close, including OK, Cancel and closing through code, so layout and tree
		/// expansion state are saved whatever the result.
		/// </summary>
		private void FormulaBuilderDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.SaveSettingsToRegistry();
			this.StoreTreeSettings();
		}
		#endregion

		#region functionsTree_AfterSelect
		/// <summary>
		/// Uses the tree's active node; category nodes carry no UltraCalcFunction in their Tag, so
		/// selecting one blanks both labels.
		/// </summary>
		private void functionsTree_AfterSelect(object sender, SelectEventArgs e)
		{
			UltraTree tree = sender as UltraTree;

			UltraCalcFunction ucf = tree.ActiveNode.Tag as UltraCalcFunction;
			if (ucf == null)
			{
				this.FunctionNameLabel.Text = string.Empty;
				this.FunctionDescriptionLabel.Text = string.Empty;
				return;
			}

			this.FunctionNameLabel.Text = ucf.Name;
			this.FunctionDescriptionLabel.Text = ucf.Description;
		}
		#endregion

		#region functionsTree_DoubleClick
		private void functionsTree_DoubleClick(object sender, System.EventArgs e)
		{
			UltraTree tree = sender as UltraTree;
			// Finds the node under the mouse from the last UI element entered rather than the
			// selection, so a double-click on empty space inserts nothing.
			UltraTreeNode node = tree.UIElement.LastElementEntered.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
			if (node == null)
				return;

			// Category nodes have a null Tag, so double-clicking a category header does not insert
			// anything.
			object function = node.Tag;
			if (function == null)
				return;

			this.InsertFunction(function);
		}
		#endregion

		#region functionsTree_KeyDown
		/// <summary>
		/// Enter inserts the first selected function; GetSelectedFunction returns null for a
		/// category node, in which case nothing happens.
		/// </summary>
		private void functionsTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				UltraTree tree = sender as UltraTree;
				if (tree.SelectedNodes.Count == 0)
					return;

				UltraTreeNode node = tree.SelectedNodes[0];
				if (node == null)
					return;

				UltraCalcFunction function = this.GetSelectedFunction();
				if (function == null)
					return;

				this.InsertFunction(function);
			}
		}
		#endregion

		#region OperandsTree_DoubleClick
		/// <summary>
		/// Only ReferenceTreeNode nodes carry a relative name; plain grouping nodes and the
		/// formula's own target are created as ordinary nodes, so the cast fails and nothing is
		/// inserted.
		/// </summary>
		private void OperandsTree_DoubleClick(object sender, EventArgs e)
		{
			UltraTree tree = sender as UltraTree;
			ReferenceTreeNode node = tree.UIElement.LastElementEntered.GetContext(typeof(UltraTreeNode)) as ReferenceTreeNode;
			if (node == null)
				return;

			this.InsertReferenceNameIntoFormula(node.RelativeName);
		}
		#endregion

		#region operandsTree_KeyDown
		/// <summary>
		/// Enter inserts the first selected operand as a bracketed relative reference and marks the
		/// key handled so the tree does not process it further.
		/// </summary>
		private void operandsTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				UltraTree tree = sender as UltraTree;
				if (tree.SelectedNodes.Count == 0)
					return;

				ReferenceTreeNode node = tree.SelectedNodes[0] as ReferenceTreeNode;
				if (node == null)
					return;

				this.InsertReferenceNameIntoFormula(node.RelativeName);

				e.Handled = true;
			}
		}

		#endregion


		#region OperatorButton_Click
		/// <summary>
		/// Inserts the operator stored in the clicked button's Tag at the caret, padded with spaces
		/// except where that would split a compound operator or double a space. For example, after
		/// typing "&lt;" the caret follows "&lt;"; clicking "=" then prepends nothing and appends a
		/// space, giving "&lt;= ".
		/// </summary>
		private void OperatorButton_Click(object sender, System.EventArgs e)
		{
			bool prependSpace = true;
			bool appendSpace = true;

			UltraButton button = sender as UltraButton;
			string text = button.Tag.ToString();

			// Exceptions to add or remove spaces
			switch (this.GetLastChar())
			{
				// A following "=" or ">" joins the "<" to form "<=" or "<>".
				case '<':
					if (text == "=" || text == ">")
						prependSpace = false;
					break;

				// A following "=" joins the ">" to form ">=".
				case '>':
					if (text == "=")
						prependSpace = false;
					break;

				// The caret already follows a space, so no second one is added. GetLastChar
				// returns '\0' at the start of the text, which matches no case and keeps the
				// leading space.
				case ' ':
					prependSpace = false;
					break;
			}

			char nextChar = this.GetNextChar();
			// "<" and ">" get no trailing space so a following "=" or ">" click can complete a
			// compound operator; other operators skip the trailing space only when a space already
			// follows the caret.
			if (text == "<" || text == ">")
				appendSpace = false;
			else if (nextChar == ' ')
				appendSpace = false;

			string prependText = prependSpace ? " " : string.Empty;
			string appendText = appendSpace ? " " : string.Empty;

			// Replaces any selected text with the operator, then returns focus to the editor so
			// typing can continue at the caret.
			this.formulaRichTextBox.SelectedText = prependText + text + appendText;
			this.formulaRichTextBox.Focus();
		}
		#endregion

		#region UndoButton_Click
		private void UndoButton_Click(object sender, EventArgs e)
		{
			this.formulaRichTextBox.Undo();
			VerifyButtonEnabledStates();
		}
		#endregion

		#region RedoButton_Click
		private void RedoButton_Click(object sender, EventArgs e)
		{
			this.formulaRichTextBox.Redo();
			VerifyButtonEnabledStates();
		}
		#endregion

		#region ClearButton_Click
		private void ClearButton_Click(object sender, EventArgs e)
		{
			// Clearing fires TextChanged, which marks the dialog dirty and queues a compile.
			this.formulaRichTextBox.Clear();
			VerifyButtonEnabledStates();
		}
		#endregion

		#region formulaRichTextBox_TextChanged
		private void formulaRichTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// BeginInvoke defers compiling until pending messages are processed; the flag is
			// cleared inside CompileFormula, so any edits made before it runs share one compile.
			if (this.compilePending == false)
			{
				this.compilePending = true;
				this.BeginInvoke(new MethodInvoker(this.CompileFormula));
			}

			RichTextBox richTextBox = sender as RichTextBox;
			this.UndoButton.Enabled = richTextBox.CanUndo;
			this.RedoButton.Enabled = richTextBox.CanRedo;

			this.isDirty = true;
		}
		#endregion

		#region formulaRichTextBox_DragEnter
		/// <summary>
		/// Also handles DragOver. Only text data is accepted; drags from either tree show the Copy
		/// effect, while text dragged within the editor shows Move.
		/// </summary>
		private void formulaRichTextBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			bool allowedDataFormat = e.Data.GetDataPresent(DataFormats.Text);
			if (allowedDataFormat == false)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// The tree drag helpers presumably put text data on the drag object; only text drags
			// reach this point.
			string text = e.Data.GetData(DataFormats.Text) as string;

			if (this.functionTreeDragHelper.isDragging == true || this.operandTreeDragHelper.isDragging == true)
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}

			e.Effect = DragDropEffects.Move;
		}
		#endregion

		#region formulaRichTextBox_DragDrop
		private void formulaRichTextBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Text dragged within the editor keeps the Move effect and is not inserted by this
			// handler.
			e.Effect = DragDropEffects.Move;
			string text = e.Data.GetData(DataFormats.Text) as string;

			// For tree drags the effect is set to None so only the insertion made here lands in
			// the editor, and the helper's flag is cleared so a later drag is not mistaken for a
			// tree drag.
			if (this.functionTreeDragHelper.isDragging == true)
			{
				e.Effect = DragDropEffects.None;

				// The dropped function is taken from the tree's current selection, not from the
				// dragged data.
				UltraCalcFunction function = this.GetSelectedFunction();
				if (function == null)
					return;

				this.InsertFunction(function);
				this.functionTreeDragHelper.isDragging = false;
				return;
			}

			if (this.operandTreeDragHelper.isDragging == true)
			{
				e.Effect = DragDropEffects.None;
				// The operand's dropped text is used as the reference name and wrapped in brackets
				// like a double-clicked operand.
				this.InsertReferenceNameIntoFormula(text);
				this.operandTreeDragHelper.isDragging = false;
				return;
			}
		}
		#endregion

		#region formulaRichTextBox_KeyDown
		private void formulaRichTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+V, Ctrl+C and Ctrl+X are marked handled so the editor's built-in clipboard
			// handling is skipped; the toolbar tools with those shortcuts route through
			// ultraToolbarsManager1_ToolClick to Cut, Copy and Paste, which move only plain
			// strings.
			if (e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.V:
					case Keys.C:
					case Keys.X:
						e.Handled = true;
						return;
				}
			}

			// Shift+Insert goes through the same Paste path, so only string clipboard data is
			// inserted.
			if (e.Shift && e.KeyCode == Keys.Insert)
			{
				this.Paste();
				e.Handled = true;
			}
		}
		#endregion

		#region ultraToolbarsManager1_BeforeToolDropDown
		/// <summary>
		/// Refreshes the context menu's enabled states just before it opens: Undo and Redo follow
		/// the editor's history, and Cut and Copy need a non-empty selection.
		/// </summary>
		private void ultraToolbarsManager1_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			UltraToolbarsManager manager = sender as UltraToolbarsManager;
            string key = e.Tool.Key;
            if (key == "RichTextBoxMenu")
            {

                manager.Tools["Undo"].SharedProps.Enabled = this.formulaRichTextBox.CanUndo;
                manager.Tools["Redo"].SharedProps.Enabled = this.formulaRichTextBox.CanRedo;
                manager.Tools["Cut"].SharedProps.Enabled = this.formulaRichTextBox.SelectedText.Length > 0;
                manager.Tools["Copy"].SharedProps.Enabled = this.formulaRichTextBox.SelectedText.Length > 0;
            }
		}
		#endregion

		#region ultraToolbarsManager1_ToolClick
		/// <summary>
		/// Generated tool keys are checked first: "Operand:" tools carry a relative reference name
		/// in their Tag and "Function:" tools carry the UltraCalcFunction itself, both set when the
		/// menus were filled.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            if (e.Tool.Key.StartsWith("Operand:"))
			{
				this.InsertReferenceNameIntoFormula(e.Tool.SharedProps.Tag.ToString());
				return;
			}
            else if (e.Tool.Key.StartsWith("Function:"))
            {
				this.InsertFunction((UltraCalcFunction)e.Tool.SharedProps.Tag);
				return;
			}

			// Remaining keys are the fixed context-menu tools defined in InitializeComponent.
			switch (e.Tool.Key)
			{
				case "Cut":
					this.Cut();
					break;

				case "Copy":
					this.Copy();
					break;

				case "Paste":
					this.Paste();
					break;

				case "Undo":
					this.formulaRichTextBox.Undo();
					this.UndoButton.Enabled = this.formulaRichTextBox.CanUndo;
					break;

				case "Redo":
					this.formulaRichTextBox.Redo();
					this.RedoButton.Enabled = this.formulaRichTextBox.CanRedo;
					break;
			}
		}
		#endregion

		#region OKButton_Click
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// Uses the stored result of the last compile. In the warning, Yes accepts the formula
			// despite the error, No closes as cancelled, and Cancel keeps the dialog open for
			// editing.
			if (this.hasSyntaxError == true)
			{
				DialogResult result = UltraMessageBoxManager.Show(this,
					SR.GetString("FormulaBuilderDialog_SyntaxError_Warning"),
					SR.GetString("FormulaBuilderDialog_SyntaxError_Warning_Title"),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                switch (result)
				{
					case DialogResult.Cancel:
						return;

					case DialogResult.Yes:
						this.DialogResult = DialogResult.OK;
						this.Close();
						break;

					case DialogResult.No:
						this.DialogResult = DialogResult.Cancel;
						this.Close();
						break;
				}
			}
			else
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion

		#region CancelButton_Click
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// Defaults to Yes so an unchanged formula closes without a prompt.
			System.Windows.Forms.DialogResult result = DialogResult.Yes;
			if (this.isDirty == true)
			{
                result = UltraMessageBoxManager.Show(this,
                    SR.GetString("FormulaBuilderDialog_ConfirmCancel"),
                    SR.GetString("FormulaBuilderDialog_Cancel"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			}

			if (result == DialogResult.Yes)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}
		#endregion

		#endregion	// Event Handlers

		#region Private Methods

		#region InitializeUI

		/// <summary>
		/// The order matters: alias tables are built before any tree or menu is filled so excluded
		/// operands and functions are skipped, and the drag helpers need the filled trees.
		/// </summary>
		private void InitializeUI()
		{
			this.FunctionNameLabel.Text = string.Empty;
			this.FunctionDescriptionLabel.Text = string.Empty;

			this.BuildAliasTables();

			// Functions
			this.formulaBuilderDialogInfo.PopulateFunctionsTree(this.functionsTree);
			// The Insert Function and Insert Operand menus are shared by key with the editor's
			// context menu, so filling the root tool fills the context menu as well.
			this.formulaBuilderDialogInfo.PopulateFunctionsMenu((PopupMenuTool)this.ultraToolbarsManager1.Tools["Insert Function"]);

			// Operands
			this.formulaBuilderDialogInfo.PopulateOperandsTree(this.operandsTree);
			this.formulaBuilderDialogInfo.PopulateOperandsMenu((PopupMenuTool)this.ultraToolbarsManager1.Tools["Insert Operand"]);

			// Drag/drop helpers
			this.operandTreeDragHelper = new OperandTreeDragHelper(this.operandsTree);
			this.functionTreeDragHelper = new FunctionTreeDragHelper(this.functionsTree);

			// Formula
			this.formulaRichTextBox.Text = this.formulaBuilderDialogInfo.Formula;

			this.InitializeDialogStrings();

			this.isDirty = false;

			// Restor tree settings
			this.ReStoreTreeSettings();

			this.InitializeTabImages();
			// Tab image colours are refreshed before every tab change as well as once now.
			this.ultraTabControl1.SelectedTabChanging +=
				delegate(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e) { this.InitializeTabImages(); };
		}
		#endregion

		#region InitializeDialogStrings
		/// <summary>
		/// Replaces the designer's literal captions with localized strings from SR and sets
		/// tooltips and accessibility text; runs once, from InitializeUI.
		/// </summary>
		private void InitializeDialogStrings()
		{
			// Buttons
			this.toolTip1.SetToolTip(this.OperatorButtonAdd, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Add"));
			this.toolTip1.SetToolTip(this.OperatorButtonSubtract, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Subtract"));
			this.toolTip1.SetToolTip(this.OperatorButtonMultiply, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Multiply"));
			this.toolTip1.SetToolTip(this.OperatorButtonDivide, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Divide"));
			this.toolTip1.SetToolTip(this.OperatorButtonExponent, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Exponent"));
			this.toolTip1.SetToolTip(this.OperatorButtonPercent, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Percent"));
			this.toolTip1.SetToolTip(this.OperatorButtonConcatenate, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Concatenate"));
			this.toolTip1.SetToolTip(this.OperatorButtonEquals, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_Equals"));
			this.toolTip1.SetToolTip(this.OperatorButtonGreaterThan, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_GreaterThan"));
			this.toolTip1.SetToolTip(this.OperatorButtonLessThan, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_LessThan"));
			this.toolTip1.SetToolTip(this.OperatorButtonNotEqual, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_NotEqualTo"));
			this.toolTip1.SetToolTip(this.OperatorButtonOpenParen, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_OpenParentheses"));
			this.toolTip1.SetToolTip(this.OperatorButtonCloseParen, SR.GetString("FormulaBuilderDialog_OperandButton_ToolTip_CloseParentheses"));
			this.RedoButton.Text = SR.GetString("FormulaBuilderDialog_Redo");
			this.UndoButton.Text = SR.GetString("FormulaBuilderDialog_Undo");
			this.OKButton.Text = SR.GetString("FormulaBuilderDialog_OK");
			this.CancelBtn.Text = SR.GetString("FormulaBuilderDialog_Cancel");

			// Tabs
			this.ultraTabControl1.Tabs["OperandsTab"].Text = SR.GetString("FormulaBuilderDialog_Tab_Operands");
			this.ultraTabControl1.Tabs["FunctionsTab"].Text = SR.GetString("FormulaBuilderDialog_Tab_Functions");

			// Toolbars
			this.ultraToolbarsManager1.Tools["Cut"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Cut");
			this.ultraToolbarsManager1.Tools["Copy"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Copy");
			this.ultraToolbarsManager1.Tools["Paste"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Paste");
			this.ultraToolbarsManager1.Tools["Insert Operand"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_InsertOperand");
			this.ultraToolbarsManager1.Tools["Insert Function"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_InsertFunction");
			this.ultraToolbarsManager1.Tools["Undo"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Undo");
			this.ultraToolbarsManager1.Tools["Redo"].SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Redo");

			// Form
            this.Text = SR.GetString("FormulaBuilderDialog_Title");
			// The status bar's FormulaTarget panel shows the absolute name of the reference whose
			// formula is being edited.
			object formulaProviderReference = this.formulaBuilderDialogInfo.FormulaProviderReference;
			string formulaProviderReferenceName = this.formulaBuilderDialogInfo.GetAbsoluteName(formulaProviderReference);
			this.ultraStatusBar1.Panels["FormulaTarget"].Text = SR.GetString("FormulaBuilderDialog_FormulaTargetLabel", formulaProviderReferenceName);
			this.ClearButton.Text = SR.GetString("FormulaBuilderDialog_Clear");

			// AccesibilityObjects
			this.AccessibleName = this.Text;
			this.AccessibleDescription = SR.GetString("FormulaBuilderDialog_AccessibleDescription");

			// Toolbars
			this.ultraToolbarsManager1.Tools["Cut"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Cut_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Copy"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Copy_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Paste"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Paste_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Insert Operand"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_InsertOperand_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Insert Function"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_InsertFunction_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Undo"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Undo_AccessibleDescription");
			this.ultraToolbarsManager1.Tools["Redo"].SharedProps.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Redo_AccessibleDescription");

			// Buttons
			this.ClearButton.AccessibleName = this.ClearButton.Text;
			this.ClearButton.AccessibleDescription = SR.GetString("FormulaBuilderDialog_Clear_AccessibleDescription");
		}
		#endregion

		#region InitializeTabImages
		/// <summary>
		/// Recolors the Functions tab's embedded image so its black pixels take the tab's resolved
		/// fore colour. The colour used is stored in the bitmap's Tag; when the current image was
		/// already drawn in the same colour, the method returns without reloading.
		/// </summary>
		private void InitializeTabImages()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab functionsTab = this.ultraTabControl1.Tabs["FunctionsTab"];
			Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor;
			functionsTab.ResolveAppearance(ref appData, requestedProps);

			Bitmap existingBitmap = functionsTab.Appearance.Image as Bitmap;
			if (existingBitmap != null)
			{
				// If current color of image is the same as the image resolved ForeColor then we do not need to change the image
				if (appData.ForeColor.Equals(existingBitmap.Tag))
					return;
			}

			Type type = this.GetType();
			// Loads a fresh copy of the resource on each recolour, so replacing black always
			// starts from the unmodified image.
			System.IO.Stream stream = type.Assembly.GetManifestResourceStream("Infragistics.Win.UltraWinCalcManager.FormulaBuilder.Graphics.fx.png");
			Bitmap bitmap = (Bitmap)Image.FromStream(stream);

			// Replace black with the color resolved for the image, this will help if the application changes its appearance
			Infragistics.Win.DrawUtility.ReplaceColor(ref bitmap, Color.Black, appData.ForeColor);
			// Records the colour for the early-exit check above.
			bitmap.Tag = appData.ForeColor;

			functionsTab.Appearance.Image = bitmap;
		}
		#endregion

		#region CompileFormula
		/// <summary>
		/// Clears compilePending first so edits made after this point queue a new compile. An empty
		/// or whitespace-only formula counts as no error and shows a no-formula message; otherwise
		/// any non-empty string from the provider's compiler is shown as the error text.
		/// </summary>
		private void CompileFormula()
		{
			this.compilePending = false;
			string formula = this.Formula;
			if (formula == null || formula.Length == 0)
			{
				this.hasSyntaxError = false;
				this.formulaStatusTextBox.Text = SR.GetString("FormulaBuilderDialog_Compile_Message_NoFormula");
				return;
			}

			string syntaxError = this.formulaBuilderDialogInfo.CompileFormula(formula, true);

			this.hasSyntaxError = string.IsNullOrEmpty(syntaxError) == false;
			if (this.hasSyntaxError == true)
			{
				this.formulaStatusTextBox.Text = syntaxError;
				return;
			}
			this.formulaStatusTextBox.Text = SR.GetString("FormulaBuilderDialog_Compile_Message_Success");
		}
		#endregion

		#region InsertFunction
		/// <summary>
		/// Functions whose maximum argument count is zero are inserted directly as " name() "; any
		/// other function opens a FunctionBuilderDialog to collect arguments, and its result
		/// replaces the selection only when the user clicks OK. The child dialog is disposed on
		/// either outcome.
		/// </summary>
		private void InsertFunction(object function)
		{
			int maxArgs = this.formulaBuilderDialogInfo.GetFunctionMaxArgs(function);

			// No need to ask the user for the arguments to the function. it takes no arguments
			if (maxArgs == 0)
			{
				string niladicFunctionName = this.formulaBuilderDialogInfo.GetFunctionName(function);
				this.formulaRichTextBox.SelectedText = " " + niladicFunctionName + "() ";
				return;
			}

			FunctionBuilderDialog dialog = new FunctionBuilderDialog(this.formulaBuilderDialogInfo, function);
			DialogResult result = dialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				this.formulaRichTextBox.SelectedText = dialog.Function;
			}
			dialog.Dispose();
		}
		#endregion

		#region GetLastChar
		/// <summary>
		/// Returns the character just before the caret, or '\0' when the caret is at position zero.
		/// Example: text "a+b" with the caret at 2 returns '+'.
		/// </summary>
		private char GetLastChar()
		{
			string formula = NativeWindowMethods.GetText(this.formulaRichTextBox);
			int iIndex = this.formulaRichTextBox.SelectionStart;

			if (iIndex == 0)
				return '\0';

			char textChar = formula.Substring(this.formulaRichTextBox.SelectionStart - 1, 1).ToCharArray()[0];
			return textChar;
		}
		#endregion

		#region GetNextChar
		/// <summary>
		/// Returns the character at the caret, or '\0' when the caret is at the end of the text.
		/// Example: text "a+b" with the caret at 1 returns '+'.
		/// </summary>
		private char GetNextChar()
		{
			string formula = NativeWindowMethods.GetText(this.formulaRichTextBox);
			int maxIndex = this.formulaRichTextBox.SelectionStart;

			if (maxIndex == formula.Length)
				return '\0';

			char textChar = formula.Substring(this.formulaRichTextBox.SelectionStart, 1).ToCharArray()[0];
			return textChar;
		}
		#endregion

		#region GetSelectedFunction
		/// <summary>
		/// Uses the first selected node of the functions tree; returns null when nothing is
		/// selected or when that node is a category whose Tag is not an UltraCalcFunction.
		/// </summary>
		private UltraCalcFunction GetSelectedFunction()
		{
			UltraTree tree = this.functionsTree;
			if (tree.SelectedNodes.Count == 0)
				return null;

			UltraTreeNode node = tree.SelectedNodes[0];

			return node.Tag as UltraCalcFunction;
		}
		#endregion

		#region InsertReferenceNameIntoFormula
		/// <summary>
		/// Wraps the name in brackets with a space on each side, so "price" becomes " [price] ",
		/// replacing any selected text.
		/// </summary>
		private void InsertReferenceNameIntoFormula(string relativeReferenceName)
		{
			this.formulaRichTextBox.SelectedText = string.Format(" [{0}] ", relativeReferenceName);
			this.formulaRichTextBox.Focus();
		}
		#endregion


		#region Cut
		/// <summary>
		/// With nothing selected, Copy does nothing and assigning an empty selection leaves the
		/// text unchanged.
		/// </summary>
		private void Cut()
		{
			this.Copy();
			this.formulaRichTextBox.SelectedText = string.Empty;
		}
		#endregion

		#region Copy
		/// <summary>
		/// Puts only the selected plain text on the clipboard; an empty selection leaves the
		/// clipboard as it was.
		/// </summary>
		private void Copy()
		{
			if (this.formulaRichTextBox.SelectedText.Length > 0)
			{
				Clipboard.SetDataObject(this.formulaRichTextBox.SelectedText);
			}
		}
		#endregion

		#region Paste
		/// <summary>
		/// Only string data is inserted, so rich text formatting from other applications never
		/// reaches the editor.
		/// </summary>
		private void Paste()
		{
			if (Clipboard.GetDataObject().GetDataPresent(typeof(string)))
			{
				string clipboard = Clipboard.GetDataObject().GetData(typeof(string)) as string;
				this.formulaRichTextBox.SelectedText = clipboard;
			}
		}
		#endregion

		#region ApplySettingsFromRegistry
		/// <summary>
		/// Reads values saved by SaveSettingsToRegistry, falling back to the current value of each
		/// setting when a name is missing. CreateSubKey opens the key or creates it on first use,
		/// and the finally block closes it even if a conversion throws.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			RegistryKey rootKey = null;

			try
			{
				rootKey = Registry.CurrentUser.CreateSubKey(FormulaBuilderDialog.DESIGNER_REG_KEY);
				if (rootKey != null)
				{
					// Location
					int left = Convert.ToInt32(rootKey.GetValue("DialogX", this.Left));
					int top = Convert.ToInt32(rootKey.GetValue("DialogY", this.Top));

					Point p = new Point(left, top);
					// Screen.FromPoint returns the nearest screen even for a point outside every
					// screen, so Contains checks that the saved corner is really visible;
					// otherwise the dialog moves to (0, 0).
					Screen screen = Screen.FromPoint(p);
					if (screen.Bounds.Contains(p))
                        this.Location = p;
					else
						this.Location = new Point(0, 0);

					// Size
					int width = Convert.ToInt32(rootKey.GetValue("DialogWidth", this.Width));
					int height = Convert.ToInt32(rootKey.GetValue("DialogHeight", this.Height));
					// Width and height were stored as client size, so they are applied as client
					// size.
					this.ClientSize = new Size(width, height);

					// Splitters
					left = Convert.ToInt32(rootKey.GetValue("SplitterMainPosition", this.splitterMain.SplitPosition));
					this.splitterMain.SplitPosition = left;
					left = Convert.ToInt32(rootKey.GetValue("SplitterFunctionsPosition", this.splitterFunctions.SplitPosition));
					this.splitterFunctions.SplitPosition = left;
				}
			}
			finally
			{
				if (rootKey != null)
					rootKey.Close();
			}
		}
		#endregion

		#region SaveSettingsToRegistry
		/// <summary>
		/// Mirrors ApplySettingsFromRegistry: the value names and the use of client size must stay
		/// in step between the two methods.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			RegistryKey rootKey = null;

			try
			{
				rootKey = Registry.CurrentUser.CreateSubKey(FormulaBuilderDialog.DESIGNER_REG_KEY);
				if (rootKey != null)
				{
					// Location
					rootKey.SetValue("DialogX", this.Location.X);
					rootKey.SetValue("DialogY", this.Location.Y);

					// Size
					rootKey.SetValue("DialogWidth", this.ClientSize.Width);
					rootKey.SetValue("DialogHeight", this.ClientSize.Height);

					// Splitters
					rootKey.SetValue("SplitterMainPosition", this.splitterMain.SplitPosition);
					rootKey.SetValue("SplitterFunctionsPosition", this.splitterFunctions.SplitPosition);
				}
			}
			finally
			{
				if (rootKey != null)
					rootKey.Close();
			}
		}
		#endregion

		#region StoreTreeSettings
		/// <summary>
		/// The state managers live in static fields on FormulaUITypeEditor, so expansion state
		/// carries over to the next dialog opened in the same process; each is created on first
		/// store.
		/// </summary>
		private void StoreTreeSettings()
		{
			if (FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager == null)
				FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager = new TreeStateManager();

			FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager.Store(this.functionsTree);

			if (FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager == null)
				FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager = new TreeStateManager();

			FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager.Store(this.operandsTree);
		}
		#endregion

		#region ReStoreTreeSettings
		/// <summary>
		/// On the first dialog of a process the managers are still null and the trees keep their
		/// default expansion.
		/// </summary>
		private void ReStoreTreeSettings()
		{
			if (FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager != null)
				FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager.ReStore(this.functionsTree);

			if (FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager != null)
				FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager.ReStore(this.operandsTree);
		}
		#endregion

		#region VerifyButtonEnabledStates
		private void VerifyButtonEnabledStates()
		{
			this.UndoButton.Enabled = this.formulaRichTextBox.CanUndo;
			this.RedoButton.Enabled = this.formulaRichTextBox.CanRedo;
		}
		#endregion

		#region BuildAliasTables
		/// <summary>
		/// References are processed before functions; both only record exclusions in the alias
		/// manager, which the populate methods consult afterwards.
		/// </summary>
		private void BuildAliasTables()
		{
			this.BuildReferenceAliasTable(null);
			this.BuildFunctionAliasTable();
		}
		#endregion

		#region BuildReferenceAliasTable
		/// <summary>
		/// Walks the alias manager's reference tree depth first, starting from its roots when
		/// parentNode is null, and raises OperandInitializing once for every node. A handler that
		/// sets Cancel excludes that node; the walk still descends into it, so each descendant gets
		/// its own event.
		/// </summary>
		private void BuildReferenceAliasTable(ReferenceNode parentNode)
		{
            ReferenceNode[] children = null;
			AliasManager aliasManager = this.formulaBuilderDialogInfo.AliasManager;

            if (parentNode == null)
            {
                // top-level reference
                if (aliasManager != null)
                    children = aliasManager.refTree;
            }
            else
                children = parentNode.ChildReferences;

            if (children == null || children.Length == 0)
                return;

            foreach (ReferenceNode child in children)
            {
				// Nodes without a reference pass their resolved display name to the event in place
				// of a reference context.
				object reference;
				if (child.Reference == null)
					reference = child.DisplayNameResolved;
				else
					reference = child.Reference.Context;

				OperandInitializingEventArgs eventArgs = new OperandInitializingEventArgs(child.DisplayNameResolved, reference, this.formulaBuilderDialogInfo.FormulaProvider);
				this.OnOperandInitializing(eventArgs);

				if (eventArgs.Cancel == true)
				{
					if (aliasManager != null)
						aliasManager.AddExclude(child);
				}

				this.BuildReferenceAliasTable(child);
            }
		}
		#endregion

		#region BuildFunctionAliasTable
		/// <summary>
		/// Raises FunctionInitializing once for every function the provider reports; a cancelled
		/// event excludes that function from the trees and menus built later. Each item must be an
		/// UltraCalcFunction, since the cast throws otherwise.
		/// </summary>
		private void BuildFunctionAliasTable()
		{
			AliasManager aliasManager = this.formulaBuilderDialogInfo.AliasManager;
			if (aliasManager == null)
				return;

            object[] functions = this.formulaBuilderDialogInfo.GetAllFunctions();

			foreach (object item in functions)
			{
				UltraCalcFunction function = (UltraCalcFunction)item;

				FunctionInitializingEventArgs eventArgs = new FunctionInitializingEventArgs(function, this.formulaBuilderDialogInfo.FormulaProvider);
				this.OnFunctionInitializing(eventArgs);

				if (eventArgs.Cancel == true)
					aliasManager.AddExclude(function);
			}
		}
		#endregion

		#region GetOperandNodeImage
		/// <summary>
		/// Returns either an Image for custom references, taken from the reference context's
		/// toolbox bitmap, or an integer index into the image list of the tree or toolbar that
		/// shows the node. Unknown node types and custom references without a context return null.
		/// </summary>
		internal static object GetOperandNodeImage(ReferenceNode refNode)
		{
			switch (refNode.ReferenceNodeType)
			{
				case ReferenceNodeType.CustomReference:
					if (refNode.Reference == null || refNode.Reference.Context == null)
						return null;

                    Image image = FormulaBuilderDialog.GetToolboxBitmap(refNode.Reference.Context.GetType());
                    return image;

				case ReferenceNodeType.Group:
					return 1;

				case ReferenceNodeType.GroupedCollection:
					return 3;

				case ReferenceNodeType.IndexerReference:
					return 0;

				case ReferenceNodeType.SimpleReference:
					return 2;

				case ReferenceNodeType.Member:
					return 5;

				case ReferenceNodeType.Row:
					return 4;
			}

			return null;
		}
		#endregion

        #region GetRelativeReferenceName
        /// <summary>
        /// Builds the shortest name by which relativeReference can be written from baseReference.
        /// Identical references give the element name; siblings with more than one tuple and the
        /// same Parent give the other's element name. Otherwise the common leading tuples are
        /// removed and one "../" is added per remaining base tuple. For example, if //a/b/c and
        /// //a/d/e parse into tuples a,b,c and a,d,e, the common parent is //a, the base remainder
        /// b/c has two tuples, and the result is ../../d/e.
        /// </summary>
        internal static string GetRelativeReferenceName(IUltraCalcReference baseReference, IUltraCalcReference relativeReference)
        {
            if (baseReference == relativeReference)
                return baseReference.ElementName;


            // Names are lowercased before comparing, so any result from the steps below is
            // lowercase.
            string baseName = baseReference.AbsoluteName.ToLower();
            RefParser baseParser = new RefParser(baseName);

            string relativeName = relativeReference.AbsoluteName.ToLower();
            RefParser relativeParser = new RefParser(relativeName);

            // If these are siblings and therefore the only part that differs 
            // is the last element, we know that we've found the relative name already.
            if (baseParser.TupleCount > 1 &&
                relativeParser.TupleCount > 1 &&
                baseReference.Parent == relativeReference.Parent)
            {
                return relativeReference.ElementName;
            }


            // find out how many match at the beginning
            int matchingIndex = -1;
            int iLen = System.Math.Min(baseParser.TupleCount, relativeParser.TupleCount);
            for (int i = 0; i < iLen; i++)
            {
                if (baseParser[i].Name != relativeParser[i].Name)
                    break;

                matchingIndex = i;
            }

            // No leading tuple in common: the relative reference's absolute name is returned
            // unchanged.
            if (matchingIndex == -1)
                return relativeReference.AbsoluteName;

            // build up the absolute path to the common parent
            StringBuilder absoluteParentName = new StringBuilder();
            for (int i = 0; i <= matchingIndex; i++)
            {
                if (i == 0)
                    absoluteParentName.Append("//");
                else
                    absoluteParentName.Append("/");

                absoluteParentName.Append(baseParser[i]);
            }

            string commonParent = absoluteParentName.ToString().ToLower();

            // remove the common parent from the absolute names
            baseName = baseName.Replace(commonParent, string.Empty);
            if (baseName.StartsWith("/"))
                baseName = baseName.Substring(1);

            relativeName = relativeName.Replace(commonParent, string.Empty);
            if (relativeName.StartsWith("/"))
                relativeName = relativeName.Substring(1);

            // The builder is reused for the result after the common-parent string has been taken
            // from it.
            absoluteParentName.Length = 0;

            // parse the first path to determine how many '..' are required to get 
            // back down to the common parent
            if (baseName.Length > 0)
            {
                baseParser = new RefParser(baseName);
                for (int i = 0; i < baseParser.TupleCount; i++)
                    absoluteParentName.Append("../");
            }

            absoluteParentName.Append(relativeName);

            return absoluteParentName.ToString();
        }
        #endregion //GetRelativeReferenceName	

		#region IsReferenceSimple
		/// <summary>
		/// True only when the provider is a NamedReference or a CalcSettings instance.
		/// </summary>
		private static bool IsReferenceSimple(IFormulaProvider formulaProvider)
		{
			return formulaProvider is Infragistics.Win.UltraWinCalcManager.NamedReference ||
				formulaProvider is Infragistics.Win.UltraWinCalcManager.CalcSettings;
		}
		#endregion

		#region GetToolboxBitmap
        /// <summary>
        /// Prefers ToolboxBitmapAttribute images, inherited ones included; with several attributes
        /// the last one's image is kept. Without an attribute it looks for a resource named after
        /// the type's full name plus ".bmp" in the type's assembly. Bitmaps are made transparent
        /// before being returned; null means no image was found.
        /// </summary>
        internal static Image GetToolboxBitmap(System.Type type)
        {
            Image image = null;

            object[] customAttributes = type.GetCustomAttributes(typeof(System.Drawing.ToolboxBitmapAttribute), true);
            if (customAttributes != null && customAttributes.Length > 0)
            {
                foreach (System.Drawing.ToolboxBitmapAttribute tba in customAttributes)
                {
                    image = tba.GetImage(type);
                }
            }
            else
            {
                string iconName = type.FullName + ".bmp";
                System.IO.Stream stream = type.Assembly.GetManifestResourceStream(iconName);
                if (stream != null)
                    image = Image.FromStream(stream);
            }

            if (image == null)
                return null;

			if (image is System.Drawing.Bitmap)
			    ((System.Drawing.Bitmap)image).MakeTransparent();

            return image;
		}

		#endregion //GetToolboxBitmap	

		#region Event Methods

		#region Event Helpers

		#region OnOperandInitializing
		/// <summary>
		/// Handlers are looked up in the component's Events list on each call, so subscribing after
		/// creation still takes effect for the next initialization.
		/// </summary>
		protected virtual void OnOperandInitializing(OperandInitializingEventArgs e)
		{
			OperandInitializingEventHandler eventHandler = (OperandInitializingEventHandler)this.Events[EventOperandInitializing];
			if (eventHandler != null)
				eventHandler(this, e);
		}
		#endregion

		#region OnFunctionInitializing
		protected virtual void OnFunctionInitializing(FunctionInitializingEventArgs e)
		{
			FunctionInitializingEventHandler eventHandler = (FunctionInitializingEventHandler)this.Events[EventFunctionInitializing];
			if (eventHandler != null)
				eventHandler(this, e);
		}
		#endregion

		#endregion	// Event Helpers

		#region OperandInitializing
		/// <summary>
		/// Occurs when the formula builder is initializing operands. It is called on every formula reference recursively.
		/// </summary>
		[LocalizedDescription("LD_FormulaBuilderDialog_E_OperandInitializing")]
		public event OperandInitializingEventHandler OperandInitializing
		{
			// Handlers must be attached before the dialog loads, because both events are raised
			// only from InitializeUI during Load.
			add { this.Events.AddHandler(EventOperandInitializing, value); }
			remove { this.Events.RemoveHandler(EventOperandInitializing, value); }
		}
		#endregion

		#region FunctionInitializing
		/// <summary>
		/// Occurs when the formula builder is initializing functions. It is called on every formula function.
		/// </summary>
		[LocalizedDescription("LD_FormulaBuilderDialog_E_FunctionInitializing")]
		public event FunctionInitializingEventHandler FunctionInitializing
		{
			add { this.Events.AddHandler(EventFunctionInitializing, value); }
			remove { this.Events.RemoveHandler(EventFunctionInitializing, value); }
		}
		#endregion

		#endregion	// Event Methods

		#endregion // Private Methods

		#region FormulaBuilderDialogInfo

		/// <summary>
		/// Adapter from an IFormulaProvider and its calc manager to IFormulaBuilderDialogInfo. It
		/// compiles against a chosen reference, reads the function catalog and reference tree from
		/// the calc manager as IFormulaBuilderInfo, and fills the dialog's trees and menus while
		/// skipping whatever the alias manager has excluded.
		/// </summary>
		internal class FormulaBuilderDialogInfo : IFormulaBuilderDialogInfo
		{
			#region Private Members

			private bool showHelpLinks;
			private IUltraCalcReference compileReference;
			private IFormulaBuilderInfo designInfo;
			internal IFormulaProvider formulaProvider;
			/// <summary>
			/// Built by InitializeAliasManager; every populate and Add method reads it and fails
			/// with a null reference if called before that.
			/// </summary>
			private AliasManager aliasManager;
			
			/// <summary>
			/// Static counter that makes generated toolbar keys unique within a toolbars manager.
			/// PopulateOperandsMenu resets it to zero, but the "Function:" and "Operand:" prefixes
			/// keep keys from colliding even when the numbers repeat.
			/// </summary>
			internal static int nextToolKey = 0;

			#endregion //Private Members

			#region Constructor

			public FormulaBuilderDialogInfo(IFormulaProvider formulaProvider,
				bool showHelpLinks,
				IUltraCalcReference compileReference)
			{
				this.showHelpLinks = showHelpLinks;
				this.formulaProvider = formulaProvider;
				// Null when the calc manager does not implement IFormulaBuilderInfo; all catalog
				// and reference-tree lookups go through this field.
				designInfo = this.formulaProvider.CalcManager as IFormulaBuilderInfo;

				this.compileReference = compileReference == null ? this.formulaProvider.Reference : compileReference;
			}

			#endregion //Constructor

			#region Methods

			#region Private/Internal Methods

			#region AddFunctionMenus

			/// <summary>
			/// Adds one bold button per non-excluded function to the category menu, tagged with the
			/// function so the ToolClick handler can insert it. Functions from the assembly that
			/// defines UltraCalcManager get image index 1 and all others index 4.
			/// </summary>
			public void AddFunctionMenus(PopupMenuTool categoryMenu, Object[] functions)
			{
				foreach (UltraCalcFunction ucf in functions)
				{
					if (aliasManager.IsExcluded(ucf) == true)
						continue;

					string toolKey = "Function:" + nextToolKey.ToString();
					nextToolKey++;

					ButtonTool tool = new ButtonTool(toolKey);
					tool.SharedProps.Caption = ucf.Name;
					tool.SharedProps.AppearancesSmall.Appearance.FontData.Bold = DefaultableBoolean.True;
					if (ucf.GetType().Assembly == typeof(UltraCalcManager).Assembly)
						tool.SharedProps.AppearancesSmall.Appearance.Image = 1;
					else
						tool.SharedProps.AppearancesSmall.Appearance.Image = 4;

					// The tool must first be registered with the toolbars manager; the category
					// menu then adds an instance of it by key.
					categoryMenu.ToolbarsManager.Tools.Add(tool);
					categoryMenu.Tools.AddTool(tool.Key);

					tool.SharedProps.Tag = ucf;
				}
			}
			#endregion

			#region AddFunctionNodes

			/// <summary>
			/// Tree counterpart of AddFunctionMenus: each non-excluded function becomes a bold leaf
			/// node whose Tag holds the function, which the dialog's select, double-click, Enter
			/// and drag handlers read back.
			/// </summary>
			public void AddFunctionNodes(UltraTreeNode categoryNode, Object[] functions)
			{
				foreach (UltraCalcFunction ucf in functions)
				{
					if (aliasManager.IsExcluded(ucf) == true)
						continue;

					UltraTreeNode node = categoryNode.Nodes.Add(null, ucf.Name);
					node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
					if (ucf.GetType().Assembly == typeof(UltraCalcManager).Assembly)
						node.Override.NodeAppearance.Image = 1;
					else
						node.Override.NodeAppearance.Image = 4;
					node.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
					node.Override.NodeDoubleClickAction = NodeDoubleClickAction.ToggleExpansion;
					node.Tag = ucf;
				}
			}
			#endregion

			#region AddOperandMenuItem

			/// <summary>
			/// Recursively mirrors the reference tree in the Insert Operand menu. Nodes with
			/// children become submenus, data-reference leaves become buttons, and other leaves are
			/// skipped. Data-reference tools carry their name relative to the target reference in
			/// Tag, which the "Operand:" branch of ToolClick inserts.
			/// </summary>
			public void AddOperandMenuItem(PopupMenuTool parentMenu, Object refNode, Object reference)
			{
				ReferenceNode refTreeNode = (ReferenceNode)refNode;
				if (aliasManager.IsExcluded(refTreeNode) == true)
                    return;

				ToolBase tool = null;

                string toolKey = "Operand:" + nextToolKey.ToString();
                // The counter advances before the early return below, so skipped leaves leave gaps
                // in the numbering without harm.
                nextToolKey++;

				if (refTreeNode.ChildReferences != null && refTreeNode.ChildReferences.Length > 0)
					tool = new PopupMenuTool(toolKey);
				else if (refTreeNode.IsDataReference == false)
					return;
				else
					tool = new ButtonTool(toolKey);

				parentMenu.ToolbarsManager.Tools.Add(tool);

				tool.SharedProps.Caption = refTreeNode.DisplayNameResolved;
				
				parentMenu.Tools.AddTool( toolKey );
	
				if (refTreeNode.IsDataReference == true && refTreeNode.Reference != null)
				{
					// Style reference pieces themselves in bold
					tool.SharedProps.AppearancesSmall.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
					string relativeReferenceName = FormulaBuilderDialog.GetRelativeReferenceName((IUltraCalcReference)reference, refTreeNode.Reference);
					tool.SharedProps.Tag = relativeReferenceName;
				}

				tool.SharedProps.AppearancesSmall.Appearance.Image = GetOperandNodeImage(refTreeNode);

				// Gray out self reference nodes
				if (refTreeNode.Reference == reference)
				{
					if (tool is PopupMenuTool)
						tool.SharedProps.AppearancesSmall.Appearance.ForeColor = SystemColors.GrayText;
					else
						tool.SharedProps.Enabled = false;
				}

				if (refTreeNode.ChildReferences != null && refTreeNode.ChildReferences.Length > 0)
				{
					foreach (ReferenceNode child in refTreeNode.ChildReferences)
						AddOperandMenuItem((PopupMenuTool)tool, child, reference);
				}
			}
			#endregion

			#region AddOperandNode

			/// <summary>
			/// Adds a reference node at the tree's root level and recurses into its children
			/// through the node overload below; the two overloads have the same body and changes
			/// must be made to both. Data references other than the target become ReferenceTreeNode
			/// nodes carrying their relative name; other nodes are added as plain nodes only if
			/// they have a reference or AreExcluded reports false for their children.
			/// </summary>
			public void AddOperandNode(UltraTree tree, Object refNode, Object reference)
			{
				ReferenceNode refTreeNode = (ReferenceNode)refNode;
				if (aliasManager.IsExcluded(refTreeNode) == true)
					return;

				UltraTreeNode node = null;

				string displayName = GetReferenceDisplayName(refTreeNode);

				if (refTreeNode.IsDataReference == true && refTreeNode.Reference != reference)
				{
					string relativeReferenceName = FormulaBuilderDialog.GetRelativeReferenceName((IUltraCalcReference)reference, refTreeNode.Reference);
					ReferenceTreeNode refNodeInfo = new ReferenceTreeNode(displayName, refTreeNode.Reference, relativeReferenceName);

					node = refNodeInfo;
					tree.Nodes.Add(node);
				}
				else if (refTreeNode.Reference != null || !aliasManager.AreExcluded(refTreeNode.ChildReferences))
					node = tree.Nodes.Add(string.Empty, displayName);

				// Neither condition held, so the node and its whole subtree are left out.
				if (node == null)
					return;


				if (refTreeNode.IsDataReference == true && refTreeNode.Reference != null)
				{
					// Style reference pieces themselves in bold
					node.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				}

				node.Override.NodeAppearance.Image = GetOperandNodeImage(refTreeNode);

				// Create child path nodes
				ReferenceNode[] children = refTreeNode.ChildReferences;

                // The target itself stays expandable but grayed when it has children, and is
                // disabled when it is a leaf.
                if (children != null && children.Length > 0)
                {
                    // Gray out self reference nodes
                    if (refTreeNode.Reference == reference)
                        node.Override.NodeAppearance.ForeColor = SystemColors.GrayText;

                    foreach (ReferenceNode childRefNode in children)
                        this.AddOperandNode(node, childRefNode, reference);
				}
				else
				{
					// Gray out self reference nodes
					if (refTreeNode.Reference == reference)
						node.Enabled = false;
				}
			}
			#endregion

			#region AddOperandNode

			/// <summary>
			/// Child-level twin of the root overload above, adding to parentNode instead of to the
			/// tree.
			/// </summary>
			public void AddOperandNode(UltraTreeNode parentNode, Object refNode, Object reference)
			{
				ReferenceNode refTreeNode = (ReferenceNode)refNode;
				if (aliasManager.IsExcluded(refTreeNode) == true)
					return;

				UltraTreeNode node = null;

				string displayName = this.GetReferenceDisplayName(refNode);

				if (refTreeNode.IsDataReference == true && refTreeNode.Reference != reference)
				{
					string relativeReferenceName = FormulaBuilderDialog.GetRelativeReferenceName((IUltraCalcReference)reference, refTreeNode.Reference);
					ReferenceTreeNode refNodeInfo = new ReferenceTreeNode(displayName, refTreeNode.Reference, relativeReferenceName);

					node = refNodeInfo;
					parentNode.Nodes.Add(node);
				}
				else if (refTreeNode.Reference != null || !aliasManager.AreExcluded(refTreeNode.ChildReferences))
					node = parentNode.Nodes.Add(string.Empty, displayName);

				if (node == null)
					return;


				if (refTreeNode.IsDataReference == true && refTreeNode.Reference != null)
				{
					// Style reference pieces themselves in bold
					node.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				}

				node.Override.NodeAppearance.Image = GetOperandNodeImage(refTreeNode);

				// Create child path nodes
				ReferenceNode[] children = refTreeNode.ChildReferences;

                if (children != null && children.Length > 0)
                {
                    // Gray out self reference nodes
                    if (refTreeNode.Reference == reference)
                        node.Override.NodeAppearance.ForeColor = SystemColors.GrayText;

                    foreach (ReferenceNode childRefNode in children)
                        this.AddOperandNode(node, childRefNode, reference);
				}
				else
				{
					// Gray out self reference nodes
					if (refTreeNode.Reference == reference)
						node.Enabled = false;
				}
			}
			#endregion

			#endregion

			#region IFormulaBuilderDialogInfo Members

			#region AliasManager
			AliasManager IFormulaBuilderDialogInfo.AliasManager
			{
				get { return this.aliasManager; }
			}
			#endregion

			#region CompileFormula
			/// <summary>
			/// Always compiles against the compile reference chosen in the constructor; returns the
			/// syntax error text, or null when the formula compiled cleanly.
			/// </summary>
			string IFormulaBuilderDialogInfo.CompileFormula(string formula, bool suppressSyntaxErrorEvent)
			{
				IUltraCalcFormula compiledFormula = this.formulaProvider.CalcManager.CompileFormula(this.compileReference, formula, true);
				if (compiledFormula.HasSyntaxError)
					return compiledFormula.SyntaxError;

				return null;
			}
			#endregion 

			#region Formula
			string IFormulaBuilderDialogInfo.Formula
			{
				get { return this.formulaProvider.Formula; }
			} 
			#endregion

			#region FormulaDialogReferenceNode
			/// <summary>
			/// Extra root node supplied only by providers that implement IFormulaProviderEx; null
			/// for all others, in which case only the alias manager's roots are shown.
			/// </summary>
			public object FormulaDialogReferenceNode
			{
				get
				{
					if (!(this.formulaProvider is IFormulaProviderEx))
						return null;

					return ((IFormulaProviderEx)this.formulaProvider).FormulaDialogReferenceNode;
				}
			}
			#endregion

			#region FormulaProvider
			IFormulaProvider IFormulaBuilderDialogInfo.FormulaProvider
			{
				get { return this.formulaProvider; }
			} 
			#endregion

			#region FormulaProviderReference
			public object FormulaProviderReference
			{
				get { return this.formulaProvider.Reference; }
			} 
			#endregion

			#region GetAbsoluteName
			/// <summary>
			/// The argument must implement IUltraCalcReference; the cast throws otherwise.
			/// </summary>
			public string GetAbsoluteName(object reference)
			{
				return ((IUltraCalcReference)reference).AbsoluteName;
			}
			#endregion

			#region GetAllFunctions
			/// <summary>
			/// The accessors below cast their object argument to UltraCalcFunction or ReferenceNode
			/// and throw on any other type.
			/// </summary>
			public object[] GetAllFunctions()
			{
				object[] functions = this.designInfo.GetAllFunctions();
				return functions;
			}
			#endregion

			#region GetFunctionArgList
			public string[] GetFunctionArgList(object function)
			{
				return ((UltraCalcFunction)function).ArgList;
			}
			#endregion

            #region GetFunctionArgDescriptors

            public string[] GetFunctionArgDescriptors(object function)
            {
                return ((UltraCalcFunction)function).ArgDescriptors;
            }
            #endregion

			#region GetFunctionDescription
			public string GetFunctionDescription(object function)
			{
				return ((UltraCalcFunction)function).Description;
			}
			#endregion

			#region GetFunctionHelpUrl
			public string GetFunctionHelpUrl(object function)
			{
				return ((UltraCalcFunction)function).HelpURL;
			}
			#endregion

			#region GetFunctionMaxArgs
			public int GetFunctionMaxArgs(object function)
			{
				return ((UltraCalcFunction)function).MaxArgs;
			}
			#endregion

			#region GetFunctionMinArgs
			public int GetFunctionMinArgs(object function)
			{
				return ((UltraCalcFunction)function).MinArgs;
			}
			#endregion

			#region GetFunctionName
			public string GetFunctionName(object function)
			{
				return ((UltraCalcFunction)function).Name;
			}
			#endregion

			#region GetFunctions
			public object[] GetFunctions(string category)
			{
				object[] functions = this.designInfo.GetFunctions(category);
				return functions;
			}
			#endregion

            #region GetReferenceDisplayName
			public string GetReferenceDisplayName(object refNode)
			{
				return ((ReferenceNode)refNode).DisplayNameResolved;
			}
			#endregion

			#region GetReferenceTree
			public object[] GetReferenceTree()
			{
				object[] tree = this.designInfo.GetReferenceTree();
				return tree;
			}
			#endregion

			#region GetUnassignedFunctions
			public object[] GetUnassignedFunctions()
			{
				object[] functions = this.designInfo.GetUnassignedFunctions();
				return functions;
			}
			#endregion

			#region GetUniqueFunctionCategories
			public string[] GetUniqueFunctionCategories()
			{
				return this.designInfo.GetUniqueFunctionCategories();
			}
			#endregion

			#region InitializeAliasManager

			/// <summary>
			/// Wraps the calc manager's reference tree in a new AliasManager; must run before
			/// BuildAliasTables and every populate method, and each call replaces any earlier
			/// manager and its exclusions.
			/// </summary>
			void IFormulaBuilderDialogInfo.InitializeAliasManager()
			{
				object[] refTree = this.GetReferenceTree();
				ReferenceNode[] refNodes = this.ConvertToReferenceNodes(refTree);
				this.aliasManager = new AliasManager(refNodes);
			}

			#endregion

			#region PopulateFunctionsMenu
			/// <summary>
			/// Rebuilds the Insert Function menu: an "All" submenu that is always added, an
			/// "Unassigned" submenu only when such functions exist, then one submenu per remaining
			/// category with keys "BIF:" plus its name. Categories named like the All or Unassigned
			/// entries are skipped so their keys and captions are not duplicated.
			/// </summary>
			void IFormulaBuilderDialogInfo.PopulateFunctionsMenu(PopupMenuTool menu)
			{
				PopupMenuTool category = null;

				menu.Tools.Clear();

				// "All" category
				PopupMenuTool allCategory = new PopupMenuTool("BIF:All");
				menu.ToolbarsManager.Tools.Add(allCategory);
				menu.Tools.AddTool( allCategory.Key );
				allCategory.SharedProps.Caption = FormulaUITypeEditor.FunctionAllCategoryName;
				allCategory.SharedProps.AppearancesSmall.Appearance.Image = 0;
				this.AddFunctionMenus(allCategory, this.GetAllFunctions());

				// "Unassigned" category - don't add this if there are not unassigned functions
				object[] unassignedFunctions = this.GetUnassignedFunctions();

				if(unassignedFunctions.Length > 0)
				{
					PopupMenuTool unassignedCategory = new PopupMenuTool("BIF:Unassigned");
					menu.ToolbarsManager.Tools.Add(unassignedCategory);
					menu.Tools.AddTool( unassignedCategory.Key );
					unassignedCategory.SharedProps.Caption = FormulaUITypeEditor.FunctionUnassignedCategoryName;
					unassignedCategory.SharedProps.AppearancesSmall.Appearance.Image = 3;
					this.AddFunctionMenus(unassignedCategory, unassignedFunctions);
				}

				// Other categories
				string[] categories = this.GetUniqueFunctionCategories();

				foreach (string cat in categories)
				{
					if (cat == FormulaUITypeEditor.FunctionAllCategoryName ||
						cat == FormulaUITypeEditor.FunctionUnassignedCategoryName)
						continue;

					category = new PopupMenuTool("BIF:" + cat);
					menu.ToolbarsManager.Tools.Add(category);
					menu.Tools.AddTool( category.Key );
					category.SharedProps.Caption = cat;
					category.SharedProps.AppearancesSmall.Appearance.Image = 2;
					this.AddFunctionMenus(category, this.GetFunctions(cat));
				}
			}
			#endregion

			#region PopulateFunctionsTree
			/// <summary>
			/// Tree version of PopulateFunctionsMenu, but every category, "All" included, is left
			/// out when AreExcluded reports true for its functions. Category nodes have no Tag,
			/// which is how the dialog's handlers tell them from function nodes. Extended auto-drag
			/// selection lets function nodes be dragged into the editor.
			/// </summary>
			public void PopulateFunctionsTree(UltraTree tree)
			{
				UltraTreeNode category = null;

				tree.Override.SelectionType = SelectType.ExtendedAutoDrag;
				tree.Override.Sort = SortType.Ascending;

				tree.Nodes.Clear();

				// "All" category
                object[] allFunctions = this.GetAllFunctions();
                UltraCalcFunction[] ucfFunctions = this.ConvertToUltraCalcFunctions(allFunctions);
                if (!aliasManager.AreExcluded(ucfFunctions))
                {
                    UltraTreeNode allCategory = tree.Nodes.Add("BIF:All", FormulaUITypeEditor.FunctionAllCategoryName);
                    allCategory.Override.NodeAppearance.Image = 0;
                    this.AddFunctionNodes(allCategory, allFunctions);
                }
				// "Unassigned" category - don't add this if there are not unassigned functions
				object[] unassignedFunctions = this.GetUnassignedFunctions();

				if(unassignedFunctions.Length > 0)
				{
                    ucfFunctions = this.ConvertToUltraCalcFunctions(unassignedFunctions);
                    if (!aliasManager.AreExcluded(ucfFunctions))
                    {
                        UltraTreeNode unassignedCategory = tree.Nodes.Add("BIF:Unassigned", FormulaUITypeEditor.FunctionUnassignedCategoryName);
                        unassignedCategory.Override.NodeAppearance.Image = 3;
                        this.AddFunctionNodes(unassignedCategory, unassignedFunctions);
                    }
				}

				// Other categories
				string[] categories = this.GetUniqueFunctionCategories();

				foreach (string cat in categories)
				{
					if (cat == FormulaUITypeEditor.FunctionAllCategoryName ||
						cat == FormulaUITypeEditor.FunctionUnassignedCategoryName)
						continue;

                    object[] functions = this.GetFunctions(cat);
                    ucfFunctions = this.ConvertToUltraCalcFunctions(functions);
                    if (!aliasManager.AreExcluded(ucfFunctions))
                    {
                        category = tree.Nodes.Add("BIF:" + cat, cat);
                        category.Override.NodeAppearance.Image = 2;
                        this.AddFunctionNodes(category, functions);
                    }
				}
			}
			#endregion

            #region ConvertToUltraCalcFunctions
            /// <summary>
            /// Casts each element with Array.ConvertAll; an element of any other type throws
            /// InvalidCastException.
            /// </summary>
            private UltraCalcFunction[] ConvertToUltraCalcFunctions(object[] functions)
            {
                return Array.ConvertAll<object, UltraCalcFunction>(functions, delegate(object item)
                {
                    return (UltraCalcFunction)item;
                });
            }
            #endregion //ConvertToUltraCalcFunctions

            #region ConvertToReferenceNodes
            private ReferenceNode[] ConvertToReferenceNodes(object[] referenceNodes)
            {
                return Array.ConvertAll<object, ReferenceNode>(referenceNodes, delegate(object item)
                {
                    return (ReferenceNode)item;
                });
            }
            #endregion // ConvertToReferenceNodes

			#region PopulateOperandsMenu
			/// <summary>
			/// Resets the key counter, clears the menu, and adds the provider's extra reference
			/// node, when there is one, ahead of the alias manager's roots, so it appears first.
			/// </summary>
			void IFormulaBuilderDialogInfo.PopulateOperandsMenu(PopupMenuTool menu)
			{
				nextToolKey = 0;
				ReferenceNode[] refNodes = this.aliasManager.refTree;

                menu.Tools.Clear();

                object reference = this.FormulaProviderReference;
                object refNode = this.FormulaDialogReferenceNode;

                if (refNode != null)
                    AddOperandMenuItem(menu, refNode, reference);

				foreach (ReferenceNode refNode2 in refNodes)
					this.AddOperandMenuItem(menu, refNode2, reference);
			}
			#endregion

			#region PopulateOperandsTree
			/// <summary>
			/// Root nodes are left unsorted so they keep the provider's order with the extra
			/// reference node first, while every deeper level sorts ascending.
			/// </summary>
			void IFormulaBuilderDialogInfo.PopulateOperandsTree(UltraTree tree)
			{
				ReferenceNode[] refNodes = this.aliasManager.refTree;

				tree.NodeLevelOverrides[0].Sort = Infragistics.Win.UltraWinTree.SortType.None;
				tree.Override.Sort = SortType.Ascending;
				tree.Override.SelectionType = SelectType.ExtendedAutoDrag;

				tree.Nodes.Clear();

				IFormulaBuilderDialogInfo dialogUtility = this;
				object reference = dialogUtility.FormulaProviderReference;
				object refObject = dialogUtility.FormulaDialogReferenceNode;
				if (refObject != null)
					this.AddOperandNode(tree, refObject, reference);

				foreach (ReferenceNode referenceNode in refNodes)
					this.AddOperandNode(tree, referenceNode, reference);
			}
            #endregion //PopulateOperandsTree

			#region ShowHelpLinks
			/// <summary>
			/// Gets a value indicating whether help links are displayed in the formula builder dialog.
			/// </summary>
			bool IFormulaBuilderDialogInfo.ShowHelpLinks
			{
				get { return this.showHelpLinks; }
			} 
			#endregion

			#endregion

			#endregion //Methods
		} 
		#endregion //FormulaBuilderDialogInfo
	}
}
