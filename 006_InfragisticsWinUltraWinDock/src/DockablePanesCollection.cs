using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The panes of a group pane, in order; adding a pane makes the group its parent.
	/// </summary>
	public class DockablePanesCollection : IEnumerable
	{
		private DockableGroupPane owner;
		private ArrayList list = new ArrayList();

		internal DockablePanesCollection( DockableGroupPane owner )
		{
			this.owner = owner;
		}

		/// <summary>The number of panes.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The pane at the index.</summary>
		public DockablePaneBase this[int index]
		{
			get { return (DockablePaneBase)this.list[index]; }
		}

		/// <summary>The pane with the key, or null.</summary>
		public DockablePaneBase this[string key]
		{
			get
			{
				foreach ( DockablePaneBase pane in this.list )
				{
					if ( pane.Key == key )
						return pane;
				}

				return null;
			}
		}

		/// <summary>True when the pane is in the collection.</summary>
		public bool Contains( DockablePaneBase pane )
		{
			return this.list.Contains( pane );
		}

		/// <summary>The index of the pane, or -1.</summary>
		public int IndexOf( DockablePaneBase pane )
		{
			return this.list.IndexOf( pane );
		}

		/// <summary>Adds the pane at the end, taking it from its former group.</summary>
		public void Add( DockablePaneBase pane )
		{
			this.Insert( this.list.Count, pane );
		}

		/// <summary>Adds the panes at the end, in order.</summary>
		public void AddRange( DockablePaneBase[] panes )
		{
			foreach ( DockablePaneBase pane in panes )
				this.Add( pane );
		}

		/// <summary>Inserts the pane at the index, taking it from its former group.</summary>
		public void Insert( int index, DockablePaneBase pane )
		{
			if ( null != pane.Parent )
				pane.Parent.Panes.Remove( pane );

			this.list.Insert( Math.Min( Math.Max( 0, index ), this.list.Count ), pane );
			pane.SetParent( this.owner );

			if ( pane is DockableControlPane && !( (DockableControlPane)pane ).IsUnpinned )
				this.owner.TabInfo.Tabs.Add( pane );
		}

		/// <summary>Removes the pane from the group.</summary>
		public void Remove( DockablePaneBase pane )
		{
			if ( !this.list.Contains( pane ) )
				return;

			this.list.Remove( pane );
			this.owner.TabInfo.Tabs.Remove( pane );
			pane.SetParent( null );
		}

		/// <summary>The panes as an array.</summary>
		public DockablePaneBase[] ToArray()
		{
			return (DockablePaneBase[])this.list.ToArray( typeof( DockablePaneBase ) );
		}

		/// <summary>Enumerates the panes.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
