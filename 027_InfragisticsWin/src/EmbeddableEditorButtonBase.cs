namespace Infragistics.Win
{
	/// <summary>An editor that shows buttons (editor buttons) beside its value.</summary>
	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		/// <summary>Creates an editor with no default owner.</summary>
		protected EmbeddableEditorButtonBase()
		{
		}

		/// <summary>Creates an editor whose owner, where none is given, is defaultOwner.</summary>
		protected EmbeddableEditorButtonBase( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}
	}
}
