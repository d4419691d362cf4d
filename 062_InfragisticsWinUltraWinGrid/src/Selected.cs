using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What is selected in a grid.</summary>
	public class Selected
	{
		private SelectedRowsCollection rows = new SelectedRowsCollection();

		/// <summary>The selected rows, in the order they were selected.</summary>
		public SelectedRowsCollection Rows { get { return this.rows; } }

		/// <summary>Unselects every selected row.</summary>
		public void ClearAllSelected()
		{
			for ( int i = this.rows.Count - 1; i >= 0; i-- )
				this.rows[ i ].Selected = false;
		}
	}

	/// <summary>The selected rows of a grid.</summary>
	public class SelectedRowsCollection : SubObjectsCollectionBase
	{
		/// <summary>True: rows are selected through <see cref="UltraGridRow.Selected"/>.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The row at the index.</summary>
		public UltraGridRow this[ int index ] { get { return (UltraGridRow)this.GetItem( index ); } }

		internal new void InternalAdd( UltraGridRow row )
		{
			base.InternalAdd( row );
		}

		internal new void InternalRemove( UltraGridRow row )
		{
			base.InternalRemove( row );
		}
	}
}
