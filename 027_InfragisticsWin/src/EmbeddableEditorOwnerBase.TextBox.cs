using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>Merges the owner's appearance for the editor as a whole into appearance; returns whether the owner resolved it.</summary>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null );
		}

		/// <summary>Merges the owner's appearance for an area of the editor (hot-tracked or not) into appearance; returns whether the owner resolved it.</summary>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, null );
		}

		/// <summary>The list of values whose texts the editor shows for the values; null when the owner has none.</summary>
		public virtual IValueList GetValueList( object ownerContext )
		{
			return null;
		}

		/// <summary>The room between the editor's border and its content; false when the owner leaves it to the editor.</summary>
		public virtual bool GetPadding( object ownerContext, out Size padding )
		{
			padding = Size.Empty;
			return false;
		}

		/// <summary>The size the editor draws images in; false when images keep their own size.</summary>
		public virtual bool GetSizeOfImages( object ownerContext, out Size imageSize )
		{
			imageSize = Size.Empty;
			return false;
		}

		/// <summary>Whether the owner maps the key to one of its actions while the element is edited, so the editor keeps it from the form.</summary>
		public virtual bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			return false;
		}

		/// <summary>The focus entered the editor.</summary>
		public virtual void OnEnterEditor( EmbeddableEditorBase editor )
		{
		}

		/// <summary>The focus left the editor.</summary>
		public virtual void OnLeaveEditor( EmbeddableEditorBase editor )
		{
		}

		/// <summary>The editor's edit control got the focus.</summary>
		public virtual void OnEditorGotFocus( EmbeddableEditorBase editor )
		{
		}

		/// <summary>The editor's edit control lost the focus.</summary>
		public virtual void OnEditorLostFocus( EmbeddableEditorBase editor )
		{
		}

		/// <summary>Whether the edit control grows with its text, from what size and up to which; false when the owner leaves it to the editor.</summary>
		public virtual bool GetAutoSizeEditInfo( object ownerContext, out bool autoSize, out Size startSize, out Size maxSize )
		{
			autoSize = false;
			startSize = Size.Empty;
			maxSize = Size.Empty;
			return false;
		}

		/// <summary>The casing the editor puts typed text in.</summary>
		public virtual CharacterCasing GetCharacterCasing( object ownerContext )
		{
			return CharacterCasing.Normal;
		}

		/// <summary>The longest text the editor takes; false when there is no limit.</summary>
		public virtual bool GetMaxLength( object ownerContext, out int maxLength )
		{
			maxLength = 0;
			return false;
		}

		/// <summary>The character shown for each character of a password; false when the text is shown.</summary>
		public virtual bool GetPasswordChar( object ownerContext, out char passwordChar )
		{
			passwordChar = '\0';
			return false;
		}

		/// <summary>Whether the editor edits more than one line.</summary>
		public virtual bool IsMultiLine( object ownerContext )
		{
			return false;
		}

		/// <summary>The context menu the edit control shows: the owner's control's.</summary>
		public virtual ContextMenuStrip GetContextMenuStrip( object ownerContext )
		{
			Control control = this.GetControl( ownerContext );
			return control != null ? control.ContextMenuStrip : null;
		}

		/// <summary>The scroll bars a multi-line edit control shows.</summary>
		public virtual ScrollBars GetTextBoxScrollBars( object ownerContext )
		{
			return ScrollBars.None;
		}

		/// <summary>The spell checker that checks the editor's text; null for none.</summary>
		public virtual IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			return null;
		}
	}
}
