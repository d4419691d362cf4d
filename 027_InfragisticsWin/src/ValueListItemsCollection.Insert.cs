namespace Infragistics.Win
{
	public partial class ValueListItemsCollection
	{
		/// <summary>Inserts an item with the value and the text shown for it at the index.</summary>
		public ValueListItem Insert( int index, object dataValue, string displayText )
		{
			ValueListItem item = new ValueListItem( dataValue, displayText );
			item.SetValueList( this.valueList );
			this.items.Insert( index, item );
			this.OnChanged();
			return item;
		}
	}
}
