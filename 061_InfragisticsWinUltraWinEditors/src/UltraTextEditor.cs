using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A single-line text editor: an <see cref="EditorWithText"/> shows the control's <see cref="Value"/>
	/// inside a border drawn with the control's <see cref="Appearance"/>. Taking the focus puts the editor
	/// in edit mode, where its text box takes the typed text into the value and raises
	/// <see cref="ValueChanged"/> and TextChanged; a <see cref="ReadOnly"/> editor takes none.
	/// </summary>
	[DefaultProperty( "Text" ), DefaultEvent( "ValueChanged" )]
	public class UltraTextEditor : UltraControlBase, ISupportInitialize
	{
		private EditorWithText editor;
		private TextEditorOwner owner;
		private TextEditorUIElement controlElement;
		private AppearanceBase appearance;
		private object value;
		private bool readOnly;
		private bool synchronizing;

		/// <summary>Raised when the value changed (typed text or set from code).</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a text editor.</summary>
		public UltraTextEditor()
		{
			this.owner = new TextEditorOwner( this );
			this.editor = new EditorWithText( this.owner );
			this.editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
			this.SetStyle( ControlStyles.Selectable, true );
			EditorControlUIElement.FollowOwner( this, this.ApplyAppearance );
			this.Size = new Size( 100, 21 );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TextEditorUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The editor that shows and edits the value.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		/// <summary>The value: the text typed (while editing) or the value set.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				if ( Equals( this.value, value ) )
					return;

				this.value = value;
				if ( this.editor.IsInEditMode && !this.synchronizing )
				{
					this.synchronizing = true;
					try
					{
						this.editor.Value = value;
					}
					finally
					{
						this.synchronizing = false;
					}
				}
				this.OnValueChanged( EventArgs.Empty );
			}
		}

		/// <summary>The text being edited: the value as text.</summary>
		public override string Text
		{
			get
			{
				// The base constructor may read Text before the editor is made.
				if ( null == this.editor )
					return string.Empty;
				if ( this.editor.IsInEditMode )
					return this.editor.CurrentEditText;
				return null == this.value || DBNull.Value == this.value ? string.Empty : this.value.ToString();
			}
			set { this.Value = value; }
		}

		/// <summary>Whether the value can't be edited: the editor does not enter edit mode.</summary>
		[DefaultValue( false )]
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set
			{
				if ( this.readOnly == value )
					return;

				this.readOnly = value;
				if ( value && this.editor.IsInEditMode )
					this.editor.ExitEditMode( true, true );
			}
		}

		/// <summary>The look of the editor: back, text and border colors and the font.</summary>
		public AppearanceBase Appearance
		{
			get { return AppearanceProperty.Get( ref this.appearance, this.OnAppearancePropChanged ); }
			set { AppearanceProperty.Set( ref this.appearance, value, this.OnAppearancePropChanged ); }
		}

		/// <summary>Raises <see cref="ValueChanged"/> and TextChanged, and redraws the value.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();

			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
			this.OnTextChanged( e );
		}

		/// <summary>The focus puts the editor in edit mode over the control's text (or goes on to its text box while editing).</summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( !this.editor.IsInEditMode )
			{
				this.controlElement = (TextEditorUIElement)this.ControlUIElement;
				this.controlElement.VerifyChildElements( true );
				EmbeddableUIElementBase element = this.owner.GetEditorElement( null );
				if ( null != element )
					this.editor.EnterEditMode( element );
			}
			else
				this.editor.Focus();
		}

		/// <summary>A click takes the focus (and so edit mode) where the click's own selection gave none, as after a modal dialog closed.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( !this.ContainsFocus && this.CanFocus )
				this.Focus();

			base.OnMouseDown( e );
		}

		// A change of the editor's text while editing is the control's new value.
		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.synchronizing )
				return;

			this.synchronizing = true;
			try
			{
				this.Value = this.editor.Value;
			}
			finally
			{
				this.synchronizing = false;
			}
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if ( this.editor.IsInEditMode && null != this.editor.TextBox )
				this.editor.TextBox.ApplyAppearance();
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		// The control's element: border and back color as the other editor controls draw them, with the
		// editor's element inside.
		private class TextEditorUIElement : EditorControlUIElement
		{
			private EmbeddableUIElementBase editorElement;

			internal TextEditorUIElement( UltraTextEditor textEditor )
				: base( textEditor, delegate { return textEditor.appearance; } )
			{
			}

			internal EmbeddableUIElementBase EditorElement
			{
				get { return this.editorElement; }
			}

			protected override void PositionChildElements()
			{
				UltraTextEditor textEditor = (UltraTextEditor)this.Control;
				this.ChildElements.Clear();
				this.editorElement = textEditor.editor.GetEmbeddableElement( this, textEditor.owner, null, false, false, false, this.editorElement );
				this.editorElement.Rect = this.RectInsideBorders;
				this.ChildElements.Add( this.editorElement );
			}
		}

		// What the editor asks of the control: its value, read-only state and appearance.
		private class TextEditorOwner : UltraEditorProxyOwnerBase
		{
			private UltraTextEditor textEditor;

			internal TextEditorOwner( UltraTextEditor textEditor )
			{
				this.textEditor = textEditor;
			}

			public override object GetValue( object ownerContext )
			{
				return this.textEditor.value;
			}

			public override Control GetControl( object ownerContext )
			{
				return this.textEditor;
			}

			public override bool IsReadOnly( object ownerContext )
			{
				return this.textEditor.readOnly;
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				if ( null != this.textEditor.appearance )
					this.textEditor.appearance.MergeData( ref appearance, ref requestedProps );
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				return null != this.textEditor.controlElement ? this.textEditor.controlElement.EditorElement : null;
			}

			// Leaving the text box ends editing, keeping the typed value.
			public override void OnLeaveEditor( EmbeddableEditorBase editor )
			{
				editor.ExitEditMode( false, true );
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.textEditor.editor;
			}
		}
	}
}
