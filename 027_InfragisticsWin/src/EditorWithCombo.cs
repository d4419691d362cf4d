namespace Infragistics.Win
{
	/// <summary>A text editor with a drop-down list of values.</summary>
	public class EditorWithCombo : EditorWithText
	{
		/// <summary>
		/// The text of the owner's value-list item whose data value is dataValue; null when the owner has no value
		/// list or no item has the value. The item found is kept as the owner's editor context (tried first next time)
		/// while not editing.
		/// </summary>
		internal static string GetValueListItemDisplayTextFromDataValue( object dataValue, EmbeddableEditorOwnerBase owner, object ownerContext, bool isInEditMode )
		{
			IValueList valueList = owner != null ? owner.GetValueList( ownerContext ) : null;
			if ( valueList == null )
				return null;

			int index = isInEditMode ? valueList.SelectedItemIndex : -1;
			if ( !isInEditMode )
			{
				object context = owner.GetEditorContext( ownerContext );
				if ( context is int )
					index = (int)context;
			}

			string text = valueList.GetText( dataValue, ref index );
			if ( !isInEditMode && index > -1 )
				owner.SetEditorContext( ownerContext, index );
			return text;
		}
	}
}
