using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The AppStylist's Tools/Options dialog: it shows the user options of an
	/// <see cref="AppStylistOptions"/>, and Save writes the changed ones back and saves them.
	/// Reset Layout asks the dialog to put its panes and toolbars back to their first layout.
	/// </summary>
	internal class OptionsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised when Reset Layout is clicked.
		/// </summary>
		internal static event EventHandler ResetLayout;

		private AppStylistOptions options;

		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.GroupBox grpSplashScreen;
		internal System.Windows.Forms.CheckBox chkShowSplashScreen;
		private System.Windows.Forms.GroupBox grpRecentFiles;
		private System.Windows.Forms.Label lblDisplayToFront;
		internal System.Windows.Forms.NumericUpDown numMaxRecentFiles;
		private System.Windows.Forms.Label lblDisplayToEnd;
		private System.Windows.Forms.GroupBox grpTooltips;
		internal System.Windows.Forms.CheckBox chkRoleToolTips;
		private System.Windows.Forms.GroupBox grpRolePreviews;
		private System.Windows.Forms.Label lblShowPreview;
		internal System.Windows.Forms.ComboBox cboPreviewVisible;
		private System.Windows.Forms.GroupBox grpNewStyleSet;
		private System.Windows.Forms.Label lblWhenCreating;
		internal System.Windows.Forms.RadioButton optPrompt;
		internal System.Windows.Forms.RadioButton optTurnOffThemes;
		internal System.Windows.Forms.RadioButton optLeaveThemesOn;
		private System.Windows.Forms.Label lblNewStyleSetComments;
		private System.Windows.Forms.Label lblColorScheme;
		internal System.Windows.Forms.ComboBox cboColorScheme;
		internal System.Windows.Forms.Button btnResetLayout;
		internal System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		// The role editor's preview choices, in the order of the combo's items.
		private static readonly DefaultableBoolean[] previewValues = { DefaultableBoolean.Default, DefaultableBoolean.True, DefaultableBoolean.False };
		/// <summary>
		/// Same order as the color scheme items added in LocalizeStrings (Blue, Black, Silver); an
		/// index into one is an index into the other.
		/// </summary>
		private static readonly Office2007ColorScheme[] colorSchemes = { Office2007ColorScheme.Blue, Office2007ColorScheme.Black, Office2007ColorScheme.Silver };

		public OptionsDialog()
		{
			this.InitializeComponent();
			this.LocalizeStrings();

			// Save is handled in code rather than through a DialogResult on the button, so the
			// options are written before the dialog closes.
			this.btnSave.Click += new EventHandler( this.btnSave_Click );
			this.btnResetLayout.Click += new EventHandler( this.btnResetLayout_Click );
		}

		/// <summary>
		/// Shows the dialog with the values of <paramref name="options"/>; OK when they were saved.
		/// </summary>
		public DialogResult ShowDialog( IWin32Window owner, AppStylistOptions options )
		{
			this.options = options;

			this.chkShowSplashScreen.Checked = options.ShowSplashScreen;
			// NumericUpDown.Value throws outside Minimum..Maximum (1..20), so a stored 0 shows as
			// 1 and a stored 50 as 20.
			this.numMaxRecentFiles.Value = Math.Max( this.numMaxRecentFiles.Minimum, Math.Min( this.numMaxRecentFiles.Maximum, options.MaxRecentFiles ) );
			this.chkRoleToolTips.Checked = options.RoleSelectionToolTipsEnabled;
			// A value not in previewValues gives -1, which leaves the combo with no selection;
			// Save then writes Default.
			this.cboPreviewVisible.SelectedIndex = Array.IndexOf( previewValues, options.PreviewChunkVisibleInRoleEditor );
			// An unknown scheme shows as Blue rather than as no selection.
			this.cboColorScheme.SelectedIndex = Math.Max( 0, Array.IndexOf( colorSchemes, options.Office2007_ColorScheme ) );

			// The prompt wins over TurnOffThemesOnNewStyleSets when both are set.
			if ( options.PromptToTurnOffThemesOnNewStyleSets )
				this.optPrompt.Checked = true;
			else if ( options.TurnOffThemesOnNewStyleSets )
				this.optTurnOffThemes.Checked = true;
			else
				this.optLeaveThemesOn.Checked = true;

			// Returns OK only when Save set it; the Cancel button and Escape give Cancel and leave
			// the options untouched.
			return this.ShowDialog( owner );
		}

		private void btnSave_Click( object sender, EventArgs e )
		{
			this.options.ShowSplashScreen = this.chkShowSplashScreen.Checked;
			this.options.MaxRecentFiles = (int)this.numMaxRecentFiles.Value;
			this.options.RoleSelectionToolTipsEnabled = this.chkRoleToolTips.Checked;
			// No selection (-1) is saved as the first value, Default.
			this.options.PreviewChunkVisibleInRoleEditor = previewValues[ Math.Max( 0, this.cboPreviewVisible.SelectedIndex ) ];
			this.options.Office2007_ColorScheme = colorSchemes[ Math.Max( 0, this.cboColorScheme.SelectedIndex ) ];
			// Leave Themes On is stored as both flags false, which is how ShowDialog reads it
			// back.
			this.options.PromptToTurnOffThemesOnNewStyleSets = this.optPrompt.Checked;
			this.options.TurnOffThemesOnNewStyleSets = this.optTurnOffThemes.Checked;

			// Saved before DialogResult is set; if Save throws, the dialog stays open.
			this.options.Save();

			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The event is static, so every handler added anywhere hears a click from any instance;
		/// the sender is this dialog.
		/// </summary>
		private void btnResetLayout_Click( object sender, EventArgs e )
		{
			if ( OptionsDialog.ResetLayout != null )
				OptionsDialog.ResetLayout( this, EventArgs.Empty );
		}

		/// <summary>
		/// Adds the combo items, so it must run only once; the item order must match previewValues
		/// and colorSchemes.
		/// </summary>
		private void LocalizeStrings()
		{
			this.Text = SR.GetString( "OptionsDialog_Title" );
			this.lblHeader.Text = SR.GetString( "OptionsDialog_Header_Title" );
			this.grpSplashScreen.Text = SR.GetString( "OptionsDialog_AppSplashScreen_Label_Caption" );
			this.chkShowSplashScreen.Text = SR.GetString( "OptionsDialog_ShowSplashScreen_Checkbox_Caption" );
			this.grpRecentFiles.Text = SR.GetString( "OptionsDialog_RecentFilesList_Label_Caption" );
			this.lblDisplayToFront.Text = SR.GetString( "OptionsDialog_DisplayTo_FrontLabel_Caption" );
			this.lblDisplayToEnd.Text = SR.GetString( "OptionsDialog_DisplayTo_EndLabel_Caption" );
			this.grpTooltips.Text = SR.GetString( "OptionsDialog_Tooltips_Label_Caption" );
			this.chkRoleToolTips.Text = SR.GetString( "OptionsDialog_DisplayRoleToolTips_Checkbox_Caption" );
			this.grpRolePreviews.Text = SR.GetString( "OptionsDialog_RolePreviews_Label_Caption" );
			this.lblShowPreview.Text = SR.GetString( "OptionsDialog_ShowPreviewInRoleEditor_Label_Caption" );
			this.cboPreviewVisible.Items.AddRange( new object[] {
				SR.GetString( "OptionsDialog_PreviewChunkVisible_Default" ),
				SR.GetString( "OptionsDialog_PreviewChunkVisible_Always" ),
				SR.GetString( "OptionsDialog_PreviewChunkVisible_Never" ) } );
			this.grpNewStyleSet.Text = SR.GetString( "OptionsDialog_NewStyleSetDialog_Label_Caption" );
			this.lblWhenCreating.Text = SR.GetString( "OptionsDialog_WhenCreatingNewStyleSet_Label_Caption" );
			this.optPrompt.Text = SR.GetString( "OptionsDialog_CreateNewstyleSetAction_Prompt" );
			this.optTurnOffThemes.Text = SR.GetString( "OptionsDialog_CreateNewstyleSetAction_TurnOffThemes" );
			this.optLeaveThemesOn.Text = SR.GetString( "OptionsDialog_CreateNewstyleSetAction_LeaveThemesOn" );
			this.lblNewStyleSetComments.Text = SR.GetString( "OptionsDialog_NewStyleSetComments_Label_Caption" );
			this.lblColorScheme.Text = SR.GetString( "OptionsDialog_ColorScheme_Label_Caption" );
			this.cboColorScheme.Items.AddRange( new object[] {
				SR.GetString( "OptionsDialog_Office2007ColorScheme_Blue" ),
				SR.GetString( "OptionsDialog_Office2007ColorScheme_Black" ),
				SR.GetString( "OptionsDialog_Office2007ColorScheme_Silver" ) } );
			this.btnResetLayout.Text = SR.GetString( "OptionsDialog_ResetLayoutButton_Caption" );
			this.btnSave.Text = SR.GetString( "OptionsDialog_SaveButton_Caption" );
			this.btnCancel.Text = SR.GetString( "OptionsDialog_CancelButton_Caption" );
		}

		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.grpSplashScreen = new System.Windows.Forms.GroupBox();
			this.chkShowSplashScreen = new System.Windows.Forms.CheckBox();
			this.grpRecentFiles = new System.Windows.Forms.GroupBox();
			this.lblDisplayToFront = new System.Windows.Forms.Label();
			this.numMaxRecentFiles = new System.Windows.Forms.NumericUpDown();
			this.lblDisplayToEnd = new System.Windows.Forms.Label();
			this.grpTooltips = new System.Windows.Forms.GroupBox();
			this.chkRoleToolTips = new System.Windows.Forms.CheckBox();
			this.grpRolePreviews = new System.Windows.Forms.GroupBox();
			this.lblShowPreview = new System.Windows.Forms.Label();
			this.cboPreviewVisible = new System.Windows.Forms.ComboBox();
			this.grpNewStyleSet = new System.Windows.Forms.GroupBox();
			this.lblWhenCreating = new System.Windows.Forms.Label();
			this.optPrompt = new System.Windows.Forms.RadioButton();
			this.optTurnOffThemes = new System.Windows.Forms.RadioButton();
			this.optLeaveThemesOn = new System.Windows.Forms.RadioButton();
			this.lblNewStyleSetComments = new System.Windows.Forms.Label();
			this.lblColorScheme = new System.Windows.Forms.Label();
			this.cboColorScheme = new System.Windows.Forms.ComboBox();
			this.btnResetLayout = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numMaxRecentFiles)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Location = new System.Drawing.Point(12, 9);
			this.lblHeader.Size = new System.Drawing.Size(440, 24);
			// 
			// grpSplashScreen
			// 
			this.grpSplashScreen.Controls.Add(this.chkShowSplashScreen);
			this.grpSplashScreen.Location = new System.Drawing.Point(12, 40);
			this.grpSplashScreen.Size = new System.Drawing.Size(440, 48);
			this.chkShowSplashScreen.Location = new System.Drawing.Point(10, 18);
			this.chkShowSplashScreen.Size = new System.Drawing.Size(420, 22);
			// 
			// grpRecentFiles
			// 
			this.grpRecentFiles.Controls.Add(this.lblDisplayToFront);
			this.grpRecentFiles.Controls.Add(this.numMaxRecentFiles);
			this.grpRecentFiles.Controls.Add(this.lblDisplayToEnd);
			this.grpRecentFiles.Location = new System.Drawing.Point(12, 94);
			this.grpRecentFiles.Size = new System.Drawing.Size(440, 50);
			this.lblDisplayToFront.Location = new System.Drawing.Point(10, 22);
			this.lblDisplayToFront.Size = new System.Drawing.Size(90, 20);
			this.numMaxRecentFiles.Location = new System.Drawing.Point(104, 20);
			this.numMaxRecentFiles.Minimum = new decimal(1);
			this.numMaxRecentFiles.Maximum = new decimal(20);
			this.numMaxRecentFiles.Size = new System.Drawing.Size(50, 20);
			this.lblDisplayToEnd.Location = new System.Drawing.Point(160, 22);
			this.lblDisplayToEnd.Size = new System.Drawing.Size(100, 20);
			// 
			// grpTooltips
			// 
			this.grpTooltips.Controls.Add(this.chkRoleToolTips);
			this.grpTooltips.Location = new System.Drawing.Point(12, 150);
			this.grpTooltips.Size = new System.Drawing.Size(440, 48);
			this.chkRoleToolTips.Location = new System.Drawing.Point(10, 18);
			this.chkRoleToolTips.Size = new System.Drawing.Size(420, 22);
			// 
			// grpRolePreviews
			// 
			this.grpRolePreviews.Controls.Add(this.lblShowPreview);
			this.grpRolePreviews.Controls.Add(this.cboPreviewVisible);
			this.grpRolePreviews.Location = new System.Drawing.Point(12, 204);
			this.grpRolePreviews.Size = new System.Drawing.Size(440, 50);
			this.lblShowPreview.Location = new System.Drawing.Point(10, 22);
			this.lblShowPreview.Size = new System.Drawing.Size(240, 20);
			this.cboPreviewVisible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPreviewVisible.Location = new System.Drawing.Point(256, 19);
			this.cboPreviewVisible.Size = new System.Drawing.Size(170, 21);
			// 
			// grpNewStyleSet
			// 
			this.grpNewStyleSet.Controls.Add(this.lblWhenCreating);
			this.grpNewStyleSet.Controls.Add(this.optPrompt);
			this.grpNewStyleSet.Controls.Add(this.optTurnOffThemes);
			this.grpNewStyleSet.Controls.Add(this.optLeaveThemesOn);
			this.grpNewStyleSet.Controls.Add(this.lblNewStyleSetComments);
			this.grpNewStyleSet.Location = new System.Drawing.Point(12, 260);
			this.grpNewStyleSet.Size = new System.Drawing.Size(440, 150);
			this.lblWhenCreating.Location = new System.Drawing.Point(10, 20);
			this.lblWhenCreating.Size = new System.Drawing.Size(420, 20);
			this.optPrompt.Location = new System.Drawing.Point(20, 42);
			this.optPrompt.Size = new System.Drawing.Size(400, 22);
			this.optTurnOffThemes.Location = new System.Drawing.Point(20, 64);
			this.optTurnOffThemes.Size = new System.Drawing.Size(400, 22);
			this.optLeaveThemesOn.Location = new System.Drawing.Point(20, 86);
			this.optLeaveThemesOn.Size = new System.Drawing.Size(400, 22);
			this.lblNewStyleSetComments.Location = new System.Drawing.Point(10, 110);
			this.lblNewStyleSetComments.Size = new System.Drawing.Size(420, 34);
			// 
			// lblColorScheme, cboColorScheme
			// 
			this.lblColorScheme.Location = new System.Drawing.Point(12, 422);
			this.lblColorScheme.Size = new System.Drawing.Size(240, 20);
			this.cboColorScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColorScheme.Location = new System.Drawing.Point(268, 419);
			this.cboColorScheme.Size = new System.Drawing.Size(170, 21);
			// 
			// buttons
			// 
			this.btnResetLayout.Location = new System.Drawing.Point(12, 456);
			this.btnResetLayout.Size = new System.Drawing.Size(100, 23);
			this.btnSave.Location = new System.Drawing.Point(296, 456);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(377, 456);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 491);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.grpSplashScreen);
			this.Controls.Add(this.grpRecentFiles);
			this.Controls.Add(this.grpTooltips);
			this.Controls.Add(this.grpRolePreviews);
			this.Controls.Add(this.grpNewStyleSet);
			this.Controls.Add(this.lblColorScheme);
			this.Controls.Add(this.cboColorScheme);
			this.Controls.Add(this.btnResetLayout);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numMaxRecentFiles)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
