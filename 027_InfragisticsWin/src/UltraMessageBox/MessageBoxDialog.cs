namespace Infragistics.Win.UltraMessageBox
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraMessageBox;
    using Infragistics.Shared;

    /// <summary>
    /// Displays a message, with message box-specific buttons and an optional icon.
    /// </summary>
    internal class MessageBoxDialog : Form
    {
        #region Member Variables

        private MessageBoxControl messageBoxControl;

		private System.ComponentModel.IContainer components;

        #endregion Member Variables

        #region Constructor

        // MessageBoxDialog()
        public MessageBoxDialog()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            #region Initalization Code

            this.messageBoxControl = new MessageBoxControl( );
			this.Controls.Add( this.messageBoxControl );
			messageBoxControl.Dock = DockStyle.Fill;

            // Initialize the dialog window.
            this.ShowIcon = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Font = SystemFonts.MessageBoxFont;

            #endregion Initalization Code
        }

        #endregion Constructor

        #region Base Class Overrides

		#region OnFormClosing

		/// <summary>
		/// Overrides <see cref="Form.OnFormClosing"/>
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

            // When closing is blocked, a Cancel (or, under Mono, None) result means no button was
            // chosen; only user-initiated closes are cancelled, so code or system shutdown can still
            // close the form.
            if ( !this.MessageBoxControl.AllowClose && ( this.DialogResult == DialogResult.Cancel || this.DialogResult == DialogResult.None ) )
            {
                // the user may not close the dialog without choosing a button
                e.Cancel = e.CloseReason == CloseReason.UserClosing;
                return;
            }

			// With only an OK button, any permitted close, including the caption Close button, is
			// reported as OK.
			if ( this.MessageBoxControl.MessageBoxInfo.Buttons == MessageBoxButtons.OK )
                this.DialogResult = DialogResult.OK;
		}

		#endregion OnFormClosing

		#region OnHandleCreated

		/// <summary>
		/// Overrides <see cref="Control.OnHandleCreated"/>
		/// </summary>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);

            try
            {
                // Strips the sizing and state items from the system menu to match the fixed,
                // non-resizable dialog.
                IntPtr sysMenuHandle = NativeWindowMethods.GetSystemMenuApi(Handle, false);

                NativeWindowMethods.RemoveMenuApi(sysMenuHandle, (uint)NativeWindowMethods.MenuCommandID.SC_RESTORE, 0);
                NativeWindowMethods.RemoveMenuApi(sysMenuHandle, (uint)NativeWindowMethods.MenuCommandID.SC_SIZE, 0);
                NativeWindowMethods.RemoveMenuApi(sysMenuHandle, (uint)NativeWindowMethods.MenuCommandID.SC_MAXIMIZE, 0);
                NativeWindowMethods.RemoveMenuApi(sysMenuHandle, (uint)NativeWindowMethods.MenuCommandID.SC_MINIMIZE, 0);
                // With position 0 and the separator flag, the item at position 0 is removed.
                NativeWindowMethods.RemoveMenuApi(sysMenuHandle, 0, (uint)NativeWindowMethods.MenuFlags.MF_SEPARATOR);
            }
            catch (SecurityException)
            {
                // Handle rights issues
                // no action should be required.
            }
		}

		#endregion OnHandleCreated

		#region OnShown

		/// <summary>
		/// Overrides <see cref="Form.OnShown"/>
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

            UltraMessageBoxInfo messageBoxInfo = this.MessageBoxControl.MessageBoxInfo;

            // Don't let them close the dialog via the X button for the
            // abort/retry/ignore and yes/no button sets.
            this.MessageBoxControl.AllowClose = messageBoxInfo.Buttons != MessageBoxButtons.AbortRetryIgnore &&
                !(messageBoxInfo.Buttons == MessageBoxButtons.YesNo);

            if ( this.MessageBoxControl.MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True )
                this.PlaySound();
		}
		#endregion OnShown
		#endregion Base Class Overrides

        #region Internal Properties

        #region MessageBoxControl

        internal MessageBoxControl MessageBoxControl
        {
            get
            {
                return this.messageBoxControl;
            }
        }

        #endregion MessageBoxControl

        #endregion Internal Properties

	    #region Public Methods

		#region PlaySound
		/// <summary>
		/// Centers the dialog in the working area of the given screen.
		/// </summary>
		private void CenterToGivenScreen( Screen screen )
		{
			// calculate the positions based on the desired screen
			// The dialog can't show up in the area that the main window uses up,
			// so the working area is used.
			Rectangle workingArea = screen.WorkingArea;
			Size clientSize = this.ClientSize;

            // Centres within the working area; for a 1920x1040 area with a 400x150 client, x is
            // 760 and y is 445 plus the frame border height.
            int xPos = workingArea.X + ( workingArea.Width - clientSize.Width ) / 2;

			// The client size ignores the window frame, so the frame border height is added to the
			// vertical position.
			int yPos = workingArea.Y + ( workingArea.Height - clientSize.Height ) / 2 + XPThemes.FrameBorderSize.Height;

            // Manual start position is required, or Windows ignores the computed Location.
            this.StartPosition = FormStartPosition.Manual;
			this.Location		= new Point( xPos, yPos );
		}

		private void CenterOnParentForm( Screen screen, IWin32Window owner )
		{
			Form parent = null;

			if ( null != owner )
				parent = Control.FromHandle( owner.Handle ) as Form;

			// if we have no owner or the owner is minimized, center on the screen
			if ( null == owner || null == parent || parent.WindowState == FormWindowState.Minimized )
			{
				this.CenterToGivenScreen( screen );
				return;
			}

			// Set owner so the dialog is centered over owner instead of just the screen.
			if ( null != owner )
				this.Owner = parent;

			this.StartPosition = FormStartPosition.CenterParent;
		}

        // ManualPosition( )
		private void ManualPosition( UltraMessageBoxInfo messageBoxInfo )
		{
			this.StartPosition	= FormStartPosition.Manual;
			this.Location		= messageBoxInfo.StartLocation;
		}

		/// <summary>
		/// Used to move the dialog to the desired start position.
		/// </summary>
		private void PositionDialog( UltraMessageBoxInfo messageBoxInfo )
		{
			// The primary, active and owner screen choices all centre on the screen chosen by the
			// metrics.
			switch ( messageBoxInfo.StartPositionResolved )
			{
                case DialogStartPosition.CenterPrimaryScreen:
                case DialogStartPosition.CenterActiveScreen:
				case DialogStartPosition.CenterOwnerScreen:
					{
						// Pass in the screen which is calculated based on the start position
						// enum.
						this.CenterToGivenScreen( messageBoxInfo.Metrics.DisplayScreen );
						break;
					}

				case DialogStartPosition.CenterOwnerForm:
					{
						// center on parent form or center to screen if no parent
						this.CenterOnParentForm( messageBoxInfo.Metrics.DisplayScreen, messageBoxInfo.Owner );
						break;
					}

				case DialogStartPosition.Manual:
					{
						this.ManualPosition( messageBoxInfo );
						break;
					}

                case DialogStartPosition.WindowsDefaultLocation:
					{
                        this.StartPosition = FormStartPosition.WindowsDefaultLocation;
						break;
					}

				default:
					{
						// if we get anything else, just center on the screen
						this.CenterToGivenScreen( messageBoxInfo.Metrics.DisplayScreen );
						break;
					}
			}
		}

		/// <summary>
		/// Used to play the configured sound if not None.
		/// </summary>
		private void PlaySound( )
		{
            // On Vista and later the Windows system sound that matches the icon is used.
            // These sounds can also be turned off using system preferences.

            if (false == Utilities.IsVista)
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else // IsVista = true. Use default sounds
            {
                
                // No sound plays for MessageBoxIcon.None on newer systems.
                switch (this.MessageBoxControl.MessageBoxInfo.Icon)
                {
                    case MessageBoxIcon.Hand:
                        
                        System.Media.SystemSounds.Hand.Play();
                        
                        break;
                    case MessageBoxIcon.Question:
                        
                        System.Media.SystemSounds.Question.Play();

                        break;
                    case MessageBoxIcon.Exclamation:
                        
                        System.Media.SystemSounds.Exclamation.Play();

                        break;
                    case MessageBoxIcon.Asterisk:

                        System.Media.SystemSounds.Asterisk.Play();
                        
                        break;
                    default:
                        break;
                }
            }
		}
		#endregion PlaySound
		
		#region InitializeDialog

		internal void InitializeDialog( UltraMessageBoxInfo messageBoxInfo  )
		{
			// initialize the display
			this.MessageBoxControl.MessageBoxInfo = messageBoxInfo;
			this.Text		 = messageBoxInfo.Caption;

			// The client size comes from the metrics, not the designer default, so the text and
			// buttons fit.
			this.ClientSize = messageBoxInfo.Metrics.Dialog_Size;

            // Copy the manager's settings to the message box control.
            if ( messageBoxInfo.HasManager )
            {
                // The control copies the manager's filters and styling because it is created fresh
                // for every dialog.
                UltraMessageBoxManager manager = messageBoxInfo.Manager;

                // Set the properties on the message box control.
                this.MessageBoxControl.DrawFilter = manager.DrawFilter;
                this.MessageBoxControl.CreationFilter = manager.CreationFilter;
                this.MessageBoxControl.CursorFilter = manager.CursorFilter;
                this.MessageBoxControl.StyleLibraryName = manager.StyleLibraryName;
                this.MessageBoxControl.StyleSetName = manager.StyleSetName;
                this.MessageBoxControl.TextRenderingMode = manager.TextRenderingMode;
                this.MessageBoxControl.UseAppStyling = manager.UseAppStyling;
                this.MessageBoxControl.UseFlatMode = manager.UseFlatMode;
                this.MessageBoxControl.UseOsThemes = manager.UseOsThemes;
            }

			// Positioning comes last because centring uses the final ClientSize.
			this.PositionDialog( messageBoxInfo );
		}

		#endregion InitializeDialog

		#endregion Public Methods

        #region Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MessageBoxDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Name = "MessageBoxDialog";
			this.ResumeLayout(false);
		}

        #endregion
	}
}
