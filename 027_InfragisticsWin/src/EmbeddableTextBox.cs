using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Threading;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// EmbeddableTextBox class.
	/// </summary>
	/// <remarks> 
	/// <para class="body">The <see cref="EmbeddableTextBox"/> control is a lightweight text box control that is used for in-cell editing.</para>
	/// </remarks>
    [ToolboxItem(false)]
	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		#region Private Members

		private EmbeddableUIElementBase			owningElement = null;
        private bool                            disableOnLeave = false;

        //dont fire owner:leave events if true
        private bool                            disableOwnerOnLeaveNotification = false;
        private bool                            disableOnTextChanged = false;

        private VAlign								textVAlign = VAlign.Top;
		
		private HAlign								textHAlign = HAlign.Left;

		private AutoSizeEditInfo			autoSizeEditInfo = null;
        private bool	                    recalcAutoSize = false;

		#endregion Private Members

		#region Constants

		/// <summary>
		/// Constant specifying the amount of height to add for the spell checker error markers.
		/// </summary> 
		[Browsable(false)]
		public const int spellCheckerErrorMarkerHeight = 3;

		#endregion

        internal virtual bool IsFullTrust
        {
            get
            {
                return false;
            }
        }
        internal virtual bool IsHandlingCutMessage
        {
            get
            {
                return false;
            }
        }

		#region EmbeddableTextBox

		private EmbeddableTextBoxUiaProvider customUiaProvider;
		protected EmbeddableTextBoxUiaProvider CustomUiaProvider
		{
			get
			{
				if (this.customUiaProvider == null)
				{
					this.customUiaProvider = new EmbeddableTextBoxUiaProvider(this);
				}

				return this.customUiaProvider;
			}
		}

		/// <summary>
		/// Creates a new EmbeddableTextBox.
		/// </summary>
		public EmbeddableTextBox()
		{
			this.InitializeDefaults();
		}

		/// <summary>
		/// Overloaded. Creates a new EmbeddableTextBox.
		/// </summary>
		public EmbeddableTextBox( EditorWithText owningEditor)
		{
			this.InitializeDefaults();
			this.owningEditor = owningEditor;
		}

		private EditorWithText owningEditor;

		#endregion EmbeddableTextBox

		#region OnInputKey

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">The key to be processed.</param> 
		/// <returns>
		/// True if the key is an input key; otherwise false.
		/// </returns>
		/// <remarks>
		/// <para class="body">This method only returns true when the control is owned by an element.</para>
		/// </remarks>
		protected override bool IsInputKey(Keys keyData)
		{
			// Without an owning element, no key is treated as an input key, so the form handles
			// navigation keys as usual.
			EmbeddableUIElementBase owningIUIElement = this.OwningElement; 
			if (owningIUIElement == null)
				return false;

            if (this.AutoCompleteMode != AutoCompleteMode.None)
            {
                // The TAB key cannot be blocked while auto complete is active.
                // Set a flag so that the OnKeyUp event can raise the KeyDown
                // for the TAB key instead.
                if ( keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift) )
                {
                    // The flag is cleared in IsInputKey when no one claims the key, and in
                    // KeyDown, GotFocus and LostFocus. While it is set, OnKeyUp replays the TAB as
                    // a KeyDown and OnTextChanged skips its work.
                    this.isAutoCompleteModeAndTabKeyPending = true;
                }
            }

			if (base.IsInputKey(keyData))
				return true;

			EmbeddableEditorOwnerBase owner = owningIUIElement != null ? owningIUIElement.Owner : null;
            if ( owner != null )
            {
                // Keys the owner has mapped to actions are kept by the text box, so they reach the
                // owner's key handling instead of the form's.
                if ( owner.IsKeyMapped( keyData, owningIUIElement ) )
                    return true;
            }

			EmbeddableEditorBase editor = owningIUIElement != null ? owningIUIElement.Editor : null;
            if ( editor != null && editor.IsInputKey( keyData ) )
				return true;

            // No one claimed the key, so any TAB flagged above will take its normal path and must
            // not be replayed on key up.
            this.isAutoCompleteModeAndTabKeyPending = false;

			return false;
		}

		#endregion OnInputKey

		#region OnEnter
		/// <summary>
		/// Raises the Enter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event.</param> 
		/// <remarks>
		/// <para class="body">This protected method is used to raise the <see cref="Control.Enter"/> event. <seealso cref="ControlEventArgs"/></para>
		/// </remarks>
		protected override void OnEnter( EventArgs e )
		{
			// Focus arriving while the box is not initialized is dropped entirely, including the
			// base Enter event.
			if ( this.OwningElement == null )
				return;

			if ( this.OwningElement != null && this.OwningElement.Owner != null )
			{
				// The appearance is refreshed before the owner learns that the editor was entered.
				this.ApplyAppearance();
				this.OwningElement.Owner.OnEnterEditor( this.OwningElement.Editor );
			}

			base.OnEnter(e);
		}
		#endregion OnEnter Behavior

		#region Private Methods

		#region InitializeDefaults

		private void InitializeDefaults()
		{
			// default some properties that would otherwise interfere with the way the
			// the controls painting is done
			this.WordWrap		= false;
			this.ReadOnly		= false;
			this.AutoSize		= false;
			this.SetBorderStyle( BorderStyle.None );
			this.MaxLength		= 0;
			this.Enabled		= true;
			this.TextAlign		= HorizontalAlignment.Left;
		}

		#endregion InitializeDefaults

		#region Dispose

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">If true, releases all resources.</param> 
		/// <remarks>
		/// <para class="body">The Dispose method is used to free the memory associated with the object before it is removed from memory when the garbage collector runs.</para> 
		/// <para class="body">This protected method is used to Release all resources. <seealso cref="IDisposable"/></para> 
		/// </remarks>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.owningEditor != null)
				{
					// The owning editor is told that this box is disposed, so it can drop its
					// reference to it.
					owningEditor.OnEmbeddableTextBoxDisposed();
				}

				if (this.customUiaProvider != null)
				{
					// The cached COM pointer is released here, and the provider is dropped so a
					// new one is created if it is needed again.
					this.customUiaProvider.ReleaseComPointer();
					this.customUiaProvider = null;
				}
			}

			base.Dispose( disposing );

			// release the font once the control has been disposed
			if ( disposing )
				this.Font = null;
		}
		#endregion Dispose

		#region ApplyAppearance
		public void ApplyAppearance( AppearanceData appData )
		{
			bool isReadOnly = false;
			bool drawOuterBorders = false;
			Control owningControl = null;
			EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Standard;
			
			if ( this.OwningElement != null && this.OwningElement.Owner != null )
			{	
				owningControl		= this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );
				isReadOnly			= this.OwningElement.Owner.IsReadOnly( this.OwningElement.OwnerContext );
				displayStyle		= this.OwningElement.Owner.GetDisplayStyle( this.OwningElement.OwnerContext );
				drawOuterBorders	= this.OwningElement.DrawOuterBorders;
			}
			
			// if we are drawing outer borders then we need override the 
			// super class's background color with our own
            Color? operandBackColor = null;

	        UltraControlBase ctl = owningControl as UltraControlBase;
            if (drawOuterBorders && XPThemes.IsThemeActive 
				&& ctl != null && ctl.UseOsThemesResolved
				&& displayStyle == EmbeddableElementDisplayStyle.Standard 
				&& appData.ThemedElementAlpha != Alpha.Transparent )
			{
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					this.ForeColor	= isReadOnly ? XPThemes.Edit.EditTextColorReadOnly : XPThemes.Edit.EditTextColor;
				else
					this.ForeColor	= DrawUtility.MakeOpaque( appData.ForeColor );
				
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
                    // Themed fill colours are used as they are only when the control allows
                    // transparent back colours.
                    if (this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                        operandBackColor = isReadOnly ? XPThemes.Edit.EditFillColorReadOnly : XPThemes.Edit.EditFillColor;
                    else
                        operandBackColor = isReadOnly ? Color.FromArgb(255, XPThemes.Edit.EditFillColorReadOnly) : Color.FromArgb(255, XPThemes.Edit.EditFillColor);
				}
                else
                {
                    // Alpha is forced to 255 because a TextBox without
                    // SupportsTransparentBackColor does not accept a transparent BackColor.
                    // Assigning the same colour again is skipped.
                    Color actualColor = Color.FromArgb(255, appData.BackColor);
                    if (this.BackColor != actualColor)
                        operandBackColor = actualColor;
                    else
                        operandBackColor = null;
                }
			}
			else
			{
				this.ForeColor = appData.ForeColor;
				if(this.GetStyle(ControlStyles.SupportsTransparentBackColor))
                {
                    operandBackColor = appData.BackColor;
                }
                else
                {
                    operandBackColor = Color.FromArgb(255, appData.BackColor);
                }
			}
			// When the editor is disabled, we should use the disabled back color if it is set, otherwise use the normal back color
			if ( this.OwningElement != null && this.OwningElement.Owner != null )
			{
				bool isEnabled = this.OwningElement.Owner.IsEnabled( this.OwningElement.OwnerContext );
				if ( isEnabled == false )
				{
					// A disabled editor uses its own disabled back colour first and then the
					// owner's resolved disabled colour. If neither is set, the colour chosen above
					// remains.
					if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
					{
						operandBackColor = DrawUtility.MakeOpaque( appData.BackColorDisabled );
					}
					else
					{
						AppearanceData ownerAppData = new AppearanceData( );

						AppearancePropFlags flags = AppearancePropFlags.BackColorDisabled;

						this.Owner.ResolveAppearance( this.OwnerContext, ref ownerAppData, ref flags );

						if ( ownerAppData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
							operandBackColor = DrawUtility.MakeOpaque( ownerAppData.BackColorDisabled );
					}
				}
			}

            // A null value means the back colour stays as it is.
            if (operandBackColor != null)
                this.BackColor = (Color)operandBackColor;

            // Setting TextAlign recreates the TextBox handle, and that can move focus. Both leave
            // flags are raised so that no leave processing runs, and the finally block restores
            // their earlier values even on an exception.
            bool oldDisableOnLeave = this.disableOnLeave;
			bool oldDisableOwnerOnLeaveNotification = this.disableOwnerOnLeaveNotification;
			try
			{
				this.disableOnLeave = true;
				this.disableOwnerOnLeaveNotification = true;

				//AlignText 
				this.TextHAlign = appData.TextHAlign;
				this.TextVAlign = appData.TextVAlign;
			}
			finally
			{
				this.disableOnLeave = oldDisableOnLeave;
				this.disableOwnerOnLeaveNotification = oldDisableOwnerOnLeaveNotification;
			}

            // Apply Font
			this.SetFont( ref appData, owningControl );


            Cursor cursor = null;

            // If no cursor is set in the appearance, the I-beam is used. Reassigning an equal
            // cursor is skipped.
            if (appData.Cursor != null) 
                cursor = appData.Cursor;  
            else 
                cursor = Cursors.IBeam;

            if (cursor != this.Cursor) 
                this.Cursor = cursor;

		}
		#endregion ApplyAppearance

		#region Initialize

		/// <summary>
		/// <see cref="IEmbeddedControl.Initialize"/>
		/// </summary> 
		/// <param name="owningElement">The element that owns this control.</param> 
		public void Initialize( EmbeddableUIElementBase owningElement )
		{
			try
			{
				// A null element does nothing, and the finally block leaves the current owning
				// element unchanged.
				if (owningElement == null) return;

				// The box is already initialized for an element. Only a lost parent is restored,
				// and re-initializing requires UnInitialize first.
				if ( this.OwningElement != null )
				{
					try
					{
						if (Utilities.GetParent(this) == null)
						{
							this.Parent = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext);
						}
					}
					catch{}
					return;
				}

				this.owningElement						= owningElement;
				// Leave processing is suppressed for the rest of initialization, because the
				// property changes below can recreate the handle. It is cleared again at the end
				// of the try block.
				this.disableOnLeave						= true;

				//Protect the password char
				this.PasswordChar		= '\0';

				// TabStop is turned off, so the box is never reached through the form's tab order.
				this.TabStop = false;

				EmbeddableEditorOwnerBase owner = owningElement.Owner;

				try
				{
					this.Parent = owner.GetControl( owningElement.OwnerContext );
				}
				catch{}

				object ownerContext = owningElement.OwnerContext;


				recalcAutoSize = true;

				// restore to default
				bool autoSize					= false;
				Size			 startSize		= Size.Empty;	
				Size			 maxSize		= Size.Empty;

				AutoSizeEditInfoParameters ase = new AutoSizeEditInfoParameters();
				
				object extendedInfo = ase;
				// Extended auto-size parameters take precedence over the plain GetAutoSizeEditInfo
				// values. If the owner supplies neither, auto-sizing is reset.
				if (owner.GetExtendedInfo(ownerContext, ref extendedInfo))
				{
					ase = (AutoSizeEditInfoParameters)extendedInfo;
                    if (ase.autoSize)
                    {

                        this.AutoSizeEditInfo.Initialize(ase);
                    }
                    else
                    {
                        this.AutoSizeEditInfo.Reset();
                    }
				}
                else if (owner.GetAutoSizeEditInfo(ownerContext, out autoSize, out startSize, out maxSize))
                {

                    if (autoSize == true)
                    {

                        this.AutoSizeEditInfo.Initialize(startSize, maxSize);
                    }
                    else
                    {
                        this.AutoSizeEditInfo.Reset();
                    }
                }
                else
                {
                    this.AutoSizeEditInfo.Reset();
                }

                CharacterCasing casing = owner.GetCharacterCasing(ownerContext);

				if (this.CharacterCasing != casing)
					this.CharacterCasing = casing;

				int maxLength;

				// MaxLength becomes 0 whenever the owner reports no maximum length.
				if (owner.GetMaxLength(ownerContext, out maxLength))
				{
					if (this.MaxLength != maxLength)
						this.MaxLength = maxLength;
				}
				else
					this.MaxLength = 0;

				char passwordChar;

				if (owner.GetPasswordChar(ownerContext, out passwordChar))
					this.PasswordChar = passwordChar;
				else
					this.PasswordChar = '\0';
	
				bool enabled = owner.IsEnabled(ownerContext);

				if (this.Enabled != enabled)
					this.Enabled = enabled;

	
				// set up read/onlyness and p/w char from the owner object
				bool readOnly = owner.IsReadOnly(ownerContext);

				if (this.ReadOnly != readOnly)
					this.ReadOnly = readOnly;

				// initialize the multiline and wordwrap properties from the owner
				bool multiline = owner.IsMultiLine(ownerContext);
				bool wordWrap = owner.WrapText(ownerContext);
				bool shouldSerializeFont = System.ComponentModel.TypeDescriptor.GetProperties(typeof(System.Windows.Forms.Control))["Font"].ShouldSerializeValue(this);
				bool willMutliLinePropertyChange = multiline && !this.Multiline;
				bool isWorkAroundNecessaryPreVista = wordWrap && !this.WordWrap;
				Font cached_font_pre32821 = this.Font;
				// The font is taken off while Multiline and WordWrap change and put back
				// afterwards. This only happens when the font was set explicitly, one of the two
				// flags is about to turn on, and the box already has a width. The intent, going by
				// the flag, is that the box is resized once rather than once per property change.
				bool shouldUseOnlyOneSetBounds_pre32821 = shouldSerializeFont && (willMutliLinePropertyChange || isWorkAroundNecessaryPreVista) && this.Width > 0;
				if (shouldUseOnlyOneSetBounds_pre32821)
				{
					this.Font = null;
				}
                if (this.Multiline != multiline)
                    this.Multiline = multiline;
				Control parentControl_pre32821 = Utilities.GetParent(this);
				if (parentControl_pre32821 != null)
				{
					// A read-only box disables the IME. Otherwise it follows the parent's ImeMode.
					this.ImeMode =
						this.ReadOnly ? ImeMode.Disable :
						parentControl_pre32821.ImeMode;
				}
                if (this.WordWrap != wordWrap)
                    this.WordWrap = wordWrap;
				if (shouldUseOnlyOneSetBounds_pre32821)
				{
					this.Font = cached_font_pre32821;
				}

                // We need to make sure the context menu is in the context menu property of the text box
                // incase the owner changes the context menu when processing key strokes.
                ContextMenuStrip owningControlContextMenu = owningElement.Owner.GetContextMenuStrip(owningElement.OwnerContext);

                if (this.ContextMenuStrip != owningControlContextMenu)
                    this.ContextMenuStrip = owningControlContextMenu;

				this.ScrollBars = owningElement.Owner.GetTextBoxScrollBars(owningElement.OwnerContext);

				if (parentControl_pre32821 != null)
				{
					this.CausesValidation = parentControl_pre32821.CausesValidation;
				}

				// set the starting text
				// If this is an EditorWithText call the helper function
				EditorWithText editorWithText = owningElement.Editor as EditorWithText;

				if ( editorWithText != null )
				{
					// first re-size the text box to 0 to prevent the
					// 'dirty text' behavior of the TextBox control
					// where it can't repaint properly after the appearance is set
					this.SetBounds( this.Left, this.Top, 0,0 );
					this.SetTextWithoutFiringValueChangedEvent( editorWithText.GetElementText( owningElement, true ) );
					
				}
				else
				{
					object value;

					// get the display value from the editor
					value  = owningElement.Editor.GetDataFilteredDestinationValue( ConversionDirection.EditorToDisplay, owningElement.Owner, owningElement.OwnerContext );
					// Call the GetNullText method on the Owner object
					string nullText = string.Empty;

					owningElement.Owner.GetNullText( owningElement.OwnerContext, out nullText );

					if ( value != null )
					{
						string text = string.Empty;
						text = owningElement.Editor.DataValueToText( value
							, owningElement.Owner
							, owningElement.OwnerContext );

						if ( text != null )
							this.SetTextWithoutFiringValueChangedEvent( text );
						else
							this.SetTextWithoutFiringValueChangedEvent( string.Empty );
					}
					else
					{
						this.SetTextWithoutFiringValueChangedEvent( nullText );
					}
				}
				// process the auto-sizing of the text box
				this.ProcessAutoSizeEdit();

				// resolve and apply the appearance
				AppearanceData appearanceData = new AppearanceData();

				AppearancePropFlags flags = AppearancePropFlags.BackColor |
					AppearancePropFlags.ForeColor |
					AppearancePropFlags.FontName |
					AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign |
					AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout |
					AppearancePropFlags.FontSize | AppearancePropFlags.Cursor;

				owningElement.InitAppearanceInternal( ref appearanceData, ref flags );

				this.ApplyAppearance( appearanceData );

				// Selecting all text is decided after the appearance is applied, which is the last
				// step that can change the font and size.
				if (this.OwningElement != null && editorWithText != null &&
					editorWithText.ShouldSelectAllTextOnFocus)
					this.SelectAll();

				this.disableOnLeave				= false;
			}
			finally
			{
				// make sure and set our reference to the owning element
				// regardless of what happens
				if ( owningElement != null )
					this.owningElement = owningElement;
			}
		}


		/// <summary>
		/// Uninitializes the control from use by a specific element.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the control is being used in a context that is shared, then you should call this method when it is no longer needed. This is in contrast to the <see cref="Initialize( EmbeddableUIElementBase )"/> method that must be called every time the control is used.</para>
		/// </remarks>
		public void UnInitialize()
		{
			this.owningElement = null;
		}


		#endregion Initialize

		/// <summary>
		/// <see cref="IEmbeddedControl.PositionControl"/>
		/// </summary> 
		/// <param name="bounds">The proposed bounds for the control.</param> 
		public void PositionControl( Rectangle bounds )
		{
			// While auto-sizing, the box sizes itself. The owner's proposed bounds are applied
			// only once after Initialize or a text change sets recalcAutoSize, and are otherwise
			// ignored.
			if ( this.AutoSizeEditInfo.AutoSize == true && !recalcAutoSize)
				return;

			recalcAutoSize = false;

			// A box at negative coordinates is always repositioned. At a non-negative position,
			// identical bounds or the absence of an owning element make this call a no-op.
			if ( this.Bounds.X >= 0 && this.Bounds.Y >= 0 )
			{
				if ( this.Bounds == bounds || this.owningElement == null )
					return;
			}
			
			// copy bounds
			int top =		bounds.Top;
			int left =		bounds.Left;
			int width =		bounds.Width;
			// The height always comes from the font, not from the proposed bounds. A single-line
			// box is only as tall as one line of text.
			int height =  this.GetTextHeight();

			// Check if we need to be one line
			if ( this.Multiline == false )
			{
				// Implement VAligning
				if ( this.TextVAlign == VAlign.Middle )
					top += (bounds.Height / 2) - (height / 2);
				else if ( this.TextVAlign == VAlign.Bottom )
					top =  bounds.Bottom - height;
			}
			else
			{
				// For multiline text boxes use the full height of the bounds
				height = bounds.Height;
			}

			Rectangle textBoxBounds	= new Rectangle(left, top, width, height);

			if ( textBoxBounds == this.Bounds )
				return;

			int selectionStart		= 0;
			int selectionLength		= 0;

            if (this.OwningElement != null)
            {
                selectionStart = this.OwningElement.Editor.SelectionStart;
                selectionLength = this.OwningElement.Editor.SelectionLength;
            }

			// The editor's selection is cleared before SetBounds and restored afterwards, so the
			// move cannot leave the text scrolled or the selection altered. Auto-sizing boxes skip
			// this step because ProcessAutoSizeEdit restores the selection itself.
			if (selectionLength > 0 && this.OwningElement != null && !this.AutoSizeEditInfo.AutoSize )
			{
				this.SelectionStart		= 0; 
				this.SelectionLength	= 0;
			}

			this.SetBounds(left, top,textBoxBounds.Width, textBoxBounds.Height);
	
			if (selectionLength > 0 && this.OwningElement != null && !this.AutoSizeEditInfo.AutoSize)
			{
				this.SelectionStart		= selectionStart; 
				this.SelectionLength	= selectionLength;
			}

            // After the move, the auto-size pass runs again against the new position.
            this.ProcessAutoSizeEdit();
			
		}

		/// <summary>
		/// Reloads the text into the control.
		/// </summary>
		/// <param name="text">The text to be loaded.</param> 
		public void InitializeText( string text )
		{
			this.SetTextWithoutFiringValueChangedEvent( text );
		}

		internal void SetTextWithoutFiringValueChangedEvent( string text, bool suppressAccessibilityNotification = false )
		{
			string oldValue = this.Text;
			// While this flag is set, OnTextChanged still auto-sizes but does not notify the
			// editor's listener. Programmatic loads therefore don't look like user edits.
			this.disableOnTextChanged = true;
			this.Text = text;
			this.disableOnTextChanged = false;
			// The text is read back because the control may store something other than what was
			// passed, for example after CharacterCasing is applied. The announcement compares what
			// is actually shown.
			text = this.Text;

			// A value change is announced only when the box has focus and a handle, when the
			// coded-UI automation mode is off, and when the displayed text actually changed.
			if (!suppressAccessibilityNotification 
				&& this.Focused
				&& this.IsHandleCreated
				&& !UltraControlBase.UIAutomationForCodedUITestingEnabled 
				&& !string.Equals(oldValue, text)
				)
			{
				this.CustomUiaProvider.NotifyValueChanged(oldValue, text);
			}
		}

		internal void RaiseAccessibilityNotification(string text)
		{
			if (this.IsHandleCreated
				&& !UltraControlBase.UIAutomationForCodedUITestingEnabled)
			{
				this.CustomUiaProvider.RaiseNotification(text);
			}
		}

		#region publicly exposed properties

		#region TextVAlign

		/// <summary>
		/// Returns or sets where the text is drawn vertically within the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">When TextVAlign is set to <b>Middle</b> and the embeddable editor is not in edit mode the text will draw in the middle of the object however when the embeddable editor is put into edit mode the control will be resized to the minimum height required to draw text so what was middle may no longer be in the vertical middle.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VAlign TextVAlign
		{
			get{ return this.textVAlign; }
			set
			{
				// Default maps to Top, so TextVAlign never returns Default.
				if ( (int)value == (int)VAlign.Default )
					this.textVAlign = VAlign.Top;
				else
					this.textVAlign = value;
			}
		}
		#endregion TextVAlign


		#region TextHAlign

		/// <summary>
		/// Returns or sets a value that indicates how text is horizontally aligned within the control.
		/// </summary>
		[ DefaultValue( VAlign.Top )]
		public HAlign TextHAlign
		{
			get{ return this.textHAlign; }

			set
			{
				this.textHAlign = value;

                // Default is treated as Left. Any other value leaves TextAlign unchanged.
                if (value == HAlign.Left || (int)value == (int)HAlign.Default)
					this.TextAlign = HorizontalAlignment.Left;

                if (value == HAlign.Center)
					this.TextAlign = HorizontalAlignment.Center; 

				if (value == HAlign.Right) 
				{
					this.TextAlign = HorizontalAlignment.Right;
				}
			}
		}

		#endregion TextHAlign

		#endregion publicly exposed properties

		#region internal properties

		#region OwningElement

		internal EmbeddableUIElementBase OwningElement
		{
			get{ return this.owningElement; }
		}

		UIElement IEmbeddedControl.OwningElement
		{
			get{ return this.owningElement; }
		}

		#endregion OwningElement

		#region Owner

		internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( this.OwningElement == null )
					return null;

				return this.OwningElement.Owner;
			}
		}

		#endregion Owner

		#region OwnerContext

		internal object OwnerContext
		{
			get
			{
				if ( this.OwningElement == null )
					return null;

				return this.OwningElement.OwnerContext;
			}
		}

		#endregion OwnerContext

		#region OwningEditor

		internal EditorWithText OwningEditor
		{
			get{ return this.owningEditor; }
		}

		#endregion OwningEditor

		#region IgnoreTextChanged

		internal virtual bool IgnoreTextChanged
		{
			get{ return false; }
		}

		#endregion IgnoreTextChanged

		#region IsInIMEComposition

		internal virtual bool IsInIMEComposition
		{
			get{ return false; }
		}

		#endregion IsInIMEComposition

		#region DisableOwnerOnLeaveNotification

		/// <summary>
		/// Determines whether the Leave event is fired on the owner 
		/// </summary> 
		/// <remarks>
		/// <para class="body">The <b>DisableOwnerOnLeaveNotification</b> property is usefull to determine if the Parent Text Editor should Disable the Leave events when the EmbeddableTextBox changes Focus as in the case of Buttons and Spin Editors.</para>
		/// </remarks>
		[
		DefaultValue(false)
		]
		public bool DisableOwnerOnLeaveNotification
		{
			get{ return this.disableOwnerOnLeaveNotification; }
			set{ this.disableOwnerOnLeaveNotification = value;}
		}

		#endregion DisableOwnerOnLeaveNotification

		#region AutoSizeEditInfo

		internal AutoSizeEditInfo AutoSizeEditInfo
		{
			get
			{
				if ( this.autoSizeEditInfo == null )
					this.autoSizeEditInfo = new AutoSizeEditInfo( this );

				return this.autoSizeEditInfo;
			}
		}

		#endregion AutoSizeEditInfo

		#endregion internal properties

        private bool isAutoCompleteModeAndTabKeyPending = false;




        #region OnKeyDown
		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user presses a key on the keyboard and the control has the focus. This event is only visible to the main application layer if the EmbeddableTextBox is the CustomEditor for a Column.</para>
		/// </remarks>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
            this.isAutoCompleteModeAndTabKeyPending = false;
			
            if ( this.OwningElement == null )
				return;
    
			// Application handlers see the key first. If they set Handled, neither the editor's
			// listener nor the base TextBox receives it.
			this.OwningElement.Editor.RaiseKeyDownEvent( e );

			if ( e.Handled )
				return;
	
			// The owning element is checked again because handlers of the raised KeyDown can
			// uninitialize this control.
			if ( this.OwningElement == null )
				return;

            IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

            if (listener != null)
            {
                listener.OnKeyDown(e);
                if (e.Handled == true)
					return;
            }
            
            base.OnKeyDown(e);	
		}
		#endregion OnKeyDown

		#region OnKeyUp
		/// <summary>
		/// Raises the KeyUp event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user releases a key on the keyboard and the control has the focus. This event is only visible to the main application layer if the EmbeddableTextBox is the CustomEditor for a Column.</para>
		/// </remarks>
		protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{

            // The replay happens only when the pending flag survived from IsInputKey and the
            // released key is still Tab or Shift+Tab. The flag is cleared first so the replayed
            // KeyDown cannot trigger another replay.
            if (this.isAutoCompleteModeAndTabKeyPending)
            {
                this.isAutoCompleteModeAndTabKeyPending = false;

                // The TAB key could not be processed on key down while auto complete
                // was active, so raise the KeyDown for it now.
                if ( e.KeyData == Keys.Tab || e.KeyData == (Keys.Tab | Keys.Shift) )
                {
                    this.OnKeyDown(e);
                }
            }

			if ( this.OwningElement == null )
				return;
    
			this.OwningElement.Editor.RaiseKeyUpEvent( e );

			if ( e.Handled )
				return;
	
			if ( this.OwningElement == null )
				return;

            IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

            if (listener != null)
            {
                listener.OnKeyUp(e);
                if (e.Handled == true)
					return;
            }

            base.OnKeyUp(e);
		}
		#endregion OnKeyUp
        
		#region OnKeyPress
		/// <summary>
		/// Raises the KeyPress event.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user presses a character key and the control has the focus. This event is only visible to the main application layer if the EmbeddableTextBox is the CustomEditor for a Column.</para>
		/// </remarks>
		protected override void OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
			if ( this.OwningElement == null )
				return;

			this.OwningElement.Editor.RaiseKeyPressEvent( e );

			if ( e.Handled )
				return;
            
			
			if ( this.OwningElement == null )
				return;

            IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

            if (listener != null)
            {
                listener.OnKeyPress(e);
                if (e.Handled == true)
					return;
            }

            base.OnKeyPress(e);
		}
		#endregion OnKeyPress

		#region OnTextChanged

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the <see cref="Text"/> changes.</para>
		/// </remarks>
		protected override void OnTextChanged(EventArgs e)
		{
			if ( this.OwningElement == null )
				return;

			// Subclasses that ignore text changes only raise the base event. Auto-sizing and
			// listener notification are skipped.
			if ( this.IgnoreTextChanged == true )
			{
				base.OnTextChanged(e);
				return;
			}

			// We should only check for autosize and modified
			// if the isAutoCompleteModeAndTabKeyPending flag is off

            if (!this.isAutoCompleteModeAndTabKeyPending)
            {
                // We need to process auto sizing even if we are in the middle of processing a text change. This is because
                // the text may not have been changed by the user, it may have changed internally to the editor for other 
                // reasons.
                this.recalcAutoSize = true;
                this.ProcessAutoSizeEdit();

				// Now that we have processed the auto sizing, we do need to stop processing the text changed logic if we
				// are in the middle of processing a text change.
				if ( false == this.disableOnTextChanged )
				{
                    if (this.OwningElement != null)
                    {
                        object ctx = this.OwningElement.OwnerContext;

                        UltraControlBase ultraControlBase = this.Owner != null ? this.Owner.GetControl(ctx) as UltraControlBase : null;
                        bool oldShouldQueueUIANotifications = false;

                        // UI Automation notifications are queued while the listener reacts to the
                        // text change. The previous setting is restored in the finally block, so
                        // nested changes keep the outer value.
                        try
                        {
                            if (ultraControlBase != null)
                            {
                                oldShouldQueueUIANotifications = ultraControlBase.ShouldQueueUIANotifications;
                                ultraControlBase.ShouldQueueUIANotifications = true;
                            }

                            IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                            if (listener != null)
                            {
                                listener.OnTextChanged();
                            }
                        }
                        finally
                        {
                            if (ultraControlBase != null)
                            {
                                ultraControlBase.ShouldQueueUIANotifications = oldShouldQueueUIANotifications;
                            }
                        }
                    }
                }
			}

            base.OnTextChanged(e);
		}
		#endregion OnTextChanged

		#region OnMouseDown

		/// <summary>
		/// Raises the MouseDown event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user has pressed a mousebutton over the control.</para>
		/// </remarks>
		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
            // A subclass simulating a mouse down only lets the base TextBox see it, so the element
            // and listener are not notified twice.
            if (!this.IsSimulatingMouseDown)
            {
                if ( this.OwningElement != null )
                {
                    this.OwningElement.RaiseMouseDownEvent( this.OwningElement, e, false );

                    IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                    if (listener != null)
                    {
                        listener.OnMouseDown(e);
                    }
                }
            }

			base.OnMouseDown (e);
		}
		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Raises the MouseUp event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user has released a mousebutton over the control.</para>
		/// </remarks>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.OwningElement != null )
			{
				this.OwningElement.RaiseMouseUpEvent( this.OwningElement, e, false );

				IEmbeddableTextBoxListener listener = this.OwningElement != null ? this.OwningElement.Editor as IEmbeddableTextBoxListener : null;

				if (listener != null)
				{
					listener.OnMouseUp(e);
				}
			}

			// let the base class see the mouse up unless the control was disposed meanwhile
			if (this.IsDisposed) return;

			base.OnMouseUp(e);


		}
		#endregion OnMouseUp

		#region OnMouseEnter

		/// <summary>
		/// Raises the MouseEnter event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the mouse pointer enters the control.</para>
		/// </remarks>
		protected override void OnMouseEnter(EventArgs e)
		{
			if ( this.OwningElement != null )
				this.OwningElement.OnMouseEnter();

			base.OnMouseEnter(e);
		}
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the mouse pointer leaves the control.</para>
		/// </remarks>
		protected override void OnMouseLeave(EventArgs e)
		{
			if ( this.OwningElement != null )
				this.OwningElement.OnMouseLeave();

			base.OnMouseLeave(e);
		}
		#endregion OnMouseLeave

		#region OnMouseWheel

		/// <summary>
		/// Raises the MouseWheel event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the user moves the mousewheel and the control has the focus. The editor is only notified if it is in edit mode.</para>
		/// </remarks>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
		
			base.OnMouseWheel (e);

            // A wheel message already handled by the base class, or by a handler of it, is not
            // passed on. Unhandled wheel input goes only to an editor in edit mode.
            if (e is HandledMouseEventArgs handledMouseEventArgs && handledMouseEventArgs.Handled)
                return;
		
			EmbeddableUIElementBase elem = this.OwningElement;
            EmbeddableEditorBase editor = elem != null ? elem.Editor : null;
            if ( editor != null && editor.IsInEditMode )
            {
                IEmbeddableTextBoxListener listener = editor as IEmbeddableTextBoxListener;
            
                if (listener != null)
                {
                    listener.OnMouseWheel(e);
				}
            }
		}
		#endregion OnMouseWheel

		#region OnReadOnlyChanged

		/// <summary>
		/// Raises the ReadOnlyChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This method is invoked when the <see cref="TextBoxBase.ReadOnly" />  property has changed.</para>
		/// </remarks>
		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged (e);
			// Read-only state picks between the themed read-only and normal text and fill colours,
			// so the appearance is applied again.
			this.ApplyAppearance();
		}

		#endregion OnReadOnlyChanged
		
		#region GetTextHeight

		/// <summary>
		/// Calculates the height of embeddable text editor given the current appearance.
		/// </summary>
		/// <returns>Returns the height needed by an embeddable text editor (i.e. this) for this element</returns>
		private int GetTextHeight()
		{
			Graphics graphics = DrawUtility.GetCachedGraphics(this);

			// "Wj" covers both the ascender and the descender height of the font.
			int height = DrawUtility.MeasureString( graphics, "Wj", this.Font, this.Owner, this.OwnerContext ).ToSize().Height;

			DrawUtility.ReleaseCachedGraphics( graphics );

			Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker spellChecker = this.Owner != null ? this.Owner.GetSpellChecker( this.OwnerContext ) : null;

			if ( spellChecker != null )
			{
				// Three pixels are added so the spell checker's error underlines are not clipped.
				height += EmbeddableTextBox.spellCheckerErrorMarkerHeight;
			}

			return height;
		}
		#endregion GetTextHeight

		protected internal bool InternalIsInputKey( Keys keyData)
		{
			return base.IsInputKey(keyData);
		}

		#region ProcessAutoSizeEdit
		private void ProcessAutoSizeEdit()
		{

			if (!this.AutoSizeEditInfo.AutoSize)
				return;
				
			if (this.OwningElement == null )
				return;

			// Initialize sets the size to 0x0 before it loads the text. The TextChanged that
			// follows lands here and returns, so auto-sizing waits until PositionControl has given
			// the box real bounds.
			if (this.Bounds.Width == 0 || this.Bounds.Height == 0)
				return;

			Control owner = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext);

			int nWidth			= 0;
			int nHeight			= 0;
			int selectionStart	= this.SelectionStart;
			int selectionLength	= this.SelectionLength;

			Graphics graphics = null;

			try
			{
				graphics = DrawUtility.GetCachedGraphics( this );

				nWidth				= this.Bounds.Width;
				nHeight				= this.Bounds.Height;

				SizeF textSize		= Size.Empty;

				string text			= this.Text != null ? this.Text : string.Empty;
				bool isMultiLine	= this.Multiline;

				if ( isMultiLine )
				{
					if ( this.AutoSizeEditInfo.HasStartSize )
						nWidth = Math.Max( nWidth, this.AutoSizeEditInfo.StartSize.Width );

					// The measured string is padded so the box already has room for the next typed
					// character. "Wj" holds a wide glyph plus an ascender and a descender. With
					// AddExtraLineForPadding the multiline box also gets one spare line of height.
					if ( ( this.AutoSizeEditInfo.AddExtraLineForPadding ) )
						text += "\nWj"; 
					else
						text += "Wj";

					textSize = DrawUtility.MeasureString( graphics, text, this.Font, nWidth, this.Owner, this.OwnerContext );
				}
				else
				{
					// Single-line boxes are measured with one extra wide character, so the box
					// grows before the caret reaches the right edge.
					text += "W";
					textSize	= DrawUtility.MeasureString( graphics, text, this.Font, this.Owner, this.OwnerContext );
				}


				// Measured sizes are rounded up, so a width of 52.1 becomes 53 and the text is
				// never clipped by a fraction of a pixel.
				nWidth				= (int)Math.Ceiling( textSize.Width );
				nHeight				= (int)Math.Ceiling( textSize.Height );
			
				Rectangle rect = this.OwningElement.Rect;

				if ( isMultiLine == true )
				{
					// A multiline box is never narrower than the element it edits, even when its
					// text is shorter.
					nWidth				= Math.Max( nWidth, rect.Width );
				}

				if ( this.AutoSizeEditInfo.HasStartSize )
				{
					nWidth				= Math.Max( nWidth, this.AutoSizeEditInfo.StartSize.Width);
					
					if ( isMultiLine == true )
					{
						nHeight				= Math.Max( nHeight, this.AutoSizeEditInfo.StartSize.Height);
					}
				}

				if ( this.AutoSizeEditInfo.HasMaxSize )
				{
					// A MaxSize width or height of 0 or less means that dimension has no limit.
					if ( this.AutoSizeEditInfo.MaxSize.Width > 0 )
						nWidth				= Math.Min( nWidth , this.AutoSizeEditInfo.MaxSize.Width);

					// Only adjust height for multiline textboxes
					if ( isMultiLine == true )
					{
						if ( this.AutoSizeEditInfo.MaxSize.Height > 0 )
							nHeight				= Math.Min( nHeight, this.AutoSizeEditInfo.MaxSize.Height);
					}
				}

				// A single-line box keeps its measured height. Only multiline boxes are clamped to
				// the start, max and element heights.
				if ( isMultiLine == true )
				{
					// always make sure the text box is at least as tall as the cell
					// is growing up otherwise our PositionControl method won't get
					// called for the lower part of the cell
					nHeight = Math.Max( nHeight, rect.Height);

					// A padding of -1 or lower selects the built-in padding of 10 pixels. Any
					// value of 0 or more is added as given.
					if (this.AutoSizeEditInfo.MultiLineTextboxHeightPadding > -1)
						nHeight	+= this.AutoSizeEditInfo.MultiLineTextboxHeightPadding;
					else
						nHeight += 10;

                    // adjust height that we size to if we are too large to
					// fit in the control so we don't clip the part below the border
					//
					Rectangle screenOwnerClientRect = owner.RectangleToScreen(owner.ClientRectangle);
					Rectangle screenOwnerBounds = owner.RectangleToScreen( 
						new Rectangle( rect.Location, new Size( nWidth, nHeight ) ));
					
					// If the box is taller than the owner's whole client area, it is pinned to the
					// top of the owner at the owner's height.
					if ( screenOwnerBounds.Height > screenOwnerClientRect.Height )
						this.SetBounds( rect.Left , 0, nWidth, owner.Height );
					else if ( screenOwnerBounds.Bottom > screenOwnerClientRect.Bottom )
					{
						// If the box would run past the owner's bottom edge, it is shifted up by
						// the overflow. For example, a bottom at 520 against a client bottom of
						// 500 moves the top up 20 pixels while keeping the height.
						int delta = screenOwnerBounds.Bottom - screenOwnerClientRect.Bottom;
							
						this.SetBounds( rect.Left , rect.Top - delta, nWidth, nHeight );
					}
					else
						this.SetBounds( rect.Left, rect.Top , nWidth, nHeight );

                    // Once the box extends beyond its element, a single border marks where the
                    // editor overlaps neighbouring cells.
                    if (nWidth > rect.Width || nHeight > rect.Height)
                        this.SetBorderStyle( BorderStyle.FixedSingle );
                    else
                        this.SetBorderStyle( BorderStyle.None );
				}
				else
				{
					// Extend the textbox so it doesn't display scroll bar
					// and the text is not cramped up.
					//
					Rectangle highlightRect;
					EditorWithText editorWithText = this.OwningElement.Editor as EditorWithText;

					if (owner != null)
					{
						Rectangle screenOwnerClientRect = owner.RectangleToScreen( owner.ClientRectangle );
						Rectangle screenClientRect = owner.RectangleToScreen( this.Bounds );

						// This is the visible height from the box's top to the owner's bottom
						// edge. For example, a client bottom of 300 and a box top of 290 give 10,
						// so a measured height of 16 is cut to 10. Values of 0 or less leave the
						// height alone.
						int clippedHeight = screenOwnerClientRect.Bottom - screenClientRect.Y;

						if (clippedHeight > 0 && clippedHeight < nHeight)
							nHeight = clippedHeight;

						// owner.Parent may be null here. The resulting exception is caught, and
						// the width is then left unclamped.
						try
						{
							screenOwnerClientRect = owner.Parent.RectangleToScreen( owner.Bounds );
							screenClientRect = owner.RectangleToScreen( this.Bounds );

							// The width is limited to the distance from the box's left edge to the
							// owner's right edge. This stops the box from spilling outside the
							// owner.
							int clippedWidth = screenOwnerClientRect.Right - screenClientRect.Left;
							nWidth = Math.Min( nWidth, clippedWidth );
						}
						catch { }
					}

					// Use the text box rect of the editor instead of the element rect when available.
					highlightRect = this.OwningElement.Rect;
					if ( null != editorWithText )
						highlightRect = editorWithText.TextBoxRect;

					// These are the extents left in the editor's text area from the box's current
					// position. They act both as a lower bound and as the point at which a border
					// is needed.
					int maxWidth = highlightRect.Right - this.Left;
					int maxHeight = highlightRect.Bottom - this.Top;

					// if we need a border based on the size needed then
					// resize the textbox by 2 ( 1 on each side ) to account for the border
					if (nWidth > maxWidth || nHeight > maxHeight)
					{
						this.SetBorderStyle( BorderStyle.FixedSingle );
						nWidth	+= 2;
						nHeight	+= 2;
					}
					else
						this.SetBorderStyle( BorderStyle.None );

					// we need to make sure the size we autosize to is at least the size of 
					// the element we are currently editing
					if (nWidth < maxWidth)
						nWidth = maxWidth;

					if (nHeight < maxHeight)
						nHeight = maxHeight;

					this.SetBounds(
						this.Left,
						this.Top,
						nWidth, 
						nHeight	);
				}

				// if we finish processing all the way to the end
				// set this flag to true so we don't screw up cursor position
				// in GotFocus method
				this.AutoSizeEditInfo.ProcessingAutoEdit = true;

				if (this.Text != null && this.Text.Length > 0)
					this.SelectionStart	= this.Text.Length - 1;
				// Resizing and changing the border style can move the caret and selection. The
				// values captured at entry are applied again here.
				this.SelectionStart		= selectionStart; 
				this.SelectionLength	= selectionLength;
			}
			finally
			{
				if ( graphics != null )
					DrawUtility.ReleaseCachedGraphics( graphics );
			}
		}
		#endregion ProcessAutoSizeEdit

		#region SetFocusWithValidation 

		/// <summary>
		/// Attempts to force focus to this control. Returns true if the control has focus when the call is complete.
		/// </summary>
		/// <returns>Returns true if the control has focus; false otherwise.</returns>
		internal bool SetFocusWithValidation()
		{
			if ( this.Focused )
				return true;
			
			bool focused = Utilities.FocusControl(this);
			
			// If focus could not be taken, the editor leaves edit mode instead of staying in it
			// without focus.
			if ( ! focused )
				if ( this.OwningElement != null )
					this.OwningElement.Editor.ExitEditMode( false, true );
				
			return focused;
		}
		#endregion SetFocusWithValidation

		#region IsOnUserControl

		internal bool IsOnUserControl()
		{
			try
			{	
                UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

                // The UI permission is asserted only where the environment allows it. If walking
                // the parents raises a SecurityException, the box is treated as not being on a
                // user control.
                if ( Utilities.CanAssert )
                    permission.Assert();
				
				if ( this.Parent == null )
					return false;

				for ( Control cont = this.Parent; cont != null; cont = cont.Parent )
					if ( cont is UserControl )
						return true;
			}
			catch( System.Security.SecurityException )
			{
			}
			
			return false;
		}
		#endregion IsOnUserControl

		#region ProcessOnLeave

        private void ProcessOnLeave(EventArgs e)
        {
			try
			{
				// When the owner is not on the active form, both suppression flags are cleared so
				// the leave reaches the owner. Any exception from this check is ignored.
				bool isControlActive = Utilities.IsControlOnActiveForm( this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext) );

				if (false == isControlActive)
				{
					this.disableOwnerOnLeaveNotification = false;
					this.disableOnLeave = false;
				}
			}
			catch{ }

            if (this.disableOnLeave == false &&
                this.disableOwnerOnLeaveNotification == false)
            {
                // The owner is not told of a leave that happens while the editor is already
                // exiting edit mode.
                if (this.OwningElement.Editor.IsExitingEditMode == false)
                    this.OwningElement.Owner.OnLeaveEditor(this.OwningElement.Editor);

                // The owner's leave handler can uninitialize this box, so the owning element is
                // checked again before the listener is used.
                if (this.OwningElement == null)
                    return;

                IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                if (listener != null)
                    listener.OnLeave();

                // Child elements are redrawn when this element is no longer the one being edited.
                if (this.OwningElement != this.OwningElement.Editor.ElementBeingEdited)
                    this.owningElement.DirtyChildElements(true);
            }
		}

		#endregion ProcessOnLeave

        #region SetFont
        internal void SetFont( ref AppearanceData appData, Control owningControl )
        {
			Font baseFont = owningControl?.Font;
			// When there is no owning control, the font data is resolved against
			// Control.DefaultFont.
			Font resolvedFont = appData.FontData.CreateFont(owningControl != null ? baseFont : Control.DefaultFont);
	        UltraControlBase ctl = owningControl as UltraControlBase;

            // Fonts are scaled by the owning control's zoom factor. Owners that are not
            // UltraControlBase use 1.0, which means no scaling.
            float zoomFactor = (ctl != null) ? ctl.ZoomFactor : 1.0f;
            if (resolvedFont != null)
            {
                this.Font = Utilities.GetFontForZoomFactor(resolvedFont, zoomFactor, true);
            }
            else
            {
                // If the appearance does not produce a font, the owning control's font is scaled
                // instead. That font is null when there is no owning control.
                this.Font = Utilities.GetFontForZoomFactor(baseFont, zoomFactor, false);
            }
        }

        #endregion SetFont 

		#region SetBorderStyle
		internal void SetBorderStyle( BorderStyle borderStyle )
		{
			bool oldDisableOwnerOnLeaveNotification = this.DisableOwnerOnLeaveNotification;

			try
			{
				// Changing BorderStyle recreates the TextBox handle. Owner leave notification is
				// suppressed during the change, and is only reset here if this method turned it
				// on.
				if ( false == oldDisableOwnerOnLeaveNotification )
					this.DisableOwnerOnLeaveNotification = true;

				this.BorderStyle = borderStyle;
			}
			finally
			{
				if ( false == oldDisableOwnerOnLeaveNotification )
					this.DisableOwnerOnLeaveNotification = false;
			}
		} 
		#endregion //SetBorderStyle

		#region ApplyAppearance

		// Applies the appearance resolved from the owning element
		internal void ApplyAppearance( )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.BackColor | 
					AppearancePropFlags.ForeColor | 
					AppearancePropFlags.FontName |
					AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.BackColorDisabled |
					AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout |
					AppearancePropFlags.FontSize | AppearancePropFlags.ThemedElementAlpha |AppearancePropFlags.Cursor ;


			if ( this.OwningElement != null && this.OwningElement.Owner != null )
			{
				this.OwningElement.InitAppearanceInternal( ref appData , ref flags );
				this.ApplyAppearance( appData );
			}
		}
		#endregion ApplyAppearance

		#region AutoComplete support

		#region OnClick
		protected override void OnClick(System.EventArgs e)
		{
            if ( this.OwningElement != null && this.OwningElement.Editor.IsInEditMode)
            {
                IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                if (listener != null)
                    listener.OnClick();
            }

            base.OnClick(e);
		}
		#endregion OnClick

		#region OnDoubleClick
		protected override void OnDoubleClick(System.EventArgs e)
		{
			if ( this.OwningElement != null && this.OwningElement.Editor.IsInEditMode)
			{
                IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                if (listener != null)
                    listener.OnDoubleClick();

			}

			base.OnDoubleClick(e);
		}
		#endregion OnDoubleClick
		
		#region OnMouseHover
		protected override void OnMouseHover(System.EventArgs e)
		{
			if ( this.OwningElement != null && this.OwningElement.Editor.IsInEditMode)
			{
                IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                if (listener != null)
                    listener.OnMouseHover();
			}

			base.OnMouseHover (e);
		}
		#endregion OnMouseHover

		#region OnMouseMove
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.OwningElement != null && this.OwningElement.Editor.IsInEditMode)
			{
                IEmbeddableTextBoxListener listener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

                if (listener != null)
                    listener.OnMouseMove(e);
			}

			base.OnMouseMove (e);
		}
		#endregion OnMouseMove

		protected virtual bool IsSimulatingMouseDown
		{
			get { return false; }
		}

		#endregion AutoComplete support
		
		#endregion Private Methods
		
		#region OnGotFocus
		/// <summary>
		/// Raises the GotFocus event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event.</param> 
		/// <remarks>
		/// <para class="body">This protected method is used to raise the <see cref="Control.GotFocus"/> event. <seealso cref="EventArgs"/></para>
		/// </remarks>
		protected override void OnGotFocus( System.EventArgs e )
		{
			this.isAutoCompleteModeAndTabKeyPending = false;

            if(this.OwningElement != null && this.OwningElement.Owner != null)
                this.OwningElement.Owner.OnEditorGotFocus(this.OwningElement.Editor);

			base.OnGotFocus(e);
		}
		#endregion OnGotFocus

		#region OnLostFocus
		/// <summary>
		/// Raises the LostFocus event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event.</param> 
		/// <remarks>
		/// <para class="body">This protected method is used to raise the <see cref="Control.LostFocus"/> event. <seealso cref="EventArgs"/></para>
		/// </remarks>
		protected override void OnLostFocus( System.EventArgs e )
		{
			this.isAutoCompleteModeAndTabKeyPending = false;

			if ( null == this.OwningElement  )
			{
				base.OnLostFocus( e );
				return;
			}

			if ( this.OwningElement.Owner != null )
			{
				this.OwningElement.Owner.OnEditorLostFocus( this.OwningElement.Editor );
			}

			// When the text box loses focus, its selection is copied back to an editor that
			// supports selectable text. The editor then keeps the selection after the box is
			// removed.
			if ( null != this.OwningElement && 
				this.OwningElement.IsInEditMode && this.OwningElement.Editor.SupportsSelectableText )
			{
				this.OwningElement.Editor.SelectionStart = this.SelectionStart;
				this.OwningElement.Editor.SelectionLength = this.SelectionLength;
			}

			Form parentForm = UltraControlBase.GetParentForm(this);
			
            // Without a parent form, every focus loss counts as a leave. On a user control, a
            // leave counts only when focus moved within the active form to something other than
            // this box.
            if (null == parentForm)
            {
			    ProcessOnLeave( EventArgs.Empty );
            }
			// when on a user control only process the leave if the focus
			// went to another control of the active form
			else if ( this.IsOnUserControl() && 
				Utilities.IsControlOnActiveForm( this ) &&
				parentForm.ActiveControl != this )
			{
				ProcessOnLeave( EventArgs.Empty );				
			}

			base.OnLostFocus( e );
		}
		#endregion OnLostFocus

		#region OnLeave
		/// <summary>
		/// Raises the Leave event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param> 
		/// <remarks>
		/// <para class="body">This virtual method is used to raise the <see cref="Control.Leave"/> event.</para>
		/// </remarks>
		protected override void OnLeave(System.EventArgs e)
		{
			if ( this.OwningElement == null )
			{
				base.OnLeave(e);
				return;
			}

			this.ProcessOnLeave( e );
			base.OnLeave(e);
		}
		#endregion OnLeave

		#region CustomUiaProvider

		/// <summary>
		/// UI Automation provider for the EmbeddableTextBox that announces value changes, such as a newly
		/// selected combo value, to screen readers.
		/// </summary>
		protected class EmbeddableTextBoxUiaProvider : IRawElementProviderSimple, IValueProvider
        {
			private EmbeddableTextBox textBox;

			private const int UIA_ControlTypePropertyId   							= 30003;
			private const int UIA_LocalizedControlTypePropertyId   					= 30004;
			private const int UIA_NamePropertyId   									= 30005;
			private const int UIA_HasKeyboardFocusPropertyId   						= 30008;
			private const int UIA_IsKeyboardFocusablePropertyId   					= 30009;
			private const int UIA_AutomationIdPropertyId   							= 30011;
			private const int UIA_IsValuePatternAvailablePropertyId   				= 30043;
			private const int UIA_ValueValuePropertyId   							= 30045;
			private const int UIA_IsControlElementPropertyId   						= 30174;
			private const int UIA_IsContentElementPropertyId   						= 30136;
			private const int UIA_LiveSettingPropertyId   							= 30135;

			// https://learn.microsoft.com/en-us/windows/win32/winauto/uiauto-fundamentals-of-control-types
			private const int UIA_ComboBoxControlTypeId  							= 50003;
			private const int UIA_EditControlTypeId  								= 50004;
			// https://learn.microsoft.com/en-us/windows/win32/winauto/uiauto-uiautomationoverview#control-patterns-and-objects
			private const int UIA_ValuePatternId									= 10002;

			private const int UIA_LiveRegionChangedEventId							= 20024;

			// Cached COM pointer for IRawElementProviderSimple to avoid repeated expensive lookups
			private nint cachedProviderPtr = IntPtr.Zero;

			public EmbeddableTextBoxUiaProvider(EmbeddableTextBox owner) 
			{
				this.textBox = owner;
			}

			#region IRawElementProviderSimple

			public ProviderOptions ProviderOptions
			{
				get
				{
					return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
				}
			}

			public object GetPatternProvider(int patternId)
			{
				// Only the Value pattern is answered by this provider. Other patterns, and the
				// properties not listed below, come from the native host provider once a handle
				// exists, and are null otherwise.
				if (patternId == UIA_ValuePatternId)
					return this;
				
				if (this.textBox.IsHandleCreated)
				{
					var provider = AutomationInteropProvider.HostProviderFromHandle(this.textBox.Handle);

					if (provider != null)
						return provider.GetPatternProvider(patternId);
				}

				return null;
			}

			public object GetPropertyValue(int propertyId)
			{
				switch (propertyId)
				{
					case UIA_ControlTypePropertyId:
						// https://learn.microsoft.com/en-us/windows/win32/winauto/uiauto-fundamentals-of-control-types
						if (this.textBox.OwningEditor is EditorWithCombo)
							return UIA_ComboBoxControlTypeId;

						return UIA_EditControlTypeId;

					case UIA_LocalizedControlTypePropertyId:
						if (this.textBox.OwningEditor is EditorWithCombo)
							return "combo box";

						return "edit";

					case UIA_NamePropertyId:
						var parent = this.textBox.Parent;

						// The name is taken from the parent's accessible name, and is empty when
						// there is none.
						if (parent != null && !string.IsNullOrEmpty(parent.AccessibleName))
							return parent.AccessibleName;

						return string.Empty;

					case UIA_HasKeyboardFocusPropertyId:
						return this.textBox.Focused;

					case UIA_IsKeyboardFocusablePropertyId:
						return true;

					case UIA_AutomationIdPropertyId:
						return "EmbeddableTextBox";

					case UIA_IsValuePatternAvailablePropertyId:
						return true;

					case UIA_ValueValuePropertyId:
						return this.textBox.Text ?? string.Empty;

					case UIA_IsControlElementPropertyId:
						return true;

					case UIA_IsContentElementPropertyId:
						return true;

					// An assertive live setting asks screen readers to interrupt and speak changes
					// right away.
					case UIA_LiveSettingPropertyId:
						return (int)System.Windows.Forms.Automation.AutomationLiveSetting.Assertive;
				}

				if (this.textBox.IsHandleCreated)
				{
					var provider = AutomationInteropProvider.HostProviderFromHandle(this.textBox.Handle);

					if (provider != null)
						return provider.GetPropertyValue(propertyId);
				}

				return null;
			}

			public IRawElementProviderSimple HostRawElementProvider
			{
				get
				{
					if (this.textBox.IsHandleCreated)
						return AutomationInteropProvider.HostProviderFromHandle(this.textBox.Handle);
					
					return null;
				}
			}

            #endregion

            #region IValueProvider

            public string Value => this.textBox.Text ?? String.Empty;

			public bool IsReadOnly => this.textBox.ReadOnly;

			public void SetValue(string value) => this.textBox.Text = value;

			#endregion IValueProvider

			#region Announcements

			// Cache COM interface pointers to avoid expensive interop operations during frequent notifications
			private IntPtr GetProviderComPtr()
			{
				// Two threads may both create a pointer. CompareExchange stores only the first
				// one, and the loser releases its own pointer, so exactly one reference stays
				// cached. Any failure leaves the cache at zero, and callers then skip the
				// announcement.
				if (this.cachedProviderPtr == IntPtr.Zero)
				{
					try
					{
						var ptr = Marshal.GetComInterfaceForObject(this, typeof(IRawElementProviderSimple));
						var old = Interlocked.CompareExchange(ref this.cachedProviderPtr, ptr, IntPtr.Zero);

                        // Release duplicate pointer if another thread won the race
                        if (old != IntPtr.Zero)
                            Marshal.Release(ptr);
                    }
					catch { }
				}

				return this.cachedProviderPtr;
			}

			private string GetAnnouncement(string newValue)
			{
				if (this.textBox != null && this.textBox.owningEditor is EditorWithCombo)
					return Infragistics.Shared.SR.GetString("Accessibility_Notification_Combo_Value_Selected", newValue);

				return newValue;
			}

			internal void NotifyValueChanged(string oldValue, string newValue)
			{
				var pUnkTarget = this.GetProviderComPtr();
                if (pUnkTarget == IntPtr.Zero)
                    return;

				try
				{
					// Clearing the value announces an empty string rather than a combo selection
					// message.
					string text = string.IsNullOrEmpty(newValue) ? string.Empty : this.GetAnnouncement(newValue);

					// Use Notification event (UIA 2.0) to announce the new value without focus change (screen reader friendly).
					NativeWindowMethods.UiaRaiseNotificationEventApi(
						pUnkTarget,
						(int)System.Windows.Forms.Automation.AutomationNotificationKind.ActionCompleted,
						(int)System.Windows.Forms.Automation.AutomationNotificationProcessing.All,
						text,
						"ComboValueChange"
					);
				}
				catch (EntryPointNotFoundException)
				{
					// Fallback when UiaRaiseNotificationEvent is unavailable: raise a live region change instead
					try { NativeWindowMethods.UiaRaiseAutomationEventApi(pUnkTarget, UIA_LiveRegionChangedEventId); } catch { }
				}
				catch (Exception) { /* swallow to be resilient */ }
			}

				internal void RaiseNotification(string text)
				{
					var pUnkTarget = this.GetProviderComPtr();
					if (pUnkTarget == IntPtr.Zero)
						return;

					try
					{
						// Use Notification event (UIA 2.0) to announce
						NativeWindowMethods.UiaRaiseNotificationEventApi(
							pUnkTarget,
							(int)System.Windows.Forms.Automation.AutomationNotificationKind.ActionCompleted,
							(int)System.Windows.Forms.Automation.AutomationNotificationProcessing.All,
							text,
							"ComboCheckStateChange"
						);
					}
					catch (EntryPointNotFoundException)
					{
						// Fall back to a live region change event
						try { NativeWindowMethods.UiaRaiseAutomationEventApi(pUnkTarget, UIA_LiveRegionChangedEventId); } catch { }
					}
					catch { }
				}

				public void ReleaseComPointer()
				{
					// Exchange makes the release happen once, even if Dispose and the finalizer
					// race each other.
					var ptr = Interlocked.Exchange(ref this.cachedProviderPtr, IntPtr.Zero);
					if (ptr != IntPtr.Zero)
					{
						try 
						{ 
							Marshal.Release(ptr);
						} catch 
						{
							// best-effort release; the COM release may fail after dispose
						}
					}
					// After an explicit release the finalizer has nothing left to do, so it is
					// suppressed.
					System.GC.SuppressFinalize(this);
				}

				~EmbeddableTextBoxUiaProvider()
				{
					// This is a fallback release if Dispose never ran.
					this.ReleaseComPointer();
				}
			#endregion

		}

		#endregion
    }
}
