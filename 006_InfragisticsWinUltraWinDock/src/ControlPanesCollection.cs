using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The control panes of a manager, found by index, by the control they show or by key.
	/// </summary>
	public class ControlPanesCollection : IEnumerable
	{
		private ArrayList list;

		internal ControlPanesCollection( ArrayList list )
		{
			this.list = list;
		}

		/// <summary>The number of panes.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The pane at the index.</summary>
		public DockableControlPane this[int index]
		{
			get { return (DockableControlPane)this.list[index]; }
		}

		/// <summary>The pane that shows the control, or null.</summary>
		public DockableControlPane this[Control control]
		{
			get
			{
				foreach ( DockableControlPane pane in this.list )
				{
					if ( pane.Control == control )
						return pane;
				}

				return null;
			}
		}

		/// <summary>The pane with the key, or null.</summary>
		public DockableControlPane this[string key]
		{
			get
			{
				foreach ( DockableControlPane pane in this.list )
				{
					if ( pane.Key == key )
						return pane;
				}

				return null;
			}
		}

		/// <summary>The panes as an array.</summary>
		public DockableControlPane[] ToArray()
		{
			return (DockableControlPane[])this.list.ToArray( typeof( DockableControlPane ) );
		}

		/// <summary>Enumerates the panes as they are now (the manager may change them meanwhile).</summary>
		public IEnumerator GetEnumerator()
		{
			return this.ToArray().GetEnumerator();
		}
	}
}
