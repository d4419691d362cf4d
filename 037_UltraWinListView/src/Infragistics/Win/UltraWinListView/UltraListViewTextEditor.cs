using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The editor a list view shows its items' and sub-items' values with, as text, and edits an
	/// item's text with: in edit mode a text box covers the element being edited. Enter and Escape
	/// in the text box go to the owner's key events (the list view ends the edit on them).
	/// </summary>
	internal class UltraListViewTextEditor : EmbeddableEditorBase
	{
		private object value;
		private TextBox textBox;

		internal UltraListViewTextEditor( EmbeddableEditorOwnerBase defaultOwner )
			: base( defaultOwner )
		{
		}

		public override object Value
		{
			get { return null != this.textBox ? this.textBox.Text : this.value; }
			set { this.SetEditorValueInternal( value ); }
		}

		public override bool CanEditType( Type type ) { return true; }

		public override bool CanRenderType( Type type ) { return true; }

		public override bool IsValid { get { return true; } }

		/// <summary>The text typed so far; the shown text out of edit mode.</summary>
		public override string CurrentEditText
		{
			get { return null != this.textBox ? this.textBox.Text : Convert.ToString( this.value ); }
		}

		public override bool CanFocus { get { return true; } }

		public override bool Focused { get { return null != this.textBox && this.textBox.Focused; } }

		public override bool Focus()
		{
			return null != this.textBox && this.textBox.Focus();
		}

		public override bool IsInputKey( Keys keyData )
		{
			return null != this.textBox;
		}

		public override void SetEditorValueInternal( object newVal )
		{
			this.value = newVal;
			if ( null != this.textBox )
				this.textBox.Text = Convert.ToString( newVal );
		}

		protected override object GetEditorValue()
		{
			return this.Value;
		}

		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			UltraListViewTextEditor other = new UltraListViewTextEditor( defaultOwner );
			other.InitializeFrom( this );
			return other;
		}

		public override Type GetEmbeddableElementType()
		{
			return typeof( UltraListViewTextEditorUIElement );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			UltraListViewTextEditorUIElement element = previousElement as UltraListViewTextEditorUIElement;
			if ( null == element )
				return new UltraListViewTextEditorUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			return element;
		}

		/// <summary>The size of the owner's value as text in the owner's control's font.</summary>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			string text = this.DataValueToText( null != owner ? owner.GetValue( sizeInfo.OwnerContext ) : null, owner, sizeInfo.OwnerContext );
			Control control = null != owner ? owner.GetControl( sizeInfo.OwnerContext ) : null;
			Font font = null != control ? control.Font : Control.DefaultFont;
			Size size = TextRenderer.MeasureText( text, font );
			if ( sizeInfo.MaxTextWidth > 0 )
				size.Width = Math.Min( size.Width, sizeInfo.MaxTextWidth );
			return size;
		}

		/// <summary>A text box with the owner's text covers the element being edited.</summary>
		protected override void OnAfterEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = element.Owner;
			Control control = owner.GetControl( element.OwnerContext );

			this.value = owner.GetValue( element.OwnerContext );
			this.textBox = new TextBox();
			this.textBox.BorderStyle = BorderStyle.FixedSingle;
			this.textBox.Font = control.Font;
			this.textBox.Text = this.DataValueToText( this.value, owner, element.OwnerContext );
			Rectangle rect = element.Rect;
			this.textBox.Bounds = new Rectangle( rect.X, rect.Y, Math.Max( rect.Width, 20 ), rect.Height );
			this.textBox.KeyDown += delegate( object sender, KeyEventArgs e ) { owner.RaiseKeyDown( e ); };
			control.Controls.Add( this.textBox );
			this.textBox.SelectAll();
			this.textBox.Focus();
		}

		/// <summary>The text box goes; its text is kept as the editor's value when the changes apply.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			TextBox box = this.textBox;
			if ( null == box )
				return;

			if ( applyChanges )
				this.value = box.Text;
			this.textBox = null;
			if ( null != box.Parent )
			{
				bool hadFocus = box.Focused;
				Control parent = box.Parent;
				parent.Controls.Remove( box );
				if ( hadFocus )
					parent.Focus();
			}
			box.Dispose();
		}
	}

	/// <summary>The element that shows an owner's value as text, in the owner's appearance.</summary>
	internal class UltraListViewTextEditorUIElement : EmbeddableUIElementBase
	{
		internal UltraListViewTextEditorUIElement( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		/// <summary>The owner's appearance for the text, on a transparent back colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );
			requestedProps &= ~UltraListViewItemAppearanceManager.BorderProperties;
			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text );
		}

		/// <summary>The value's text, aligned as the owner's appearance says.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;
			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref flags, EmbeddableEditorArea.Text );

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			text.Text = this.Editor.DataValueToText( this.Owner.GetValue( this.OwnerContext ), this.Owner, this.OwnerContext );
			text.TextHAlign = appearance.TextHAlign;
			text.TextVAlign = appearance.TextVAlign;
			text.Rect = this.RectInsideBorders;
			this.ChildElements.Add( text );
		}
	}
}
