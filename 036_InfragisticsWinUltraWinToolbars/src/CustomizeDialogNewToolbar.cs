/*
 * Shows a small dialog for adding a toolbar to the toolbars manager passed to the constructor: the
 * user names it and picks a docked location and, in design mode, a toolbar type. The constructor
 * localizes the captions, hides the type panel outside design mode and shrinks the form to fit the
 * panels left. On load the default name gets the first free numeric suffix and both combos are
 * filled. OK checks the name and type, creates and adds the toolbar, and closes with
 * DialogResult.OK; the caller then reads NewToolbar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialogNewToolbar.
	/// </summary>
	public class CustomizeDialogNewToolbar : Infragistics.Win.AppStyling.AppStyledDialogBase, IOwnedForm
	{
		private Infragistics.Win.Misc.UltraLabel label1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtToolbarName;
		private Infragistics.Win.Misc.UltraLabel label2;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coLocation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraButton cmdCancel;

		/// <summary>
		/// These are indices into coToolbarType and must match the order items are added in the
		/// Load handler; index 2 exists only when no main menu bar is present yet.
		/// </summary>
		private const int ToolbarTypeStandard = 0;
		private const int ToolbarTypeTaskPane = 1;
		private const int ToolbarTypeMenuBar = 2;

		/// <summary>
		/// Used for name lookups, toolbar creation, adding the result and finding the dialog owner.
		/// </summary>
		private IUltraToolbarsManagerDesignerInfo toolbarsManager = null;
		private System.Windows.Forms.Panel pnlToolbarType;
		private System.Windows.Forms.Panel pnlName;
		private System.Windows.Forms.Panel pnlLocation;
		private System.Windows.Forms.Panel pnlButtons;
		private UltraComboEditor coToolbarType;
		private UltraLabel lblToolbarType;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private UltraGroupBox backgroundPanel;
		/// <summary>
		/// Set only after the toolbar is added successfully, so it stays null after Cancel or a
		/// failed add.
		/// </summary>
		private IUltraToolbarDesignerInfo newToolbar = null;

		internal CustomizeDialogNewToolbar(IUltraToolbarsManagerDesignerInfo toolbarsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.InitializeDialogStrings();
			this.toolbarsManager = toolbarsManager;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;

            // Fixed border with maximize and minimize off, while ControlBox stays true so the
            // close button remains.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            

			// Hiding the panel and then laying out lets the top-docked panels below move up before
			// the height is measured. With panel heights 52, 48, 48 and 40, pnlButtons.Bottom
			// drops from 188 to 140 when the type panel is hidden.
			this.pnlToolbarType.Visible = toolbarsManager.IsDesignMode;
			this.PerformLayout();
			this.ClientSize = new System.Drawing.Size( this.ClientSize.Width, this.pnlButtons.Bottom );
		}

		private void InitializeDialogStrings()
		{
			this.label1.Text            = SR.GetString("CustomDlgNewToolBarTBName");
			this.cmdOK.Text             = SR.GetString("CustomDlgNewToolBarTBOK");
			this.cmdCancel.Text         = SR.GetString("CustomDlgNewToolBarCancel");
			this.label2.Text            = SR.GetString("CustomDlgNewToolBarLocation");
			this.Text					= SR.GetString("CustomizeNewToolbarTitle");
			// Base name only; the Load handler appends a numeric suffix to it.
			this.txtToolbarName.Text	= SR.GetString("CustomDlgNewToolBarUTB");
			this.lblToolbarType.Text	= SR.GetString("CustomDlgNewToolBarTBType");
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void OnLoad(EventArgs e)
		{
			// Styler defaults are copied from the dialog's own style settings before base.OnLoad
			// runs.
			this.inboxControlStyler1.ApplyAppStyling = this.UseAppStyling ? Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.UseParentDefault : Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.UseControlDefault;
			this.inboxControlStyler1.DefaultStyleSetName = this.StyleSetName;
			this.inboxControlStyler1.DefaultStyleLibraryName = this.StyleLibraryName;
			base.OnLoad (e);

			// Runs after base.OnLoad so the child controls exist and can take the dialog's style
			// settings.
			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.UseAppStyling, this.StyleSetName, true, this.StyleLibraryName);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.label1 = new Infragistics.Win.Misc.UltraLabel();
			this.txtToolbarName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cmdOK = new Infragistics.Win.Misc.UltraButton();
			this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
			this.label2 = new Infragistics.Win.Misc.UltraLabel();
			this.coLocation = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.pnlToolbarType = new System.Windows.Forms.Panel();
			this.coToolbarType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblToolbarType = new Infragistics.Win.Misc.UltraLabel();
			this.pnlName = new System.Windows.Forms.Panel();
			this.pnlLocation = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.txtToolbarName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coLocation)).BeginInit();
			this.pnlToolbarType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.coToolbarType)).BeginInit();
			this.pnlName.SuspendLayout();
			this.pnlLocation.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
			this.backgroundPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Appearance = appearance1;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Toolbar name:";
			// 
			// txtToolbarName
			// 
			this.txtToolbarName.Location = new System.Drawing.Point(8, 28);
			this.txtToolbarName.Name = "txtToolbarName";
			this.txtToolbarName.Size = new System.Drawing.Size(253, 22);
			this.txtToolbarName.TabIndex = 1;
			this.txtToolbarName.TextChanged += new System.EventHandler(this.txtToolbarName_TextChanged);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(106, 6);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 24);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(187, 6);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label2
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Appearance = appearance2;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Location:";
			// 
			// coLocation
			// 
			this.coLocation.AlwaysInEditMode = true;
			this.coLocation.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
			this.coLocation.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.coLocation.Location = new System.Drawing.Point(8, 24);
			this.coLocation.Name = "coLocation";
			this.coLocation.Size = new System.Drawing.Size(253, 22);
			this.coLocation.TabIndex = 1;
			// 
			// pnlToolbarType
			// 
			this.pnlToolbarType.BackColor = System.Drawing.Color.Transparent;
			this.pnlToolbarType.Controls.Add(this.coToolbarType);
			this.pnlToolbarType.Controls.Add(this.lblToolbarType);
			this.pnlToolbarType.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlToolbarType.Location = new System.Drawing.Point(1, 52);
			this.pnlToolbarType.Name = "pnlToolbarType";
			this.pnlToolbarType.Size = new System.Drawing.Size(270, 48);
			this.inboxControlStyler1.SetStyleSettings(this.pnlToolbarType, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.pnlToolbarType.TabIndex = 1;
			// 
			// coToolbarType
			// 
			this.coToolbarType.AlwaysInEditMode = true;
			this.coToolbarType.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
			this.coToolbarType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.coToolbarType.Location = new System.Drawing.Point(8, 24);
			this.coToolbarType.Name = "coToolbarType";
			this.coToolbarType.Size = new System.Drawing.Size(253, 22);
			this.coToolbarType.TabIndex = 1;
			// 
			// lblToolbarType
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.lblToolbarType.Appearance = appearance3;
			this.lblToolbarType.Location = new System.Drawing.Point(8, 8);
			this.lblToolbarType.Name = "lblToolbarType";
			this.lblToolbarType.Size = new System.Drawing.Size(144, 16);
			this.lblToolbarType.TabIndex = 0;
			this.lblToolbarType.Text = "Toolbar Type:";
			// 
			// pnlName
			// 
			this.pnlName.BackColor = System.Drawing.Color.Transparent;
			this.pnlName.Controls.Add(this.txtToolbarName);
			this.pnlName.Controls.Add(this.label1);
			this.pnlName.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlName.Location = new System.Drawing.Point(1, 0);
			this.pnlName.Name = "pnlName";
			this.pnlName.Size = new System.Drawing.Size(270, 52);
			this.inboxControlStyler1.SetStyleSettings(this.pnlName, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.pnlName.TabIndex = 0;
			// 
			// pnlLocation
			// 
			this.pnlLocation.BackColor = System.Drawing.Color.Transparent;
			this.pnlLocation.Controls.Add(this.coLocation);
			this.pnlLocation.Controls.Add(this.label2);
			this.pnlLocation.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLocation.Location = new System.Drawing.Point(1, 100);
			this.pnlLocation.Name = "pnlLocation";
			this.pnlLocation.Size = new System.Drawing.Size(270, 48);
			this.inboxControlStyler1.SetStyleSettings(this.pnlLocation, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.pnlLocation.TabIndex = 2;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.Add(this.cmdCancel);
			this.pnlButtons.Controls.Add(this.cmdOK);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(1, 148);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(270, 40);
			this.inboxControlStyler1.SetStyleSettings(this.pnlButtons, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
			this.pnlButtons.TabIndex = 3;
			// 
			// inboxControlStyler1
			// 
			this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.UseControlDefault;
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded4;
			this.backgroundPanel.Controls.Add(this.pnlButtons);
			this.backgroundPanel.Controls.Add(this.pnlLocation);
			this.backgroundPanel.Controls.Add(this.pnlToolbarType);
			this.backgroundPanel.Controls.Add(this.pnlName);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Size = new System.Drawing.Size(272, 192);
			this.backgroundPanel.TabIndex = 4;
			// 
			// CustomizeDialogNewToolbar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(272, 192);
			this.Controls.Add(this.backgroundPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogNewToolbar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.Text = "New Toolbar";
			this.Load += new System.EventHandler(this.CustomizeDialogNewToolbar_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtToolbarName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coLocation)).EndInit();
			this.pnlToolbarType.ResumeLayout(false);
			this.pnlToolbarType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.coToolbarType)).EndInit();
			this.pnlName.ResumeLayout(false);
			this.pnlName.PerformLayout();
			this.pnlLocation.ResumeLayout(false);
			this.pnlLocation.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
			this.backgroundPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void CustomizeDialogNewToolbar_Load(object sender, EventArgs e)
		{
			this.Text = SR.GetString("CustomizeNewToolbarTitle");
			// Falls back to a fixed base name when the resource string is empty or whitespace.
			if ( this.txtToolbarName.Text == null || this.txtToolbarName.Text.Trim().Length == 0 )
				this.txtToolbarName.Text = "UltraToolbar";

			// Picks the first suffix from 1 to 999 whose name is not taken: with "UltraToolbar1"
			// and "UltraToolbar2" present, the text becomes "UltraToolbar3". If all 999 are taken
			// the name keeps no suffix.
			for ( int i = 1; i < 1000; i++ )
			{
				if ( !this.toolbarsManager.Toolbars.Exists( 
					this.txtToolbarName.Text + i.ToString() ) )
				{
					this.txtToolbarName.Text += i.ToString();
					break;
				}
			}

			// cmdOK_Click casts the selected index straight to DockedPosition, so this order
			// decides which position each entry gives.
			this.coLocation.Items.Add( SR.GetString("CustomizeLocationDockedTop") );
			this.coLocation.Items.Add( SR.GetString("CustomizeLocationDockedBottom") );
			this.coLocation.Items.Add( SR.GetString("CustomizeLocationDockedLeft") );
			this.coLocation.Items.Add( SR.GetString("CustomizeLocationDockedRight") );
			this.coLocation.Items.Add( SR.GetString("CustomizeLocationFloating") );
			this.coLocation.SelectedIndex = 0;

			this.coToolbarType.Items.Add( SR.GetString("CustomizeToolbarTypeStandard") );
			this.coToolbarType.Items.Add( SR.GetString("CustomizeToolbarTypeTaskPane") );
			// The menu bar choice is offered only while the manager has no main menu bar.
			if ( !ContainsMainMenuBar(this.toolbarsManager) )
				this.coToolbarType.Items.Add( SR.GetString("CustomizeToolbarTypeMenuBar") );

			// When Office 2007 resolution is enforced, the task pane is preselected because
			// cmdOK_Click rejects every other type in that mode.
			if ( !this.toolbarsManager.EnforceOffice2007Resolution )
			{
				this.coToolbarType.SelectedIndex = ToolbarTypeStandard;
			}
			else
			{
				this.coToolbarType.SelectedIndex = ToolbarTypeTaskPane;
			}
		}

		/// <summary>
		/// Returns true at the first toolbar flagged as main menu bar, and false for an empty
		/// collection.
		/// </summary>
		private static bool ContainsMainMenuBar( IUltraToolbarsManagerDesignerInfo manager )
		{
			foreach ( IUltraToolbarDesignerInfo toolbar in manager.Toolbars )
			{
				if ( toolbar.IsMainMenuBar )
					return true;
			}
			return false;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// cmdCancel already carries DialogResult.Cancel, so closing here leaves NewToolbar
			// null.
			this.Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// A duplicate name shows a warning and keeps the dialog open so the user can edit it.
			if ( this.toolbarsManager.Toolbars.Exists( this.txtToolbarName.Text ) )
			{
				string msg = SR.GetString("CustomizeDuplicateToolbarMessage",
					this.txtToolbarName.Text);
				UltraMessageBoxManager.Show(this, msg,
					SR.GetString("CustomizeDuplicateToolbarTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if ( this.toolbarsManager.EnforceOffice2007Resolution && this.coToolbarType.SelectedIndex != ToolbarTypeTaskPane )
			{
				string msg = SR.GetString("CustomizeStandardToolbarNotAllowedMessage");
				UltraMessageBoxManager.Show(this, msg,
					SR.GetString("ErrorMessageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			IUltraToolbarDesignerInfo new_tool_bar = null;

			if ( this.coToolbarType.SelectedIndex == ToolbarTypeStandard )
				new_tool_bar = this.toolbarsManager.CreateNewToolbar( this.txtToolbarName.Text );
			else if ( this.coToolbarType.SelectedIndex == ToolbarTypeTaskPane )
				new_tool_bar = this.toolbarsManager.CreateNewUltraTaskPaneToolbar( this.txtToolbarName.Text );
			else if ( this.coToolbarType.SelectedIndex == ToolbarTypeMenuBar )
			{
				// The menu bar is built directly rather than through a manager factory method and
				// is then flagged as the main menu bar.
				new_tool_bar = new UltraToolbar(this.txtToolbarName.Text, this.toolbarsManager.IsDesignMode);
				new_tool_bar.IsMainMenuBar = true;
			}

			// Index 0, the first location item, becomes DockedPosition value 0.
			new_tool_bar.DockedPosition = (DockedPosition)this.coLocation.SelectedIndex;
			new_tool_bar.Text = this.txtToolbarName.Text;

			try
			{
				// If adding throws, the catch shows a message, newToolbar stays null and the
				// dialog stays open.
				this.toolbarsManager.Toolbars.Add( new_tool_bar );
				this.newToolbar = new_tool_bar;

				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch
			{
				string msg = SR.GetString("CustomizeAddToolbarError",
					this.txtToolbarName.Text);
				UltraMessageBoxManager.Show(this, msg,
					SR.GetString("CustomizeAddToolbarErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// Any non-empty text enables OK, including text that is only whitespace.
			this.cmdOK.Enabled = this.txtToolbarName.Text.Length > 0;
		}

		internal IUltraToolbarDesignerInfo NewToolbar
		{
			get
			{
				return this.newToolbar;
			}
		}

		#region IOwnedForm Members

		Control IOwnedForm.Owner
		{
			get 
			{
				// Without a manager there is no owner control to report.
				if (this.toolbarsManager == null)
					return null;

				return this.toolbarsManager.GetDialogOwner(); 
			}
		}

		#endregion
	}
}
