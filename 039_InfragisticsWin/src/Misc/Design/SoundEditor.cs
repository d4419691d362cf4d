/*
 * Presents a dialog form that lets the user pick either one of five named system sounds or a file
 * path or URL, and reports the choice through Value. The constructor builds the controls, then
 * InitializeUI sets localized captions, wires handlers and loads the initial value into one of the
 * two modes. OnCheckBoxCheckedChanged makes the two check boxes a mutually exclusive pair.
 * UpdateButtonEnabledStates recomputes which buttons can be pressed after each change.
 * ToSystemSound and ToSystemSoundConstant translate between the enum names stored as text and the
 * SystemSounds instances that actually play.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;
using System.Media;

namespace Infragistics.Win.Misc.Design
{
	public class SoundEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpSystemSounds;
		private System.Windows.Forms.CheckBox chkUseSystemSounds;
		private System.Windows.Forms.ComboBox cboSystemSounds;
		/// <summary>
		/// Set while OnCheckBoxCheckedChanged runs. Flipping the companion box raises
		/// CheckedChanged again, and this flag makes that nested call return early instead of
		/// recursing.
		/// </summary>
		private bool isInOnCheckBoxCheckedChanged = false;
		private System.Windows.Forms.GroupBox grpFileOrURL;
		private System.Windows.Forms.TextBox txtFileOrURL;
		private System.Windows.Forms.CheckBox chkUseFileOrURL;
		private System.Windows.Forms.Button cmdPlay;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdBrowse;
		/// <summary>
		/// Recorded once in InitializeUI. While it is true, Remove Sound stays disabled for the
		/// dialog's whole life.
		/// </summary>
		private bool initialValueWasNull = false;
		private System.Windows.Forms.Button cmdRemoveSound;
		/// <summary>
		/// Set by the Remove Sound button. It takes precedence over both modes and makes Value
		/// return an empty string.
		/// </summary>
		private bool removeSound = false;

		/// <summary>
		/// Member names match the SystemSounds properties one to one. A member's ToString is what
		/// Value returns, and Enum.Parse in InitializeUI reads that same text back.
		/// PopulateSystemSoundsCombo casts loop indexes to this type, so the members must keep the
		/// values 0 through 4 in order.
		/// </summary>
		internal enum SystemSoundConstants
		{
			Asterisk,
			Beep,
			Exclamation,
			Hand,
			Question
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first, because InitializeUI sets text and handlers on the
		/// controls it creates.
		/// </summary>
		public SoundEditor(object initialValue)
		{
			this.InitializeComponent ();
			
			this.InitializeUI (initialValue);
		}

		/// <summary>
		/// Play and OK are enabled only when the checked mode has input: non-empty text in file or
		/// URL mode, or a selected combo item in system-sound mode.
		/// </summary>
		private void UpdateButtonEnabledStates()
		{
			bool systemSoundChecked = this.chkUseSystemSounds.Checked;
			bool fileOrURLChecked = this.chkUseFileOrURL.Checked;

			if ( fileOrURLChecked && this.txtFileOrURL.Text.Length > 0 ||
				systemSoundChecked && this.cboSystemSounds.SelectedItem != null )
			{
				this.cmdPlay.Enabled = true;
				this.cmdOk.Enabled = true;
			}
			else
			{
				this.cmdPlay.Enabled = false;
				this.cmdOk.Enabled = false;
			}

			this.cmdCancel.Enabled = true;

			this.cmdRemoveSound.Enabled = !this.initialValueWasNull;
		}

		private void InitializeUI( object initialValue )
		{
			// Control names double as resource keys. For example, cmdOk reads its caption from
			// SoundEditor_cmdOk_Text.
			IList<Button> buttonList = new Button[] 
			{ 
				this.cmdPlay,
				this.cmdOk,
				this.cmdCancel,
				this.cmdBrowse,
				this.cmdRemoveSound,
			};

			IList<CheckBox> checkbutonList = new CheckBox[] 
			{ 
				chkUseSystemSounds,
				chkUseFileOrURL
			};

			this.Text = SR.GetString( "SoundEditor_Title" );

			for( int i = 0; i < buttonList.Count; i++ )
			{
				Button button = buttonList[i];
				string resourceName = string.Format( "SoundEditor_{0}_Text", button.Name );
				button.Text = SR.GetString( resourceName );
			}

			for( int i = 0; i < checkbutonList.Count; i++ )
			{
				CheckBox checkbutton = checkbutonList[i];
				string resourceName = string.Format( "SoundEditor_{0}_Text", checkbutton.Name );
				checkbutton.Text = SR.GetString( resourceName );
			}

			this.grpSystemSounds.Text = SR.GetString( "SoundEditor_grpSystemSounds_Text" );
			this.grpFileOrURL.Text = SR.GetString( "SoundEditor_grpFileOrURL_Text" );
			
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			
			this.initialValueWasNull = (null == initialValue);
		
			this.txtFileOrURL.Text = string.Empty;
			// Passing null selects Beep, so the combo already has a selection even when the
			// initial value turns out to be a file path.
			this.PopulateSystemSoundsCombo( null );

			// Each handler is removed before it is added, so running this again never attaches it
			// twice.
			for( int i = 0; i < buttonList.Count; i++ )
			{
				buttonList[i].Click -= new EventHandler( this.OnButtonClick );
				buttonList[i].Click += new EventHandler( this.OnButtonClick );
			}

			for( int i = 0; i < checkbutonList.Count; i++ )
			{
				checkbutonList[i].CheckedChanged -= new EventHandler( this.OnCheckBoxCheckedChanged );
				checkbutonList[i].CheckedChanged += new EventHandler( this.OnCheckBoxCheckedChanged );
			}
			
			this.txtFileOrURL.TextChanged -= new EventHandler( this.OnTextBoxTextChanged );
			this.txtFileOrURL.TextChanged += new EventHandler( this.OnTextBoxTextChanged );

			// A null value starts in system-sound mode with Beep selected. A non-null value that
			// is neither a SystemSound nor a string checks neither box, so Play and OK stay
			// disabled.
			if ( null != initialValue )
			{
				SystemSound systemSoundToUse = initialValue as SystemSound;

				String stringValue = null == systemSoundToUse 
					? initialValue as String
					: null;

				if ( null != stringValue )
				{
					// Enum.Parse matches member names case-sensitively here. "Exclamation" becomes
					// SystemSounds.Exclamation, while a file path throws; the exception is
					// swallowed and stringValue is kept for the file branch.
					try
					{
						SystemSoundConstants systemSoundConstant = 
							(SystemSoundConstants)Enum.Parse( typeof( SystemSoundConstants ), stringValue );

						systemSoundToUse = ToSystemSound( systemSoundConstant );
						stringValue = null;
					}
					catch ( Exception )
					{
					}
				}

				if ( null != stringValue )
				{
					this.txtFileOrURL.Text = stringValue;
					// Setting Checked raises OnCheckBoxCheckedChanged, which unchecks the
					// system-sound box and enables the text box and Browse.
					this.chkUseFileOrURL.Checked = true;
				}
				else if ( null != systemSoundToUse )
				{
					this.cboSystemSounds.SelectedItem = ToSystemSoundConstant( systemSoundToUse );
					this.chkUseSystemSounds.Checked = true;
				}
			}
			else
			{
				this.chkUseSystemSounds.Checked = true;
			}

			// Needed for the case where no check box changed and no handler ran. It also sets
			// Remove Sound from initialValueWasNull.
			this.UpdateButtonEnabledStates();
		}

		#region EventHandlers

		/// <summary>
		/// Only the file or URL text box is wired here. Each edit, including one made by Browse,
		/// refreshes Play and OK.
		/// </summary>
		private void OnTextBoxTextChanged( object sender, EventArgs e )
		{
			TextBox textBox = sender as TextBox;

			if ( textBox == this.txtFileOrURL )
			{
				this.UpdateButtonEnabledStates();
			}
		}

		private void OnButtonClick( object sender, EventArgs e )
		{
			if ( sender == this.cmdOk || sender == this.cmdCancel || sender == this.cmdRemoveSound )
			{
				if ( sender == this.cmdRemoveSound )
				{
					this.removeSound = true;
				}

				// Remove Sound also reports OK. With removeSound set, Value then returns an empty
				// string rather than the current selection.
				this.DialogResult = sender == this.cmdOk || sender == this.cmdRemoveSound
					? DialogResult.OK
					: DialogResult.Cancel;

				this.Close();
			}
			else if ( sender == this.cmdPlay )
			{
				if ( this.chkUseSystemSounds.Checked )
				{
					// The cast assumes a selection exists. In this mode, Play is enabled only when
					// SelectedItem is non-null.
					SystemSoundConstants constant = (SystemSoundConstants)this.cboSystemSounds.SelectedItem;
					SystemSound systemSound = ToSystemSound( constant );

					systemSound.Play();
				}
				else if ( this.chkUseFileOrURL.Checked )
				{
					string uri = this.txtFileOrURL.Text;

					using ( System.Media.SoundPlayer SoundPlayer = new System.Media.SoundPlayer( uri ) )
					{
						try
						{
							// Any exception from loading or playing the file or URL is swallowed
							// and replaced with the Beep system sound, so a bad path still gives
							// audible feedback.
							SoundPlayer.Play();
						}
						catch ( Exception )
						{
							SystemSounds.Beep.Play();
						}
					}
				}
			}
			else if ( sender == this.cmdBrowse )
			{
				using ( OpenFileDialog openFileDialog = new OpenFileDialog() )
				{
					openFileDialog.Title = SR.GetString( "SoundEditor_OpenFileDialog_Text" );
					openFileDialog.DefaultExt = ".WAV";

					string filter = SR.GetString( "SoundEditor_OpenFileDialog_Filter" );

					openFileDialog.Filter = string.Format( "{0}|*.WAV", filter );

					string currentFileName = this.txtFileOrURL.Text;

					// The current text pre-fills the dialog only when it names an existing file. A
					// URL or a missing path opens the dialog with no file name.
					if ( currentFileName.Length > 0 )
					{
						if ( System.IO.File.Exists( currentFileName ) )
						{
							openFileDialog.FileName = currentFileName;
						}
					}

					DialogResult dialogResult = openFileDialog.ShowDialog( this );

					if ( dialogResult == DialogResult.OK )
					{
						// Setting the text fires OnTextBoxTextChanged, which enables Play and OK
						// for the chosen file.
						this.txtFileOrURL.Text = openFileDialog.FileName;
					}
				}
			}
		}

		private void OnCheckBoxCheckedChanged( object sender, EventArgs e )
		{
			if ( this.isInOnCheckBoxCheckedChanged )
			{
				return;
			}

			try
			{
				this.isInOnCheckBoxCheckedChanged = true;

				CheckBox checkBox = sender as CheckBox;
				CheckBox companionCheckBox = checkBox == this.chkUseSystemSounds
					? this.chkUseFileOrURL 
					: this.chkUseSystemSounds;

				// A sender that is not a CheckBox counts as unchecked, so its companion,
				// chkUseSystemSounds, becomes checked.
				bool newValue = checkBox == null ? false : checkBox.Checked;

				// Forcing the companion to the opposite value makes the pair act like radio
				// buttons: unchecking the checked box checks the other. This assignment raises
				// CheckedChanged again, which the flag turns into a no-op.
				companionCheckBox.Checked = !newValue;

				// Enables the checked mode's input controls and disables the other mode's, so only
				// one source can be edited at a time.
				if ( this.chkUseSystemSounds.Checked )
				{
					this.cboSystemSounds.Enabled = true;
					this.txtFileOrURL.Enabled = false;
					this.cmdBrowse.Enabled = false;
				}
				else if ( this.chkUseFileOrURL.Checked )
				{
					this.txtFileOrURL.Enabled = true;
					this.cmdBrowse.Enabled = true;
					this.cboSystemSounds.Enabled = false;
				}

				this.UpdateButtonEnabledStates();
			}
			finally
			{
				// Cleared in finally so that an exception during the update cannot leave the guard
				// set and silence later changes.
				this.isInOnCheckBoxCheckedChanged = false;
			}
		}

		#endregion //EventHandlers

		#region Populate methods

		/// <summary>
		/// Refills the combo with each enum member in declaration order. It selects the member
		/// whose SystemSounds instance is the same object as initialValue; with null, Beep is used,
		/// giving SelectedIndex 1.
		/// </summary>
		private void PopulateSystemSoundsCombo( SystemSound initialValue )
		{
			if ( null == initialValue )
			{
				initialValue = System.Media.SystemSounds.Beep;
			}
			
			this.cboSystemSounds.Items.Clear();
				
			Array values = Enum.GetValues( typeof( SystemSoundConstants ) );

			int selectIndex = -1;

			for( int i = 0; i < values.Length; i++ )
			{
				SystemSoundConstants enumValue = (SystemSoundConstants)i;
				this.cboSystemSounds.Items.Add( enumValue );

				if ( -1 == selectIndex && null != initialValue )
				{
					SoundEditor.SystemSoundConstants thisEnumValue = (SoundEditor.SystemSoundConstants)enumValue;
					SystemSound systemSound = ToSystemSound( thisEnumValue );

					if ( initialValue == systemSound )
					{
						selectIndex = i;
					}
				}
			}

			this.cboSystemSounds.SelectedIndex = selectIndex;
		}

		#endregion //Populate methods
		
		#region Public Properties

		/// <summary>
		/// Read after the dialog closes. Returns an empty string after Remove Sound or when no
		/// system sound is selected, the enum name (such as "Hand") in system-sound mode, the raw
		/// text in file mode, and null if neither box is checked.
		/// </summary>
		public string Value
		{
			get
			{
				if ( this.removeSound )
				{
					return string.Empty;
				}
				else if ( this.chkUseSystemSounds.Checked )
				{
					if ( this.cboSystemSounds.SelectedIndex >= 0 )
					{
						return ( (SystemSoundConstants)this.cboSystemSounds.SelectedItem ).ToString();
					}

					return string.Empty;
				}
				else if ( this.chkUseFileOrURL.Checked )
				{
					return this.txtFileOrURL.Text;
				}

				return null;
			}
		}

		#endregion //Public Properties

		#region Static methods

		/// <summary>
		/// Returns null for any value outside the five members, such as one produced by casting an
		/// arbitrary integer.
		/// </summary>
		internal static SystemSound ToSystemSound( SystemSoundConstants constant )
		{
			switch( constant )
			{
				case SystemSoundConstants.Asterisk:
					return SystemSounds.Asterisk;
				case SystemSoundConstants.Beep:
					return SystemSounds.Beep;
				case SystemSoundConstants.Exclamation:
					return SystemSounds.Exclamation;
				case SystemSoundConstants.Hand:
					return SystemSounds.Hand;
				case SystemSoundConstants.Question:
					return SystemSounds.Question;
				default:
					return null;
			}
		}

		/// <summary>
		/// Compares by reference against the SystemSounds instances. Anything matching none of the
		/// first four, including null, maps to Question.
		/// </summary>
		internal static SystemSoundConstants ToSystemSoundConstant( SystemSound systemSound )
		{
			if ( SystemSounds.Asterisk == systemSound )
				return SystemSoundConstants.Asterisk;
			else if ( SystemSounds.Beep == systemSound )
				return SystemSoundConstants.Beep;
			else if ( SystemSounds.Exclamation == systemSound )
				return SystemSoundConstants.Exclamation;
			else if ( SystemSounds.Hand == systemSound )
				return SystemSoundConstants.Hand;
			
			return SystemSoundConstants.Question;
		}
		#endregion //Static methods


		#region PROTECTED:Code Unrelated To Sound Editor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and this branch is
			// skipped. base.Dispose runs in every case.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpSystemSounds = new System.Windows.Forms.GroupBox();
			this.cboSystemSounds = new System.Windows.Forms.ComboBox();
			this.chkUseSystemSounds = new System.Windows.Forms.CheckBox();
			this.grpFileOrURL = new System.Windows.Forms.GroupBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.txtFileOrURL = new System.Windows.Forms.TextBox();
			this.chkUseFileOrURL = new System.Windows.Forms.CheckBox();
			this.cmdPlay = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdRemoveSound = new System.Windows.Forms.Button();
			this.grpSystemSounds.SuspendLayout();
			this.grpFileOrURL.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSystemSounds
			// 
			this.grpSystemSounds.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.grpSystemSounds.Controls.AddRange( new Control[] {
            this.cboSystemSounds,
            this.chkUseSystemSounds
			} );
			this.grpSystemSounds.Location = new System.Drawing.Point( 12, 12 );
			this.grpSystemSounds.Name = "grpSystemSounds";
			this.grpSystemSounds.Size = new System.Drawing.Size( 340, 74 );
			this.grpSystemSounds.TabIndex = 0;
			this.grpSystemSounds.TabStop = false;
			this.grpSystemSounds.Text = "System Sounds";
			// 
			// cboSystemSounds
			// 
			this.cboSystemSounds.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.cboSystemSounds.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSystemSounds.FormattingEnabled = true;
			this.cboSystemSounds.Location = new System.Drawing.Point( 12, 43 );
			this.cboSystemSounds.Name = "cboSystemSounds";
			this.cboSystemSounds.Size = new System.Drawing.Size( 322, 21 );
			this.cboSystemSounds.TabIndex = 2;
			// 
			// chkUseSystemSounds
			// 
			this.chkUseSystemSounds.AutoSize = true;
			this.chkUseSystemSounds.Location = new System.Drawing.Point( 12, 20 );
			this.chkUseSystemSounds.Name = "chkUseSystemSounds";
			this.chkUseSystemSounds.Size = new System.Drawing.Size( 116, 17 );
			this.chkUseSystemSounds.TabIndex = 1;
			this.chkUseSystemSounds.Text = "Use System Sound";
			this.chkUseSystemSounds.UseVisualStyleBackColor = true;
			// 
			// grpFileOrURL
			// 
			this.grpFileOrURL.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.grpFileOrURL.Controls.AddRange( new Control[] {
            this.cmdBrowse,
            this.txtFileOrURL,
            this.chkUseFileOrURL
			} );
			this.grpFileOrURL.Location = new System.Drawing.Point( 12, 92 );
			this.grpFileOrURL.Name = "grpFileOrURL";
			this.grpFileOrURL.Size = new System.Drawing.Size( 340, 74 );
			this.grpFileOrURL.TabIndex = 3;
			this.grpFileOrURL.TabStop = false;
			this.grpFileOrURL.Text = "File or URL";
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
			this.cmdBrowse.Location = new System.Drawing.Point( 306, 41 );
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size( 25, 23 );
			this.cmdBrowse.TabIndex = 6;
			this.cmdBrowse.Text = "...";
			this.cmdBrowse.UseVisualStyleBackColor = true;
			// 
			// txtFileOrURL
			// 
			this.txtFileOrURL.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
			this.txtFileOrURL.Location = new System.Drawing.Point( 12, 43 );
			this.txtFileOrURL.Name = "txtFileOrURL";
			this.txtFileOrURL.Size = new System.Drawing.Size( 287, 20 );
			this.txtFileOrURL.TabIndex = 5;
			// 
			// chkUseFileOrURL
			// 
			this.chkUseFileOrURL.AutoSize = true;
			this.chkUseFileOrURL.Location = new System.Drawing.Point( 12, 20 );
			this.chkUseFileOrURL.Name = "chkUseFileOrURL";
			this.chkUseFileOrURL.Size = new System.Drawing.Size( 101, 17 );
			this.chkUseFileOrURL.TabIndex = 4;
			this.chkUseFileOrURL.Text = "Use File or URL";
			this.chkUseFileOrURL.UseVisualStyleBackColor = true;
			// 
			// cmdPlay
			// 
			this.cmdPlay.Anchor = ( (AnchorStyles)( AnchorStyles.Bottom | AnchorStyles.Left ) );
			this.cmdPlay.AutoSize = true;
			this.cmdPlay.Location = new System.Drawing.Point( 12, 179 );
			this.cmdPlay.Name = "cmdPlay";
			this.cmdPlay.Size = new System.Drawing.Size( 75, 23 );
			this.cmdPlay.TabIndex = 7;
			this.cmdPlay.Text = "Play";
			this.cmdPlay.UseVisualStyleBackColor = true;
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.cmdOk.AutoSize = true;
			this.cmdOk.Location = new System.Drawing.Point( 102, 179 );
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size( 75, 23 );
			this.cmdOk.TabIndex = 8;
			this.cmdOk.Text = "Ok";
			this.cmdOk.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.cmdCancel.AutoSize = true;
			this.cmdCancel.Location = new System.Drawing.Point( 183, 179 );
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size( 75, 23 );
			this.cmdCancel.TabIndex = 9;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdRemoveSound
			// 
			this.cmdRemoveSound.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.cmdRemoveSound.AutoSize = true;
			this.cmdRemoveSound.Location = new System.Drawing.Point( 264, 179 );
			this.cmdRemoveSound.Name = "cmdRemoveSound";
			this.cmdRemoveSound.Size = new System.Drawing.Size( 88, 23 );
			this.cmdRemoveSound.TabIndex = 10;
			this.cmdRemoveSound.Text = "RemoveSound";
			this.cmdRemoveSound.UseVisualStyleBackColor = true;
			// 
			// SoundEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 364, 214 );
			this.ControlBox = false;
			this.Controls.Add( this.cmdRemoveSound );
			this.Controls.Add( this.cmdCancel );
			this.Controls.Add( this.cmdOk );
			this.Controls.Add( this.cmdPlay );
			this.Controls.Add( this.grpFileOrURL );
			this.Controls.Add( this.grpSystemSounds );
			this.MinimumSize = new System.Drawing.Size( 380, 250 );
			this.Name = "SoundEditor";
			this.Text = "Sound Property Editor";
			this.grpSystemSounds.ResumeLayout( false );
			this.grpSystemSounds.PerformLayout();
			this.grpFileOrURL.ResumeLayout( false );
			this.grpFileOrURL.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion //Windows Form Designer generated code
		#endregion //PROTECTED:Code Unrelated To Sound Editor
	}
}
