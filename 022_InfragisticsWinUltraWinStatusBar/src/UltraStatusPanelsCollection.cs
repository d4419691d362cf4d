using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>The panels of an <see cref="UltraStatusBar"/>, left to right.</summary>
	public class UltraStatusPanelsCollection : IEnumerable
	{
		private UltraStatusBar statusBar;
		private List<UltraStatusPanel> panels = new List<UltraStatusPanel>();

		internal UltraStatusPanelsCollection( UltraStatusBar statusBar )
		{
			this.statusBar = statusBar;
		}

		/// <summary>The number of panels.</summary>
		public int Count
		{
			get { return this.panels.Count; }
		}

		/// <summary>The panel at the index.</summary>
		public UltraStatusPanel this[ int index ]
		{
			get { return this.panels[ index ]; }
		}

		/// <summary>The panel with the key.</summary>
		public UltraStatusPanel this[ string key ]
		{
			get
			{
				foreach ( UltraStatusPanel panel in this.panels )
				{
					if ( string.Equals( panel.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return panel;
				}
				throw new ArgumentException( "No panel has the key '" + key + "'.", "key" );
			}
		}

		/// <summary>Adds a panel at the right end.</summary>
		public UltraStatusPanel Add( UltraStatusPanel panel )
		{
			panel.SetStatusBar( this.statusBar );
			this.panels.Add( panel );
			this.statusBar.OnPanelsChanged();
			return panel;
		}

		/// <summary>Adds the panels in order.</summary>
		public void AddRange( UltraStatusPanel[] panels )
		{
			foreach ( UltraStatusPanel panel in panels )
				this.Add( panel );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.panels.GetEnumerator();
		}
	}
}
