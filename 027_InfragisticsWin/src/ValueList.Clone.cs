namespace Infragistics.Win
{
	public partial class ValueList
	{
		/// <summary>A new list with the same sort order and items (data values and texts).</summary>
		public ValueList Clone()
		{
			ValueList clone = new ValueList();
			clone.SortStyle = this.SortStyle;
			foreach ( ValueListItem item in this.ValueListItems )
				clone.ValueListItems.Add( item.DataValue, item.DisplayText );
			return clone;
		}
	}
}
