namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that shows its value through an editor with editor buttons: its own (internal)
	/// editor, or an external one it is given; the editor renders for the control's editor owner.
	/// </summary>
	public abstract class EditorButtonControlBase : UltraControlBase
	{
		/// <summary>The control's own editor.</summary>
		protected abstract EmbeddableEditorButtonBase InternalEditor { get; }

		/// <summary>Whether the control's own editor has been created.</summary>
		protected abstract bool HasInternalEditor { get; }

		/// <summary>The editor the control was given, null for none.</summary>
		protected abstract EmbeddableEditorButtonBase ExternalEditor { get; }

		/// <summary>Whether the control was given an editor.</summary>
		protected abstract bool HasExternalEditor { get; }

		/// <summary>The owner the editor renders for.</summary>
		protected abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		/// <summary>
		/// Called when the control has created an editor (isInternal for its own editor): the control
		/// is laid out and drawn again for it.
		/// </summary>
		protected virtual void OnEditorCreated( EmbeddableEditorButtonBase editor, bool isInternal )
		{
			if ( this.IsHandleCreated )
				this.Invalidate();
		}
	}
}
