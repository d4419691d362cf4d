using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>The rows of a <see cref="ValueListDropDown"/>: its most recently used items, then the list's items.</summary>
	internal class ValueListDropDownItemsCollection
	{
		private ValueListDropDown dropDown;

		internal ValueListDropDownItemsCollection( ValueListDropDown dropDown )
		{
			this.dropDown = dropDown;
		}

		internal ValueListDropDown DropDown
		{
			get { return this.dropDown; }
		}

		/// <summary>The number of rows.</summary>
		public virtual int Count
		{
			get { return this.dropDown.MRUItems.Count + this.dropDown.ValueListItems.Count; }
		}

		/// <summary>The item shown in the row.</summary>
		public virtual ValueListItem this[ int index ]
		{
			get
			{
				List<ValueListItem> mru = this.dropDown.MRUItems;
				return index < mru.Count ? mru[ index ] : this.dropDown.ValueListItems[ index - mru.Count ];
			}
		}
	}
}
