using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	public partial class EditorWithMask
	{
		private EditInfo editInfo;
		private EditContextMenu editContextMenu;

		/// <summary>The element being edited as a masked edit element; null out of edit mode.</summary>
		internal EditorWithMaskUIElement MaskedEditElementBeingEdited
		{
			get { return this.ElementBeingEdited as EditorWithMaskUIElement; }
		}

		/// <summary>The edit state (text, selection) of the element being edited.</summary>
		internal EditInfo EditInfo
		{
			get
			{
				if ( null == this.editInfo )
					this.editInfo = new EditInfo( this );
				return this.editInfo;
			}
		}

		// The mask being edited (null when the owner gives none) and the plain text edited without one.
		internal ParsedMask ParsedMaskBeingEdited
		{
			get { return this.parsedMask; }
		}

		internal string PlainTextBeingEdited
		{
			get { return this.plainText; }
			set { this.plainText = value; }
		}

		internal char PadChar
		{
			get { return this.padChar; }
		}

		// Types the character at the caret as a key press would; returns whether it went in.
		internal bool TypeCharAtCaret( char c )
		{
			return this.TypeChar( c );
		}

		// Redraws the element being edited and raises ValueChanged after the text changed.
		internal void OnEditTextChanged()
		{
			this.ElementBeingEdited.DirtyChildElements( true );
			this.RaiseValueChangedEvent();
		}

		/// <summary>Shows the edit context menu (Cut, Copy, Paste, Select All) at the point of the owner's control.</summary>
		internal void ShowContextMenu( Point point )
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element != null && element.Owner != null ? element.Owner.GetControl( element.OwnerContext ) : null;
			if ( null == control )
				return;

			if ( null == this.editContextMenu )
				this.editContextMenu = new EditContextMenu( this );
			this.editContextMenu.Show( control, point );
		}

		/// <summary>The menu shown by ShowContextMenu; null until it was first shown.</summary>
		internal ContextMenuStrip EditMenu
		{
			get { return this.editContextMenu; }
		}

		internal void ContextMenu_CutEventHandler()
		{
			if ( this.IsInEditMode )
				this.EditInfo.Cut();
		}

		internal void ContextMenu_CopyEventHandler()
		{
			if ( this.IsInEditMode )
				this.EditInfo.Copy();
		}

		internal void ContextMenu_PasteEventHandler()
		{
			if ( this.IsInEditMode )
				this.EditInfo.Paste();
		}

		internal void ContextMenu_SelectAllEventHandler()
		{
			if ( this.IsInEditMode )
				this.EditInfo.SelectAll();
		}
	}

	public partial class EditorWithMaskUIElement
	{
		/// <summary>The edit state of the editor while this element is being edited; else null.</summary>
		internal EditInfo EditInfo
		{
			get
			{
				EditorWithMask editor = this.Editor as EditorWithMask;
				return null != editor && editor.ElementBeingEdited == this ? editor.EditInfo : null;
			}
		}

		/// <summary>A right click on the element being edited shows the editor's edit context menu.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			EditorWithMask editor = this.Editor as EditorWithMask;
			if ( e.Button != MouseButtons.Right || null == editor || editor.ElementBeingEdited != this )
				return base.OnMouseUp( e );

			editor.ShowContextMenu( e.Location );
			return true;
		}
	}
}
