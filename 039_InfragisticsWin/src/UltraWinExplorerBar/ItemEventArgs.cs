using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The item an explorer bar event is about.</summary>
	public class ItemEventArgs : EventArgs
	{
		private UltraExplorerBarItem item;

		/// <summary>Creates the arguments for the item.</summary>
		public ItemEventArgs( UltraExplorerBarItem item )
		{
			this.item = item;
		}

		/// <summary>The item.</summary>
		public UltraExplorerBarItem Item
		{
			get { return this.item; }
		}
	}

	/// <summary>Handles an explorer bar item event (<see cref="UltraExplorerBar.ItemClick"/>).</summary>
	public delegate void ItemClickEventHandler( object sender, ItemEventArgs e );
}
