using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
	/// <summary>The items of an office navigation bar, left to right.</summary>
	public class NavBarItemsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraOfficeNavBar navBar;

		internal NavBarItemsCollection( UltraOfficeNavBar navBar )
		{
			this.navBar = navBar;
		}

		/// <summary>False: items can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The item at the index.</summary>
		public NavBarItem this[ int index ] { get { return (NavBarItem)this.GetItem( index ); } }

		/// <summary>The item with the key.</summary>
		public NavBarItem this[ string key ] { get { return (NavBarItem)this.GetItem( key ); } }

		/// <summary>Adds the item to the bar.</summary>
		public int Add( NavBarItem item )
		{
			int index = this.InternalAdd( item );
			item.navBar = this.navBar;
			this.navBar.OnLayoutChanged();
			return index;
		}
	}
}
