namespace Infragistics.Win
{
	/// <summary>An owner's settings for a value list shown with check boxes.</summary>
	public class EditorCheckedListSettings
	{
		private ItemCheckArea itemCheckArea = ItemCheckArea.CheckBox;

		/// <summary>Where a click checks an item: its check box only, or anywhere on the item.</summary>
		public ItemCheckArea ItemCheckArea
		{
			get { return this.itemCheckArea; }
			set { this.itemCheckArea = value; }
		}
	}
}
