using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Misc;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A control for configuring summaries for an <see cref="UltraGridColumn"/>.  This is Ultra version of the control.
	/// </summary>
	/// <remarks>This Control attempts to convert the OK and Cancel butotns on the SummaryControl to UltraButton's
	/// so that the other Infragistics controls will skin it correctly.  If ANYTHING is wrong with the way this works,
	/// we'll fallback to use the Inbox button.</remarks>
	internal class SummaryControlUltra : SummaryControl
	{
		UltraButton okUltraButton;
		UltraButton cancelUltraButton;
		UltraGroupBox ultraBackgroundPanel;

		/// <summary>
		/// Any exception from ReplaceInboxControls leaves this constructor. SummaryDialog catches
		/// it and falls back to the plain SummaryControl, so a half-built Ultra control is never
		/// used.
		/// </summary>
		public SummaryControlUltra(UltraGridColumn column) : base(column)
		{
			this.ReplaceInboxControls();
		}

		/// <summary>
		/// Copies all useful attributes out of the inbox Button and puts them into an Ultra Button
		/// </summary>
		/// <param name="inboxButton"></param>
		/// <returns></returns>
		private UltraButton CopyButton(Button inboxButton)
		{
			// The bounds, tab order, text, accessible name and DialogResult are copied so the
			// Ultra button takes the inbox button's place on screen and in keyboard order. Copying
			// DialogResult keeps clicking the button closing the form with OK or Cancel.
			UltraButton ultraButton = new UltraButton();
			ultraButton.Bounds = inboxButton.Bounds;            
			ultraButton.TabIndex = inboxButton.TabIndex;
			ultraButton.Text = inboxButton.Text;
			ultraButton.AccessibleName = inboxButton.AccessibleName;
			ultraButton.DialogResult = inboxButton.DialogResult;

			return ultraButton;
		}

		/// <summary>
		/// Replaces only the buttons on the Dialog with UltraButtons
		/// </summary>
		/// <remarks>If there is an exception, the caller can fall back to using the inbox button controls</remarks>
		private void ReplaceInboxControls()
		{
			// Create the Ultra GroupBox
			//
			this.ultraBackgroundPanel = new UltraGroupBox();            
			((ISupportInitialize)this.ultraBackgroundPanel).BeginInit();

			// Suspend Layout so we can move the panels (Radios and Checkboxes) into the ultraBackgroundPanel
			//
			this.ultraBackgroundPanel.SuspendLayout();

			// Move the Checkboxes and Radios into the Ultra Gorup box
			// Setting the parent of the Inbox Controls and the UltraGroupBox to
			// the same value causes the child control to be added to the Ultra groupbox.
			//
			this.panelRadios.Parent						= this.ultraBackgroundPanel;
			this.panelCheckboxes.Parent					= this.ultraBackgroundPanel;
			// The copies are made before the inbox buttons are disposed further down, because
			// CopyButton reads their properties.
			this.okUltraButton							= CopyButton(this.okButton);
			this.okUltraButton.Name						= "okUltraButton";
			this.cancelUltraButton						= CopyButton(this.cancelButton);
			this.cancelUltraButton.Name					= "cancelUltraButton";
			this.ultraBackgroundPanel.BorderStyle		= Infragistics.Win.Misc.GroupBoxBorderStyle.RaisedInner;
			this.ultraBackgroundPanel.Controls.Add(this.cancelUltraButton);
			this.ultraBackgroundPanel.Controls.Add(this.okUltraButton);
			// Dock and Bounds come from the old background panel so the replacement fills the same
			// space. The old panel must still be alive here.
			this.ultraBackgroundPanel.Dock				= this.backgroundPanel.Dock;
			this.ultraBackgroundPanel.Bounds			= this.backgroundPanel.Bounds;
			this.ultraBackgroundPanel.Name				= "ultraBackgroundPanel";

			// Remove and Dispose the original Inbox Controls
			//
			this.Controls.Remove(this.backgroundPanel);
			// Once removed, disposed and nulled, the inbox buttons and panel no longer exist. The
			// overrides of OKButton and CancelButton below return the Ultra buttons instead.
			this.Controls.Remove(this.okButton);
			this.Controls.Remove(this.cancelButton);
			this.backgroundPanel.Dispose();
			this.okButton.Dispose();
			this.cancelButton.Dispose();
			this.backgroundPanel						= null;
			this.okButton								= null;
			this.cancelButton							= null;

			// Add the background panel
			//
			this.Controls.Add(this.ultraBackgroundPanel);
			((ISupportInitialize)this.ultraBackgroundPanel).EndInit();

			// Resume layout so the Summary Control can be shown in all it's glory (i.e. With Ultra Buttons)
			//
			this.ultraBackgroundPanel.ResumeLayout(false);
			// Layout is resumed without forcing a pass. The docked group box is arranged on the
			// next layout.
			this.ResumeLayout(false);
		}


		protected override void AssignStyleLibraryName(string libraryName)
		{
			// The chained assignment gives both buttons and the group box the same value before
			// the base applies it to its own controls. These three were created in this class, so
			// they are set here.
			this.okUltraButton.StyleLibraryName	= this.cancelUltraButton.StyleLibraryName 
												= this.ultraBackgroundPanel.StyleLibraryName
												= libraryName;
			
			base.AssignStyleLibraryName(libraryName);
		}
		
		protected override void AssignStyleSetName(string styleSetName)
		{
			this.okUltraButton.StyleSetName		= this.cancelUltraButton.StyleSetName 
												= this.ultraBackgroundPanel.StyleSetName
												= styleSetName;

			base.AssignStyleSetName(styleSetName);
		}

		protected override void AssignUseAppStyling(bool useAppStyling)
		{
			this.okUltraButton.UseAppStyling	= this.cancelUltraButton.UseAppStyling 
												= this.ultraBackgroundPanel.UseAppStyling
												= useAppStyling;

			base.AssignUseAppStyling(useAppStyling);
		}
		
		/// <summary>
		/// The dialog reads this after construction to set its CancelButton, so it must return the
		/// Ultra button once the inbox one is gone.
		/// </summary>
		internal override IButtonControl CancelButton
		{
			get { return this.cancelUltraButton; }
		}
		
		internal override IButtonControl OKButton
		{
			get { return this.okUltraButton; }
		}
	}
}
