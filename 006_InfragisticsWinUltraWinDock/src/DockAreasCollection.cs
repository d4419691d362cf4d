using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The dock areas of a manager, docked and floating; an area added is shown at its side of
	/// the manager's host with its panes.
	/// </summary>
	public class DockAreasCollection : IEnumerable
	{
		private UltraDockManager manager;
		private ArrayList list;

		internal DockAreasCollection( UltraDockManager manager, ArrayList list )
		{
			this.manager = manager;
			this.list = list;
		}

		/// <summary>The number of areas.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The area at the index.</summary>
		public DockAreaPane this[int index]
		{
			get { return (DockAreaPane)this.list[index]; }
		}

		/// <summary>Adds the area (and its panes) to the manager.</summary>
		public void Add( DockAreaPane area )
		{
			this.manager.AddDockArea( area );
		}

		/// <summary>Adds the areas in order.</summary>
		public void AddRange( DockAreaPane[] areas )
		{
			foreach ( DockAreaPane area in areas )
				this.manager.AddDockArea( area );
		}

		/// <summary>The areas as an array.</summary>
		public DockAreaPane[] ToArray()
		{
			return (DockAreaPane[])this.list.ToArray( typeof( DockAreaPane ) );
		}

		/// <summary>Enumerates the areas as they are now (the manager may change them meanwhile).</summary>
		public IEnumerator GetEnumerator()
		{
			return this.ToArray().GetEnumerator();
		}
	}
}
