/*
 * Replaces the base filter control's standard buttons and background panel with UltraButtons and
 * an UltraGroupBox when the control is built. The new buttons call the base class's click
 * handlers, so the dialog logic stays in the base class. Overridden button properties hand the
 * replacements to base code, and the styling overrides pass app-styling settings on to them. Each
 * time the control becomes visible, the add and delete button images are set again and the
 * controls are rearranged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid 
{ 
	internal class CustomRowFiltersControlUltra : CustomRowFiltersControl
	{
		#region Fields

		/// <summary>
		/// These fields are set by ReplaceInboxControls. DisposeMiscControls sets the add, delete
		/// and panel fields back to null.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton okUltraButton;
		private Infragistics.Win.Misc.UltraButton cancelUltraButton;
		private Infragistics.Win.Misc.UltraButton addUltraButton;
		private Infragistics.Win.Misc.UltraButton deleteUltraButton;
		private Infragistics.Win.Misc.UltraGroupBox ultraBackgroundPanel;

		#endregion // Fields

		#region Constructor

		public CustomRowFiltersControlUltra( UltraGridBase owningGrid ) : base( owningGrid )
		{
			// This must run after the base constructor, because it copies the bounds, text and
			// handlers of the base buttons and panel.
			this.ReplaceInboxControls();
		}

		#endregion // Constructor

		/// <summary>
		/// These overrides return the replacements, so base code that uses AddButton, DeleteButton,
		/// OKButton or CancelButton acts on the UltraButtons; the original fields are null.
		/// </summary>
		protected override Control AddButton { get { return this.addUltraButton; } }

		protected override void AssignStyleLibraryName( string libraryName )
		{
			// The chained assignment gives all five controls the same value, and then the base
			// applies it to its own controls.
			this.okUltraButton.StyleLibraryName =
				this.cancelUltraButton.StyleLibraryName =
				this.addUltraButton.StyleLibraryName =
				this.deleteUltraButton.StyleLibraryName =
				this.ultraBackgroundPanel.StyleLibraryName = libraryName;
			base.AssignStyleLibraryName(libraryName);
		}

		protected override void AssignStyleSetName( string styleSetName )
		{
			this.okUltraButton.StyleSetName =
				this.cancelUltraButton.StyleSetName =
				this.addUltraButton.StyleSetName =
				this.deleteUltraButton.StyleSetName =
				this.ultraBackgroundPanel.StyleSetName = styleSetName;
			base.AssignStyleSetName(styleSetName);
		}

		protected override void AssignUseAppStyling( bool useAppStyling )
		{
			this.okUltraButton.UseAppStyling =
				this.cancelUltraButton.UseAppStyling =
				this.addUltraButton.UseAppStyling =
				this.deleteUltraButton.UseAppStyling =
				this.ultraBackgroundPanel.UseAppStyling = useAppStyling;
			base.AssignUseAppStyling(useAppStyling);
		}

		internal override Control CancelButton { get { return this.cancelUltraButton; } }

		protected override Control DeleteButton { get { return this.deleteUltraButton; } }

		protected override void Dispose( bool disposing )
		{
			// The base is disposed first. The add, delete and panel controls are released only
			// when disposing is true.
			base.Dispose( disposing );

			if ( disposing )
				this.DisposeMiscControls();
		}

		internal override Control OKButton { get { return this.okUltraButton; } }

		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );

			// The refresh is skipped in the designer and when the control is hiding, so images and
			// layout are applied again on each show.
			if ( this.DesignMode || !this.Visible )
				return;

			if ( this.addUltraButton != null )
			{
				// The image is read from the base ImageAddButton at show time, so a change made
				// before showing appears.
				this.addUltraButton.Appearance.Image = this.ImageAddButton;
			}
			
			if ( this.deleteUltraButton != null ) 
			{
				this.deleteUltraButton.Appearance.Image = this.ImageDeleteButton;
			}

			this.ArrangeControls();
		}

		/// <summary>
		/// Copies geometry, tab order, text, accessible name, dialog result and anchor, but not
		/// Name or event handlers, which the caller sets. Copying DialogResult lets the OK and
		/// Cancel buttons still close a modal form with that result.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton CopyButton( System.Windows.Forms.Button inboxButton )
		{
			Infragistics.Win.Misc.UltraButton button = new Infragistics.Win.Misc.UltraButton();
			button.Bounds = inboxButton.Bounds;
			button.TabIndex = inboxButton.TabIndex;
			button.Text = inboxButton.Text;
			button.AccessibleName = inboxButton.AccessibleName;
			button.DialogResult = inboxButton.DialogResult;
			button.Anchor = inboxButton.Anchor;
			return button;
		}

		private void DisposeMiscControls()
		{
			if ( this.addUltraButton != null )
			{
				// The image is cleared only if an appearance exists. The image itself is not
				// disposed here.
				if ( this.addUltraButton.HasAppearance )
					this.addUltraButton.Appearance.Image = null;
				this.addUltraButton.Dispose();

				this.addUltraButton = null;
			}
			
			if ( this.deleteUltraButton != null )
			{
				if ( this.deleteUltraButton.HasAppearance )
					this.deleteUltraButton.Appearance.Image = null;
				this.deleteUltraButton.Dispose();

				this.deleteUltraButton = null;
			}

			if ( this.ultraBackgroundPanel != null )
			{
				this.ultraBackgroundPanel.Dispose();
				this.ultraBackgroundPanel = null;
			}
		}

		private void ReplaceInboxControls()
		{
			// Init and layout are suspended while the group box is filled, and resumed at the end
			// of this method.
			this.ultraBackgroundPanel = new UltraGroupBox();

			this.ultraBackgroundPanel.BeginInit();
			this.ultraBackgroundPanel.SuspendLayout();

			// controlsPanel is moved under the new group box before backgroundPanel is disposed,
			// so it is not among the controls disposed with that panel.
			this.controlsPanel.Parent = this.ultraBackgroundPanel;

			this.okUltraButton = this.CopyButton( this.okButton );
			this.okUltraButton.Name = "okUltraButton";
			// This reuses the base handler, so clicking the new button runs the same logic as the
			// original.
			this.okUltraButton.Click += new EventHandler( this.okButton_Click );

			this.cancelUltraButton = this.CopyButton( this.cancelButton );
			this.cancelUltraButton.Name = "cancelUltraButton";
			this.cancelUltraButton.Click += new EventHandler( this.cancelButton_Click );

			this.addUltraButton = this.CopyButton( this.addConditionButton );
			this.addUltraButton.Name = "addUltraButton";
			this.addUltraButton.Click += new EventHandler( this.addConditionButton_Click );

			this.deleteUltraButton = this.CopyButton( this.deleteButton );
			this.deleteUltraButton.Name = "deleteUltraButton";
			this.deleteUltraButton.Click += new EventHandler( this.deleteButton_Click );

			// All four buttons go into controlsPanel, whatever parent the originals had.
			this.controlsPanel.Controls.AddRange( new Control[]{ this.okUltraButton, this.cancelUltraButton, this.addUltraButton, this.deleteUltraButton } );
			
			this.ultraBackgroundPanel.BorderStyle = (GroupBoxBorderStyle)4;
			
			// Dock and bounds are taken from the old panel, so the new panel fills the same area.
			this.ultraBackgroundPanel.Dock = this.backgroundPanel.Dock;
			this.ultraBackgroundPanel.Bounds = this.backgroundPanel.Bounds;
			this.ultraBackgroundPanel.Name = "ultraBackgroundPanel";

			// The originals are removed, disposed and set to null, in that order. After this, only
			// the overridden properties reach the buttons.
			base.Controls.Remove( this.backgroundPanel );
			base.Controls.Remove( this.okButton );
			base.Controls.Remove( this.cancelButton );
			base.Controls.Remove( this.addConditionButton );
			base.Controls.Remove( this.deleteButton );

			this.backgroundPanel.Dispose();
			this.okButton.Dispose();
			this.cancelButton.Dispose();
			this.addConditionButton.Dispose();
			this.deleteButton.Dispose();

			this.backgroundPanel = null;
			this.okButton = null;
			this.cancelButton = null;
			this.addConditionButton = null;
			this.deleteButton = null;

			base.Controls.Add( this.ultraBackgroundPanel );

			// These calls close the BeginInit and SuspendLayout made at the start. Passing false
			// does not force an immediate layout.
			this.ultraBackgroundPanel.EndInit();
			this.ultraBackgroundPanel.ResumeLayout( false );
			base.ResumeLayout( false );
		}

	}
}
