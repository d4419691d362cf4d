using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The groups of an explorer bar, top to bottom.</summary>
	public class UltraExplorerBarGroupsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraExplorerBar explorerBar;

		internal UltraExplorerBarGroupsCollection( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>False: groups can be added.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The group at the index.</summary>
		public UltraExplorerBarGroup this[ int index ] { get { return (UltraExplorerBarGroup)this.GetItem( index ); } }

		/// <summary>The group with the key.</summary>
		public UltraExplorerBarGroup this[ string key ] { get { return (UltraExplorerBarGroup)this.GetItem( key ); } }

		/// <summary>Adds a group with the key and text and returns it.</summary>
		public UltraExplorerBarGroup Add( string key, string text )
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup( key );
			group.Text = text;
			this.Add( group );
			return group;
		}

		/// <summary>Adds the group to the explorer bar.</summary>
		public int Add( UltraExplorerBarGroup group )
		{
			int index = this.InternalAdd( group );
			group.explorerBar = this.explorerBar;
			this.explorerBar.OnLayoutChanged();
			return index;
		}

		/// <summary>Adds the groups in order.</summary>
		public void AddRange( UltraExplorerBarGroup[] groups )
		{
			foreach ( UltraExplorerBarGroup group in groups )
				this.Add( group );
		}
	}
}
