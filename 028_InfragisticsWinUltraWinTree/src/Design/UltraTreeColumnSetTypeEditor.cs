/*
 * Supplies a design-time drop-down list for picking a column set. GetListItems finds the column
 * settings from the edited object, or through an Override's control, wraps each set in a
 * ColumnSetItem and marks the one matching the current value. ValidateEditItem then turns the
 * chosen item back into a column set.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree.Design
{
	//
	// Summary:
	//     Editor for the UltraTree ColumnSet
	internal class UltraTreeColumnSetTypeEditor : Infragistics.Shared.UITypeEditorListBase
	{
		/// <summary>
		/// Wraps a column set for display in the list; a null set stands for the "none" choice and
		/// shows the localized LDR_None text.
		/// </summary>
		private class ColumnSetItem
		{
			private UltraTreeColumnSet	columnSet;

			internal ColumnSetItem(UltraTreeColumnSet columnSet) 
			{
				this.columnSet = columnSet;
			}

			internal UltraTreeColumnSet ColumnSet { get { return this.columnSet; } }
			
			public override string ToString()
			{
				if (this.columnSet == null)
					return Infragistics.Shared.SR.GetString("LDR_None");

				return this.columnSet.ToString();
			}
		}

		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			UltraTreeColumnSettings columnSettings = null;
			bool isOverride = false;

			if (context != null)
			{
				if (context.Instance is UltraTreeColumnSettings)
					columnSettings = context.Instance as UltraTreeColumnSettings;
				else if (context.Instance is Override)
				{
					isOverride = true;
					Override o = (Override)context.Instance;

					if (o.Control != null)
						columnSettings = o.Control.ColumnSettings;
				}
			}

			if (columnSettings != null)
			{
				object[] sets = ((Infragistics.Shared.SubObjectsCollectionBase)columnSettings.ColumnSets).All;
				// Only an Override gets a leading null entry, so for three sets the list has four
				// items and the sets start at index 1.
				int offset = isOverride ? 1 : 0;
				int itemCount = sets.Length;

				if (isOverride)
					itemCount++;

				ColumnSetItem[] items = new ColumnSetItem[itemCount];

				if (isOverride)
					items[0] = new ColumnSetItem(null);

				for (int i = 0; i < sets.Length; i++)
					items[i + offset] = new ColumnSetItem((UltraTreeColumnSet)sets[i]);

				// try to look up the entry in the value and return that if found
				int entryIndex = -1;

				// Reference comparison; the search skips the null entry, which is used only as the
				// fallback below.
				for (int i = offset; i < items.Length; i++)
				{
					if ((object)items[i].ColumnSet == value)
					{
						entryIndex = i;
						break;
					}
				}

				if (entryIndex >= 0)
					currentEntry = items[entryIndex];
				else if  (isOverride)
					currentEntry = items[0];
				else
					currentEntry = null;

				return items;
			}

			// Returns null when no column settings could be found.
			return null;
		}

		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value,  object selectedEntry)
		{
			// Anything other than a ColumnSetItem leaves the value unchanged.
			if (selectedEntry is ColumnSetItem)
				return ((ColumnSetItem)selectedEntry).ColumnSet;

			return value;
		}
	}
}
