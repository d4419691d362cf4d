namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>The owner's settings for a value list shown with check boxes; null for the defaults.</summary>
		public virtual EditorCheckedListSettings GetCheckedListSettings( object ownerContext )
		{
			return null;
		}

		/// <summary>The width an editor's drop-down list is made wider than the editor by.</summary>
		public virtual int GetDropDownListAdditionalWidth( object ownerContext )
		{
			return 0;
		}
	}
}
