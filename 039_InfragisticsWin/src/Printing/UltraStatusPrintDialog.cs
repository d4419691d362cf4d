/*
 * Shows a small top-level status form with a message label and a Cancel button laid out inside a
 * borderless group box. The constructor loads the title and button text from resources. Initialize
 * fills the label with a page number and document name and makes the form taller when the wrapped
 * text needs it. It checks for disposal first so that it can be queued from another thread with
 * BeginInvoke. The Cancel button closes the form. The three style overrides pass the dialog's
 * app-styling library, style set and on/off switch on to the child controls and the inbox styler.
 */
namespace Infragistics.Win.Printing
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;

    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using System.Drawing;
    using Infragistics.Shared;

    /// <summary>
    /// Dialog used displayed during print and print previews.
    /// </summary>
    internal class UltraStatusPrintDialog : AppStyledDialogBase
    {
        #region Private Members

        private System.Windows.Forms.Label lblMessage;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
        /// <summary>
        /// Owns the inbox styler, so disposing the dialog also disposes the styler.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion //Private Members

        #region Constructor
        public UltraStatusPrintDialog()
        {
            this.InitializeComponent();

            // Enabling Minimize and Maximize buttons for consistency with highlighted search dialog.
            //
            this.MaximizeBox = true;
            this.MinimizeBox = true;

            // The net result is a fixed dialog border with no minimize or maximize box.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Replaces the designer's placeholder title and button caption with resource strings.
            this.Text = SR.GetString("UltraStatusPrintDialog_Title");
            this.btnCancel.Text = SR.GetString("UltraStatusPrintDialog_Cancel");
            this.lblMessage.Text = String.Empty;

            // set accessible properties appropriately
            this.AccessibleName = this.Text;
            // Copies the already-localized texts, so it has to run after the assignments above.
            this.btnCancel.AccessibleName = this.btnCancel.Text;
        }
        #endregion Constructor

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose
        
        #region InitializeComponent

        /// <summary>
        /// Builds the layout: the group box fills the client area, the button is anchored to the
        /// bottom, and CancelButton maps the Escape key to the Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;

            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(3);
            this.lblMessage.Size = new System.Drawing.Size(41, 19);
            this.inboxControlStyler1.SetStyleSettings(this.lblMessage, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(125, 51);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.ultraGroupBox1.Controls.Add(this.btnCancel);
            this.ultraGroupBox1.Controls.Add(this.lblMessage);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(351, 87);
            this.ultraGroupBox1.TabIndex = 2;
            // 
            // UltraStatusPrintDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(351, 87);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UltraStatusPrintDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "UltraStatusPrintDialog";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion //InitializeComponent

        #region Methods
        /// <summary>
        /// Has the same signature as Initialize so that Initialize can be queued through
        /// Control.BeginInvoke with the arguments in an object array.
        /// </summary>
        internal delegate void InitializePrintDialogDelegate(int pageNumber, String documentName);

        // We cannot change the state of a control by direct cross-threading. 
        // So we will pass a message to them thread and let it do it.
        //
        internal void Initialize(int pageNumber, String documentName)
        {
            // We need to check for disposing since we 
            // now call it via begininvoke.
            //
            if (this.IsDisposed || this.Disposing)
                return;

            // If the max height of the label is is greater than the dialog size
            // for the document name, then the dialog will be resized according
            // to the height of the label and its text. At this point the label
            // will be resized according to the bounds.This prevents the dialog 
            // bounds being larger than it should be.
            //
            this.lblMessage.MaximumSize = new Size(this.ClientSize.Width, 0);
            // The resource format string receives the page number as argument 0 and the document
            // name as argument 1.
            this.lblMessage.Text = String.Format(SR.GetString("UltraStatusPrintDialog_Label"),
                pageNumber, documentName);
            // Example: with the designer sizes, button 24 + label 19 + 20 = 63, which fits in 87,
            // so nothing changes. A label wrapped to 57 gives 101, and the form grows to 101.
            int dialogHeightNeeded = this.btnCancel.Bounds.Height + this.lblMessage.Bounds.Height + 20;

            // The height only ever grows, so a shorter later message leaves the form at its larger
            // size.
            if (dialogHeightNeeded > this.ClientSize.Height)
            {
                this.ClientSize = new Size(this.ClientSize.Width, dialogHeightNeeded);
            }
        }
        #endregion // Methods

        #region Events
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing raises the form's Closed event, so anything listening is told that the
            // dialog was dismissed.
            this.Close();
        }


        #endregion // Events
        
        #region Base class overrides

            #region OnStyleLibraryNameChanged
        protected override void OnStyleLibraryNameChanged(string styleLibraryName)
        {
            // The chained assignment gives the styler default, the button and the group box the
            // same library name.
            this.inboxControlStyler1.DefaultStyleLibraryName =
            this.btnCancel.StyleLibraryName =
            this.ultraGroupBox1.StyleLibraryName = styleLibraryName;
        }
            #endregion //OnStyleLibraryNameChanged

            #region OnStyleSetNameChanged
        protected override void OnStyleSetNameChanged(string styleSetName)
        {
            // The same chained assignment, this time for the style set name.
            this.inboxControlStyler1.DefaultStyleSetName =
            this.btnCancel.StyleSetName =
            this.ultraGroupBox1.StyleSetName = styleSetName;
        }
            #endregion //OnStyleSetNameChanged

            #region OnUseAppStylingChanged
        protected override void OnUseAppStylingChanged(bool useAppStyling)
        {
            this.ultraGroupBox1.UseAppStyling =
            this.btnCancel.UseAppStyling = useAppStyling;

            // Maps the boolean to a fixed choice, so that the inbox styler either always or never
            // uses the app-styling provider rather than deciding for itself.
            this.inboxControlStyler1.ApplyAppStyling = useAppStyling
                ? ApplyAppStyling.AlwaysUseAppStylingProvider
                : ApplyAppStyling.NeverUseAppStylingProvider;
        }
            #endregion //OnUseAppStylingChanged

        #endregion // Base Class Overrides
    }
}
