using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that shows and edits its value as text. Out of edit mode its element draws the owner's
	/// value as text; in edit mode an <see cref="EmbeddableTextBox"/> lies over the element's text area,
	/// and each change of its text becomes the editor's value and raises ValueChanged.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase, IEmbeddableTextBoxListener
	{
		private EmbeddableTextBox textBox;
		private string editText;

		/// <summary>Creates a text editor with no default owner.</summary>
		public EditorWithText()
		{
		}

		/// <summary>Creates a text editor whose owner, where none is given, is defaultOwner.</summary>
		public EditorWithText( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>The text box the editor edits its text in; null while it has none.</summary>
		public EmbeddableTextBox TextBox
		{
			get { return this.textBox; }
		}

		/// <summary>The area of the element being edited that the text box covers.</summary>
		internal Rectangle TextBoxRect
		{
			get
			{
				EditorWithTextUIElement element = this.ElementBeingEdited as EditorWithTextUIElement;
				return element != null ? element.TextRect : Rectangle.Empty;
			}
		}

		/// <summary>Whether the text is selected when the text box takes the focus.</summary>
		internal virtual bool ShouldSelectAllTextOnFocus
		{
			get { return true; }
		}

		/// <summary>The text box was disposed: the editor makes a new one when it next edits.</summary>
		internal void OnEmbeddableTextBoxDisposed()
		{
			this.textBox = null;
		}

		/// <summary>
		/// The text the element shows: the text being edited while the element is edited, else the owner's
		/// value as text (the owner's null text for no value), with the owner's casing and, unless
		/// ignorePasswordChar, its password character.
		/// </summary>
		internal string GetElementText( EmbeddableUIElementBase element, bool ignorePasswordChar )
		{
			string text;
			if ( element.IsInEditMode && this.editText != null )
				text = this.editText;
			else
			{
				object value = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext );
				if ( value == null || value == DBNull.Value )
				{
					if ( element.Owner == null || !element.Owner.GetNullText( element.OwnerContext, out text ) )
						text = string.Empty;
					return text;
				}
				text = this.GetValueText( value, element.Owner, element.OwnerContext );
			}

			if ( ignorePasswordChar || !EditorWithText.ApplyPasswordChar( element, ref text ) )
				EditorWithText.ApplyCharacterCasing( element, ref text );
			return text;
		}

		/// <summary>The text the editor shows a (non-null) value of the owner with: the value in the owner's format.</summary>
		protected virtual string GetValueText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.DataValueToText( value, owner, ownerContext );
		}

		/// <summary>The text the editor shows a value of the owner with when it is not editing.</summary>
		internal string GetDisplayText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, owner, ownerContext );
			return null == value || value == DBNull.Value ? string.Empty : this.GetValueText( value, owner, ownerContext );
		}

		/// <summary>The value a typed text stands for in the owner's data type, as the editor reads it (the text where it reads none).</summary>
		internal object GetTextDataValue( string text, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.GetDataFilteredDestinationValue( this.TextToValue( text ), ConversionDirection.EditorToOwner, owner, ownerContext );
		}

		/// <summary>The editor's value for a typed text: the text.</summary>
		internal virtual object TextToValue( string text )
		{
			return text;
		}

		/// <summary>Replaces each character by the owner's password character; returns false when the owner has none.</summary>
		public static bool ApplyPasswordChar( EmbeddableUIElementBase element, ref string text )
		{
			char passwordChar;
			if ( element == null || element.Owner == null || text == null || !element.Owner.GetPasswordChar( element.OwnerContext, out passwordChar ) || passwordChar == '\0' )
				return false;

			text = new string( passwordChar, text.Length );
			return true;
		}

		/// <summary>Puts the text in the owner's character casing.</summary>
		public static void ApplyCharacterCasing( EmbeddableUIElementBase element, ref string text )
		{
			if ( element == null || element.Owner == null || text == null )
				return;

			switch ( element.Owner.GetCharacterCasing( element.OwnerContext ) )
			{
				case CharacterCasing.Upper:
					text = text.ToUpper();
					break;
				case CharacterCasing.Lower:
					text = text.ToLower();
					break;
			}
		}

		/// <summary>Adds the room the display styles other than Standard and None draw their frame in (a pixel on each side).</summary>
		public static void ExpandForDisplayStyle( EmbeddableElementDisplayStyle displayStyle, ref Size size )
		{
			if ( displayStyle == EmbeddableElementDisplayStyle.Standard || displayStyle == EmbeddableElementDisplayStyle.None )
				return;

			size.Width += 2;
			size.Height += 2;
		}

		#region EmbeddableEditorBase

		/// <summary>The value being edited (the text, while editing), else the default owner's value.</summary>
		public override object Value
		{
			get
			{
				if ( this.IsInEditMode )
					return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
				return this.DefaultOwner != null ? this.DefaultOwner.GetValue( null ) : null;
			}
			set
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				object editorValue = element != null
					? this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext )
					: value;
				this.SetEditorValueInternal( editorValue );
			}
		}

		/// <summary>Sets the text being edited to the value's text; raises ValueChanged when the text changed.</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			if ( !this.IsInEditMode )
				return;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			string text = this.DataValueToText( newVal, element.Owner, element.OwnerContext );
			if ( text == this.editText )
				return;

			this.editText = text;
			if ( this.textBox != null )
				this.textBox.SetTextWithoutFiringValueChangedEvent( text );
			this.RaiseValueChangedEvent();
		}

		/// <summary>The text being edited.</summary>
		protected override object GetEditorValue()
		{
			return this.editText;
		}

		/// <summary>Whether the text converts to the owner's data type (an empty text is no value).</summary>
		public override bool IsValid
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element == null || string.IsNullOrEmpty( this.editText ) )
					return element != null;

				Type dataType = element.Owner != null ? element.Owner.GetDataType( element.OwnerContext ) : null;
				return dataType == null || this.ValueToDataValue( this.editText, dataType, element.Owner, element.OwnerContext ) != null;
			}
		}

		/// <summary>The text being edited.</summary>
		public override string CurrentEditText
		{
			get { return this.editText ?? string.Empty; }
		}

		/// <summary>Whether the editor takes values of the type: text, or a type that converts from text.</summary>
		public override bool CanEditType( Type type )
		{
			if ( type == null || type == typeof( string ) )
				return true;
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			return converter != null && converter.CanConvertFrom( typeof( string ) );
		}

		/// <summary>Any value can be shown as text.</summary>
		public override bool CanRenderType( Type type )
		{
			return true;
		}

		/// <summary>The editor takes the focus (in its text box).</summary>
		public override bool CanFocus
		{
			get { return true; }
		}

		/// <summary>Whether the text box has the focus.</summary>
		public override bool Focused
		{
			get { return this.textBox != null && this.textBox.Focused; }
		}

		/// <summary>Gives the text box the focus while editing.</summary>
		public override bool Focus()
		{
			return this.IsInEditMode && this.textBox != null && this.textBox.SetFocusWithValidation();
		}

		/// <summary>The text box handles its own keys.</summary>
		public override bool IsInputKey( Keys keyData )
		{
			return false;
		}

		/// <summary>A text editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithText editor = new EditorWithText( defaultOwner );
			editor.InitializeFrom( this );
			return editor;
		}

		/// <summary>The type of element GetEmbeddableElement returns.</summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( EditorWithTextUIElement );
		}

		/// <summary>The element that shows the owner's value as text (previousElement is reused when it is a text element).</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			// The element being edited is kept (its text box lies over it); another is reused under the same parent only.
			EditorWithTextUIElement element = previousElement as EditorWithTextUIElement;
			if ( element == null || element.GetType() != typeof( EditorWithTextUIElement ) || ( element.Parent != parentElement && element != this.ElementBeingEdited ) )
				return new EditorWithTextUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>The size of the text (one line high at least), with the text padding and borders.</summary>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			Control control = sizeInfo.Owner != null ? sizeInfo.Owner.GetControl( sizeInfo.OwnerContext ) : null;
			Font font = control != null ? control.Font : Control.DefaultFont;
			object value = sizeInfo.Owner != null ? sizeInfo.Owner.GetValue( sizeInfo.OwnerContext ) : null;
			string text = this.DataValueToText( value, sizeInfo.Owner, sizeInfo.OwnerContext );

			Graphics graphics = DrawUtility.GetCachedGraphics( control );
			Size size;
			try
			{
				size = Size.Ceiling( DrawUtility.MeasureString( graphics, text + "W", font, sizeInfo.Owner, sizeInfo.OwnerContext ) );
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( graphics );
			}
			size.Height = Math.Max( size.Height, font.Height );
			if ( sizeInfo.MaxTextWidth > 0 )
				size.Width = Math.Min( size.Width, sizeInfo.MaxTextWidth );

			size.Width += 2 * EditorWithTextUIElement.TextPadding;
			if ( sizeInfo.IncludeBorders )
				size += new Size( 2, 2 );
			return size;
		}

		/// <summary>Puts the text box over the element's text area with the owner's text and gives it the focus.</summary>
		protected override void OnAfterEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			this.editText = null;
			this.editText = this.GetElementText( element, true );

			if ( this.textBox == null )
				this.textBox = new EmbeddableTextBox( this );

			this.textBox.UnInitialize();
			this.textBox.Initialize( element );
			this.textBox.PositionControl( this.TextBoxRect );
			this.textBox.Visible = true;
			this.textBox.SetFocusWithValidation();
		}

		/// <summary>Refuses to leave edit mode with a text that does not convert to the owner's type (unless forced or the changes are dropped); hides the text box.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			if ( applyChanges && !forceExit && !this.IsValid )
			{
				cancel = true;
				return;
			}

			if ( this.textBox != null )
			{
				this.textBox.UnInitialize();
				this.textBox.Visible = false;
			}
			this.editText = null;
		}

		#endregion EmbeddableEditorBase

		/// <summary>A key went down in the text box (derived editors act on it and set Handled).</summary>
		protected internal virtual void InternalOnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
		}

		/// <summary>A character was typed in the text box.</summary>
		protected internal virtual void InternalOnEmbeddableTextBoxListenerKeyPress( KeyPressEventArgs e )
		{
		}

		/// <summary>The text in the text box changed (after ValueChanged).</summary>
		internal virtual void OnEditTextChanged()
		{
		}

		#region IEmbeddableTextBoxListener

		/// <summary>The typed text becomes the value being edited.</summary>
		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			if ( !this.IsInEditMode || this.textBox == null || this.textBox.Text == this.editText )
				return;

			this.editText = this.textBox.Text;
			this.RaiseValueChangedEvent();
			this.OnEditTextChanged();
		}

		/// <summary>Leaving the text box: the owner (told first, through OnLeaveEditor) decides whether editing ends.</summary>
		void IEmbeddableTextBoxListener.OnLeave()
		{
		}

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
		{
			this.InternalOnEmbeddableTextBoxListenerKeyDown( e );
		}

		void IEmbeddableTextBoxListener.OnKeyUp( KeyEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnKeyPress( KeyPressEventArgs e )
		{
			this.InternalOnEmbeddableTextBoxListenerKeyPress( e );
		}

		void IEmbeddableTextBoxListener.OnMouseDown( MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseUp( MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseMove( MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseWheel( MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnMouseHover()
		{
		}

		void IEmbeddableTextBoxListener.OnClick()
		{
		}

		void IEmbeddableTextBoxListener.OnDoubleClick()
		{
		}

		#endregion IEmbeddableTextBoxListener
	}

	/// <summary>The element a text editor shows an owner's value with: the text inside a small padding.</summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		/// <summary>The room left and right of the text.</summary>
		internal const int TextPadding = 1;

		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		public EditorWithTextUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The area the text is drawn in (and the text box lies over while editing).</summary>
		public virtual Rectangle TextRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				rect.Inflate( -TextPadding, 0 );
				return rect;
			}
		}

		/// <summary>The owner's appearance over the parent's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Owner != null )
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false, null );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The text element; while editing, the text box is placed over the text area instead.</summary>
		protected override void PositionChildElements()
		{
			EditorWithTextDisplayTextUIElement textElement = (EditorWithTextDisplayTextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( EditorWithTextDisplayTextUIElement ), true );
			this.ChildElements.Clear();

			EditorWithText editor = this.Editor as EditorWithText;
			if ( this.IsInEditMode && editor != null && editor.TextBox != null )
			{
				editor.TextBox.PositionControl( this.TextRect );
				return;
			}

			if ( textElement == null )
				textElement = new EditorWithTextDisplayTextUIElement( this );
			textElement.Rect = this.TextRect;
			this.ChildElements.Add( textElement );
		}
	}

	/// <summary>The text of a text editor's element, drawn in its appearance's colour and font.</summary>
	public class EditorWithTextDisplayTextUIElement : UIElement
	{
		/// <summary>Creates the text element of a text editor's element.</summary>
		public EditorWithTextDisplayTextUIElement( EditorWithTextUIElement parent )
			: base( parent )
		{
		}

		/// <summary>The text shown: the editor's text for the owner's value.</summary>
		public string Text
		{
			get
			{
				EditorWithTextUIElement element = (EditorWithTextUIElement)this.Parent;
				EditorWithText editor = element.Editor as EditorWithText;
				return editor != null ? editor.GetElementText( element, false ) : string.Empty;
			}
		}

		/// <summary>Draws the text, left aligned and vertically centred unless the appearance says otherwise.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			AppearanceData appearance = drawParams.AppearanceData;
			HAlign hAlign = appearance.TextHAlign == HAlign.Default ? HAlign.Left : appearance.TextHAlign;
			VAlign vAlign = appearance.TextVAlign == VAlign.Default ? VAlign.Middle : appearance.TextVAlign;
			ImageAndTextUIElement.DrawText( ref drawParams, this.Text, this.Rect, hAlign, vAlign, false, System.Drawing.Text.HotkeyPrefix.None );
		}
	}
}
