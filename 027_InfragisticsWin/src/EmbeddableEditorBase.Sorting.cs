namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>
		/// Whether the owner's values are sorted by the values themselves (true) or by the text
		/// the editor shows them with (false). Editors that show values as they are compare by value.
		/// </summary>
		public virtual bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return true;
		}
	}
}
