using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The items of an explorer bar group.</summary>
	public class UltraExplorerBarItemsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraExplorerBarGroup group;

		internal UltraExplorerBarItemsCollection( UltraExplorerBarGroup group )
		{
			this.group = group;
		}

		/// <summary>False: items can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The item at the index.</summary>
		public UltraExplorerBarItem this[ int index ] { get { return (UltraExplorerBarItem)this.GetItem( index ); } }

		/// <summary>The item with the key.</summary>
		public UltraExplorerBarItem this[ string key ] { get { return (UltraExplorerBarItem)this.GetItem( key ); } }

		/// <summary>Adds an item with the key and text and returns it.</summary>
		public UltraExplorerBarItem Add( string key, string text )
		{
			UltraExplorerBarItem item = new UltraExplorerBarItem( key );
			item.Text = text;
			this.Add( item );
			return item;
		}

		/// <summary>Adds the item to the group.</summary>
		public int Add( UltraExplorerBarItem item )
		{
			int index = this.InternalAdd( item );
			item.group = this.group;
			this.group.OnLayoutChanged();
			return index;
		}

		/// <summary>Adds the items in order.</summary>
		public void AddRange( UltraExplorerBarItem[] items )
		{
			foreach ( UltraExplorerBarItem item in items )
				this.Add( item );
		}
	}
}
