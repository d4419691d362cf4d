namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// The edit state of a masked editor while it edits an element: the display characters of its
	/// mask (or its plain text without a mask) and the selection over them, with the clipboard and
	/// selection operations of its context menu.
	/// </summary>
	internal class EditInfo
	{
		private EditorWithMask editor;

		internal EditInfo( EditorWithMask editor )
		{
			this.editor = editor;
		}

		// The element being edited; null out of edit mode.
		private EmbeddableUIElementBase Element
		{
			get { return this.editor.ElementBeingEdited; }
		}

		private ParsedMask ParsedMask
		{
			get { return this.editor.ParsedMaskBeingEdited; }
		}

		/// <summary>True while the editor edits an element.</summary>
		internal bool IsInitialized
		{
			get { return null != this.Element; }
		}

		/// <summary>True when the owner makes the element being edited read only.</summary>
		internal bool ReadOnly
		{
			get
			{
				EmbeddableUIElementBase element = this.Element;
				return null != element && null != element.Owner && element.Owner.IsReadOnly( element.OwnerContext );
			}
		}

		/// <summary>The number of display characters: the mask's places and literals, or the plain text's characters.</summary>
		internal int GetTotalNumberOfDisplayChars()
		{
			if ( !this.IsInitialized )
				return 0;
			ParsedMask mask = this.ParsedMask;
			return null != mask ? mask.GetDisplayCharCount() : this.editor.PlainTextBeingEdited.Length;
		}

		/// <summary>The index of the first selected display character (the caret).</summary>
		internal int SelectionStart
		{
			get { return Math.Min( this.editor.SelectionStart, this.GetTotalNumberOfDisplayChars() ); }
		}

		/// <summary>The number of selected display characters.</summary>
		internal int SelectionLength
		{
			get { return Math.Max( 0, Math.Min( this.editor.SelectionLength, this.GetTotalNumberOfDisplayChars() - this.SelectionStart ) ); }
		}

		/// <summary>True when one or more characters are selected.</summary>
		internal bool IsAnyTextSelected
		{
			get { return this.SelectionLength > 0; }
		}

		/// <summary>Selects all the display characters.</summary>
		internal void SelectAll()
		{
			this.editor.SelectionStart = 0;
			this.editor.SelectionLength = this.GetTotalNumberOfDisplayChars();
			this.Element.DirtyChildElements( true );
		}

		// The selected text in the owner's clip mode (literals and prompts as it says).
		private string GetSelectedText()
		{
			int start = this.SelectionStart, length = this.SelectionLength;
			ParsedMask mask = this.ParsedMask;
			if ( null == mask )
				return this.editor.PlainTextBeingEdited.Substring( start, length );

			EmbeddableUIElementBase element = this.Element;
			string maskText;
			MaskMode dataMode, displayMode, clipMode = MaskMode.Raw;
			if ( null != element.Owner )
				element.Owner.GetMaskInfo( element.OwnerContext, out maskText, out dataMode, out displayMode, out clipMode );

			StringBuilder sb = new StringBuilder();
			for ( int i = start; i < start + length; i++ )
			{
				char c = mask.GetDisplayCharFromIndex( i ).GetDisplayString( clipMode, this.editor.PromptChar, this.editor.PadChar );
				if ( '\0' != c )
					sb.Append( c );
			}
			return sb.ToString();
		}

		// Empties the selected places (removes the selected plain text); the caret goes to the selection's start.
		private bool EraseSelection()
		{
			int start = this.SelectionStart, length = this.SelectionLength;
			bool changed = false;
			ParsedMask mask = this.ParsedMask;
			if ( null == mask )
			{
				changed = length > 0;
				this.editor.PlainTextBeingEdited = this.editor.PlainTextBeingEdited.Remove( start, length );
			}
			else
			{
				for ( int i = start; i < start + length; i++ )
				{
					DisplayCharBase displayChar = mask.GetDisplayCharFromIndex( i );
					if ( displayChar.IsEditable && !displayChar.IsEmpty )
					{
						displayChar.Char = '\0';
						changed = true;
					}
				}
			}

			this.editor.SelectionStart = start;
			this.editor.SelectionLength = 0;
			return changed;
		}

		/// <summary>Copies the selected text to the clipboard.</summary>
		internal void Copy()
		{
			if ( !this.IsAnyTextSelected )
				return;

			string text = this.GetSelectedText();
			if ( text.Length > 0 )
				Clipboard.SetText( text );
		}

		/// <summary>Copies the selected text to the clipboard and empties it.</summary>
		internal void Cut()
		{
			if ( this.ReadOnly || !this.IsAnyTextSelected )
				return;

			this.Copy();
			if ( this.EraseSelection() )
				this.editor.OnEditTextChanged();
			else
				this.Element.DirtyChildElements( true );
		}

		/// <summary>Types the clipboard's text at the caret in place of the selection.</summary>
		internal void Paste()
		{
			if ( this.ReadOnly )
				return;

			string text = Clipboard.GetText();
			if ( string.IsNullOrEmpty( text ) )
				return;

			bool changed = this.EraseSelection();
			ParsedMask mask = this.ParsedMask;
			if ( null == mask )
			{
				int start = this.SelectionStart;
				this.editor.PlainTextBeingEdited = this.editor.PlainTextBeingEdited.Insert( start, text );
				this.editor.SelectionStart = start + text.Length;
				changed = true;
			}
			else
			{
				foreach ( char c in text )
					changed |= this.editor.TypeCharAtCaret( c );
			}

			if ( changed )
				this.editor.OnEditTextChanged();
			else
				this.Element.DirtyChildElements( true );
		}
	}
}
