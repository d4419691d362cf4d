using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that edits its value through the owner's input mask (075's parsed mask): while editing it takes
	/// the owner's key presses (the owner raises its KeyPress for the element being edited), typing each
	/// character into the next place of the mask that takes it (literals are skipped, Backspace empties the
	/// place before the caret), and its element draws the mask with prompt characters in the places still
	/// empty. Its value is the mask's text in the owner's data mode; without a mask it edits plain text.
	/// </summary>
	public partial class EditorWithMask : EmbeddableEditorBase
	{
		private ParsedMask parsedMask;
		private string plainText;
		private MaskMode dataMode = MaskMode.Raw;
		private MaskMode displayMode = MaskMode.IncludeBoth;
		private char promptChar = '_';
		private char padChar = ' ';
		private SpinButtonDisplayStyle spinButtonDisplayStyle = SpinButtonDisplayStyle.None;
		private EmbeddableEditorOwnerBase keyOwner;
		private object pressExitContext;

		/// <summary>Creates a masked editor with no default owner.</summary>
		public EditorWithMask()
		{
		}

		/// <summary>Creates a masked editor whose owner, where none is given, is defaultOwner.</summary>
		public EditorWithMask( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>Whether and where the spin buttons are shown.</summary>
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return this.spinButtonDisplayStyle; }
			set { this.spinButtonDisplayStyle = value; }
		}

		/// <summary>The character shown in an empty place of the mask while editing.</summary>
		public char PromptChar
		{
			get { return this.promptChar; }
			set { this.promptChar = value; }
		}

		/// <summary>The text the element shows: the mask with prompt characters while this element is edited, else the owner's value through the mask.</summary>
		internal string GetElementText( EmbeddableUIElementBase element )
		{
			if ( element.IsInEditMode )
				return this.CurrentEditText;

			object value = element.Owner != null ? element.Owner.GetValue( element.OwnerContext ) : null;
			string text = this.DataValueToText( value, element.Owner, element.OwnerContext );
			string mask;
			MaskMode dataMode, displayMode, clipMode;
			if ( element.Owner == null || !element.Owner.GetMaskInfo( element.OwnerContext, out mask, out dataMode, out displayMode, out clipMode ) || string.IsNullOrEmpty( mask ) || text.Length == 0 )
				return text;

			return new ParsedMask( mask ).ApplyMask( text, displayMode == MaskMode.IncludeBoth ? MaskMode.IncludeLiterals : displayMode, this.promptChar, this.padChar );
		}

		// Types the character into the first place at or after the caret that takes it; returns whether it went in.
		private bool TypeChar( char c )
		{
			int count = this.parsedMask.GetDisplayCharCount();
			for ( int i = this.SelectionStart; i < count; i++ )
			{
				DisplayCharBase displayChar = this.parsedMask.GetDisplayCharFromIndex( i );
				if ( !displayChar.IsEditable )
				{
					// Typing the literal itself moves past it.
					if ( displayChar.Char == c )
					{
						this.SelectionStart = i + 1;
						return false;
					}
					continue;
				}

				EditSectionBase section = (EditSectionBase)displayChar.Section;
				if ( !section.InsertCharAt( displayChar.Index, c ) )
					continue;

				this.SelectionStart = i + 1;
				return true;
			}
			return false;
		}

		// Empties the place before the caret; returns whether one was emptied.
		private bool EraseCharBeforeCaret()
		{
			for ( int i = this.SelectionStart - 1; i >= 0; i-- )
			{
				DisplayCharBase displayChar = this.parsedMask.GetDisplayCharFromIndex( i );
				if ( !displayChar.IsEditable )
					continue;

				this.SelectionStart = i;
				if ( displayChar.IsEmpty )
					return false;
				displayChar.Char = '\0';
				return true;
			}
			return false;
		}

		private void OnOwnerKeyPress( object sender, KeyPressEventArgs e )
		{
			if ( !this.IsInEditMode || e.Handled )
				return;

			this.RaiseKeyPressEvent( e );
			if ( e.Handled )
				return;

			bool changed;
			if ( null == this.parsedMask )
			{
				if ( e.KeyChar == '\b' )
					changed = this.plainText.Length > 0;
				else
					changed = !char.IsControl( e.KeyChar );
				if ( changed )
					this.plainText = e.KeyChar == '\b' ? this.plainText.Substring( 0, this.plainText.Length - 1 ) : this.plainText + e.KeyChar;
			}
			else if ( e.KeyChar == '\b' )
				changed = this.EraseCharBeforeCaret();
			else if ( char.IsControl( e.KeyChar ) )
				return;
			else
				changed = this.TypeChar( e.KeyChar );

			e.Handled = true;
			// a typed key ends the selection (Select All's), so the menu's Cut and Copy act on none
			this.SelectionLength = 0;
			if ( changed )
			{
				this.ElementBeingEdited.DirtyChildElements( true );
				this.RaiseValueChangedEvent();
			}
		}

		#region EmbeddableEditorBase

		/// <summary>The editor hears the owner's keys while editing.</summary>
		protected override bool WantsOwnerKeyEvents
		{
			get { return true; }
		}

		/// <summary>Parses the owner's mask and fills it from the owner's value; starts hearing the owner's key presses.</summary>
		protected override void OnAfterEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = element.Owner;
			string mask = null;
			MaskMode clipMode;
			if ( owner != null )
				owner.GetMaskInfo( element.OwnerContext, out mask, out this.dataMode, out this.displayMode, out clipMode );

			object value = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, element.OwnerContext );
			string text = this.DataValueToText( value, owner, element.OwnerContext, false );
			this.parsedMask = string.IsNullOrEmpty( mask ) ? null : new ParsedMask( mask );
			this.plainText = text;
			if ( null != this.parsedMask )
			{
				int matched;
				this.parsedMask.SetContent( text, this.promptChar, this.padChar, out matched );
			}
			// A press over the element being edited may end and restart its edit (Mono's grid does so for the
			// current cell); the selection then stays, so the right click's edit menu still acts on it.
			if ( element.OwnerContext != this.pressExitContext || Control.MouseButtons == MouseButtons.None )
			{
				this.SelectionStart = 0;
				this.SelectionLength = 0;
			}
			this.pressExitContext = null;

			if ( owner != null )
			{
				this.keyOwner = owner;
				owner.KeyPress += new KeyPressEventHandler( this.OnOwnerKeyPress );
			}
		}

		/// <summary>Refuses to leave edit mode with a text that does not convert to the owner's type (unless forced or the changes are dropped); stops hearing the owner.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			if ( applyChanges && !forceExit && !this.IsValid )
			{
				cancel = true;
				return;
			}

			this.pressExitContext = Control.MouseButtons != MouseButtons.None ? this.ElementBeingEdited.OwnerContext : null;
			if ( this.keyOwner != null )
			{
				this.keyOwner.KeyPress -= new KeyPressEventHandler( this.OnOwnerKeyPress );
				this.keyOwner = null;
			}
		}

		/// <summary>The mask's text in the owner's data mode (the plain text without a mask).</summary>
		protected override object GetEditorValue()
		{
			if ( !this.IsInEditMode )
				return null;
			return null != this.parsedMask ? this.parsedMask.GetContent( this.dataMode, this.promptChar, this.padChar ) : this.plainText;
		}

		/// <summary>Fills the mask from the value's text; raises ValueChanged.</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			if ( !this.IsInEditMode )
				return;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			string text = this.DataValueToText( newVal, element.Owner, element.OwnerContext, false );
			this.plainText = text;
			if ( null != this.parsedMask )
			{
				int matched;
				this.parsedMask.SetContent( text, this.promptChar, this.padChar, out matched );
			}
			element.DirtyChildElements( true );
			this.RaiseValueChangedEvent();
		}

		/// <summary>Whether the text converts to the owner's data type (an empty text is no value).</summary>
		public override bool IsValid
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element == null )
					return false;

				string text = this.GetEditorValue() as string;
				if ( string.IsNullOrEmpty( text ) || text.Trim().Length == 0 )
					return true;

				Type dataType = element.Owner != null ? element.Owner.GetDataType( element.OwnerContext ) : null;
				return dataType == null || this.ValueToDataValue( text, dataType, element.Owner, element.OwnerContext ) != null;
			}
		}

		/// <summary>The mask as shown: the places filled so far with prompt characters in the empty ones.</summary>
		public override string CurrentEditText
		{
			get
			{
				if ( !this.IsInEditMode )
					return string.Empty;
				return null != this.parsedMask ? this.parsedMask.GetContent( this.displayMode, this.promptChar, this.padChar ) : this.plainText;
			}
		}

		/// <summary>The editor takes its keys from the owner's control.</summary>
		public override bool CanFocus
		{
			get { return false; }
		}

		/// <summary>Whether the owner's control has the focus while editing.</summary>
		public override bool Focused
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				Control control = element != null && element.Owner != null ? element.Owner.GetControl( element.OwnerContext ) : null;
				return control != null && control.Focused;
			}
		}

		/// <summary>Gives the owner's control the focus while editing.</summary>
		public override bool Focus()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element != null && element.Owner != null ? element.Owner.GetControl( element.OwnerContext ) : null;
			return control != null && control.Focus();
		}

		/// <summary>The owner's control handles its keys.</summary>
		public override bool IsInputKey( Keys keyData )
		{
			return false;
		}

		/// <summary>Any value whose text the mask takes.</summary>
		public override bool CanEditType( Type type )
		{
			return true;
		}

		/// <summary>Any value can be shown through the mask.</summary>
		public override bool CanRenderType( Type type )
		{
			return true;
		}

		/// <summary>A masked editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithMask editor = new EditorWithMask( defaultOwner );
			editor.InitializeFrom( this );
			editor.promptChar = this.promptChar;
			editor.spinButtonDisplayStyle = this.spinButtonDisplayStyle;
			return editor;
		}

		/// <summary>The type of element GetEmbeddableElement returns.</summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EditorWithMaskUIElement );
		}

		/// <summary>The element that shows the owner's value through the mask (previousElement is reused when it can be).</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EditorWithMaskUIElement element = previousElement as EditorWithMaskUIElement;
			if ( element == null || ( element.Parent != parentElement && element != this.ElementBeingEdited ) )
				return new EditorWithMaskUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>The size of the owner's value through the mask, with the borders.</summary>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			Size size = this.GetTextSizeOfValue( sizeInfo.Owner, sizeInfo.OwnerContext, true, sizeInfo.MaxTextWidth, sizeInfo.IsToolTip );
			if ( sizeInfo.IncludeBorders )
				this.AdjustSizeForOwnerBorders( sizeInfo.Owner, sizeInfo.OwnerContext, ref size );
			return size;
		}

		#endregion EmbeddableEditorBase
	}

	/// <summary>The element a masked editor shows an owner's value with: the value through the mask, or the mask being edited.</summary>
	public partial class EditorWithMaskUIElement : EmbeddableUIElementBase
	{
		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public EditorWithMaskUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The owner's appearance over the parent's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Owner != null )
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false, null );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Draws the text, left aligned and vertically centred.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			EditorWithMask editor = this.Editor as EditorWithMask;
			if ( editor == null )
				return;

			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -1, 0 );
			ImageAndTextUIElement.DrawText( ref drawParams, editor.GetElementText( this ), rect, HAlign.Left, VAlign.Middle, false, System.Drawing.Text.HotkeyPrefix.None );
		}
	}
}
