using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		private int selectionStart;
		private int selectionLength;

		/// <summary>Raised when a key is released in the editor.</summary>
		public event KeyEventHandler KeyUp;

		/// <summary>Raised when a character is typed in the editor.</summary>
		public event KeyPressEventHandler KeyPress;

		/// <summary>Whether the editor keeps a text selection (SelectionStart, SelectionLength).</summary>
		public virtual bool SupportsSelectableText
		{
			get { return false; }
		}

		/// <summary>Where the selected text starts.</summary>
		public virtual int SelectionStart
		{
			get { return this.selectionStart; }
			set { this.selectionStart = value; }
		}

		/// <summary>How many characters are selected.</summary>
		public virtual int SelectionLength
		{
			get { return this.selectionLength; }
			set { this.selectionLength = value; }
		}

		/// <summary>Drops down the editor's drop-down while editing; returns whether it is dropped down (false for an editor without one).</summary>
		public virtual bool DropDown()
		{
			return false;
		}

		/// <summary>Closes the editor's drop-down, if it has one open.</summary>
		public virtual void CloseUp()
		{
		}

		/// <summary>Raises KeyDown for a key pressed in the editor's edit control.</summary>
		protected internal void RaiseKeyDownEvent( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		/// <summary>Raises KeyUp for a key released in the editor's edit control.</summary>
		protected internal void RaiseKeyUpEvent( KeyEventArgs e )
		{
			KeyEventHandler handler = this.KeyUp;
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises KeyPress for a character typed in the editor's edit control.</summary>
		protected internal void RaiseKeyPressEvent( KeyPressEventArgs e )
		{
			KeyPressEventHandler handler = this.KeyPress;
			if ( handler != null )
				handler( this, e );
		}
	}
}
