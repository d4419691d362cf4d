using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text editor for a whole number between <see cref="MinValue"/> and <see cref="MaxValue"/>
	/// with as many digits as its <see cref="MaskInput"/> has 'n's; its spin buttons (the Up and
	/// Down keys, the mouse wheel) raise <see cref="EditorSpinButtonClick"/>.
	/// </summary>
	public class UltraNumericEditor : UltraTextEditor
	{
		private object minValue = int.MinValue;
		private object maxValue = int.MaxValue;
		private string maskInput = "nnnnnnnnn";
		private char promptChar = '_';
		private bool alwaysInEditMode;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;
		private readonly EditorButtonsList buttonsRight;

		/// <summary>Raised when a spin button arrow is taken; the handler steps the value.</summary>
		public event SpinButtonClickEventHandler EditorSpinButtonClick;

		public UltraNumericEditor()
		{
			this.buttonsRight = new EditorButtonsList( this );
		}

		/// <summary>The smallest value the editor takes.</summary>
		public object MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>The largest value the editor takes.</summary>
		public object MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>The input mask: one 'n' per digit the number may have.</summary>
		public string MaskInput
		{
			get { return this.maskInput; }
			set { this.maskInput = value ?? string.Empty; }
		}

		/// <summary>The character shown for a digit not typed.</summary>
		public char PromptChar
		{
			get { return this.promptChar; }
			set { this.promptChar = value; }
		}

		/// <summary>Whether the editor stays in edit mode without the focus.</summary>
		public bool AlwaysInEditMode
		{
			get { return this.alwaysInEditMode; }
			set { this.alwaysInEditMode = value; }
		}

		/// <summary>The look of the editor's borders and buttons.</summary>
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				this.displayStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>The buttons at the right of the editor.</summary>
		public EditorButtonsList ButtonsRight
		{
			get { return this.buttonsRight; }
		}

		/// <summary>The most digits the mask allows.</summary>
		internal int MaxDigits
		{
			get
			{
				int count = 0;
				foreach ( char c in this.maskInput )
				{
					if ( c == 'n' || c == 'N' )
						count++;
				}

				return count > 0 ? count : int.MaxValue;
			}
		}

		/// <summary>Raises <see cref="EditorSpinButtonClick"/> for the arrow.</summary>
		protected internal virtual void OnEditorSpinButtonClick( SpinButtonClickEventArgs e )
		{
			if ( null != this.EditorSpinButtonClick )
				this.EditorSpinButtonClick( this, e );
		}

		private void OnButtonSpinItemClicked( SpinEditorButton button, SpinButtonItem item )
		{
			this.OnEditorSpinButtonClick( new SpinButtonClickEventArgs( button, item ) );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			SpinEditorButton button = this.FirstSpinButton;
			if ( null != button && ( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ) )
			{
				button.OnSpinItemClicked( e.KeyCode == Keys.Up ? SpinButtonItem.NextItem : SpinButtonItem.PreviousItem );
				e.Handled = true;
				return;
			}

			base.OnKeyDown( e );
		}

		protected override void OnMouseWheel( MouseEventArgs e )
		{
			SpinEditorButton button = this.FirstSpinButton;
			if ( null != button && e.Delta != 0 )
				button.OnSpinItemClicked( e.Delta > 0 ? SpinButtonItem.NextItem : SpinButtonItem.PreviousItem );

			base.OnMouseWheel( e );
		}

		private SpinEditorButton FirstSpinButton
		{
			get
			{
				foreach ( EditorButtonBase button in this.buttonsRight )
				{
					if ( button is SpinEditorButton )
						return (SpinEditorButton)button;
				}

				return null;
			}
		}

		/// <summary>The buttons of a side of the editor.</summary>
		public class EditorButtonsList : System.Collections.IEnumerable
		{
			private readonly UltraNumericEditor owner;
			private readonly List<EditorButtonBase> buttons = new List<EditorButtonBase>();

			internal EditorButtonsList( UltraNumericEditor owner )
			{
				this.owner = owner;
			}

			public int Count
			{
				get { return this.buttons.Count; }
			}

			public EditorButtonBase this[ int index ]
			{
				get { return this.buttons[ index ]; }
			}

			public int Add( EditorButtonBase button )
			{
				this.buttons.Add( button );
				SpinEditorButton spin = button as SpinEditorButton;
				if ( null != spin )
					spin.SpinItemClicked += this.owner.OnButtonSpinItemClicked;
				return this.buttons.Count - 1;
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return this.buttons.GetEnumerator();
			}
		}
	}

	/// <summary>The spin button and the arrow of an <see cref="UltraNumericEditor.EditorSpinButtonClick"/>.</summary>
	public class SpinButtonClickEventArgs : EventArgs
	{
		private readonly SpinEditorButton button;
		private readonly SpinButtonItem buttonType;

		public SpinButtonClickEventArgs( SpinEditorButton button, SpinButtonItem buttonType )
		{
			this.button = button;
			this.buttonType = buttonType;
		}

		/// <summary>The spin button.</summary>
		public SpinEditorButton Button
		{
			get { return this.button; }
		}

		/// <summary>The arrow taken.</summary>
		public SpinButtonItem ButtonType
		{
			get { return this.buttonType; }
		}
	}

	/// <summary>Handles <see cref="UltraNumericEditor.EditorSpinButtonClick"/>.</summary>
	public delegate void SpinButtonClickEventHandler( object sender, SpinButtonClickEventArgs e );
}
