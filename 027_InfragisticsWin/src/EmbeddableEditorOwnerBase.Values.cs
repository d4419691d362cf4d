using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>Whether the owner's value may be null (an empty entry); true unless the owner says otherwise.</summary>
		public virtual bool IsNullable( object ownerContext )
		{
			return true;
		}

		/// <summary>The character a mask pads with; false when the owner leaves it to the editor.</summary>
		public virtual bool GetPadChar( object ownerContext, out char padChar )
		{
			padChar = ' ';
			return false;
		}

		/// <summary>The character a mask prompts with; false when the owner leaves it to the editor.</summary>
		public virtual bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = '_';
			return false;
		}

		/// <summary>The largest value the owner takes; null for no limit.</summary>
		public virtual object GetMaxValue( object ownerContext )
		{
			return null;
		}

		/// <summary>The smallest value the owner takes; null for no limit.</summary>
		public virtual object GetMinValue( object ownerContext )
		{
			return null;
		}

		/// <summary>The context menu the editor shows; null for the editor's own.</summary>
		public virtual ContextMenu GetContextMenu( object ownerContext )
		{
			return null;
		}

		/// <summary>Whether the editor's text runs vertically.</summary>
		public virtual bool IsVertical( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether a value must be picked from the value list.</summary>
		public virtual bool MustSelectFromList( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether only values of the value list are shown.</summary>
		public virtual bool MustDisplayFromList( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether a value not in the value list is refused.</summary>
		public virtual bool EnsureValueIsInList( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether typed text is completed from the value list.</summary>
		public virtual bool GetAutoEdit( object ownerContext )
		{
			return false;
		}

		/// <summary>Whether the editor draws as the active one; Default leaves it to the editor.</summary>
		public virtual DefaultableBoolean DrawAsActive( object ownerContext )
		{
			return DefaultableBoolean.Default;
		}

		/// <summary>True when the editor must leave the cursor as it is.</summary>
		public virtual bool UseDefaultEditorCursor( object ownerContext )
		{
			return false;
		}

		/// <summary>Called when the mouse goes down on an element of the editor.</summary>
		public virtual void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
		}

		/// <summary>Called before the editor enters edit mode on an element of this owner; false refuses it.</summary>
		protected virtual bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase embeddableElement )
		{
			return true;
		}
	}
}
