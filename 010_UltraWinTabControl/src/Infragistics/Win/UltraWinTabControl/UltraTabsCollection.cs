using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The tabs of an <see cref="UltraTabControl"/>, in the order they are shown; found by index
	/// or key.
	/// </summary>
	public class UltraTabsCollection : IEnumerable
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection( UltraTabControl owner )
		{
			this.owner = owner;
		}

		/// <summary>The number of tabs.</summary>
		public int Count
		{
			get { return this.tabs.Count; }
		}

		/// <summary>The tab at the index.</summary>
		public UltraTab this[int index]
		{
			get { return this.tabs[index]; }
		}

		/// <summary>The tab with the key; an ArgumentException when there is none.</summary>
		public UltraTab this[string key]
		{
			get
			{
				int index = this.IndexOf( key );
				if ( index < 0 )
					throw new ArgumentException( "No tab has the key '" + key + "'.", "key" );

				return this.tabs[index];
			}
		}

		/// <summary>The index of the tab; -1 when it is not in the collection.</summary>
		public int IndexOf( UltraTab tab )
		{
			return this.tabs.IndexOf( tab );
		}

		/// <summary>The index of the tab with the key (the case of the key is ignored); -1 when there is none.</summary>
		public int IndexOf( string key )
		{
			for ( int i = 0; i < this.tabs.Count; i++ )
			{
				if ( string.Equals( this.tabs[i].Key, key, StringComparison.OrdinalIgnoreCase ) )
					return i;
			}
			return -1;
		}

		/// <summary>True when the collection holds a tab with the key.</summary>
		public bool Exists( string key )
		{
			return this.IndexOf( key ) >= 0;
		}

		/// <summary>Adds a tab at the end.</summary>
		public int Add( UltraTab tab )
		{
			if ( null == tab )
				throw new ArgumentNullException( "tab" );

			if ( null != tab.Key && this.IndexOf( tab.Key ) >= 0 )
				throw new ArgumentException( "A tab with the key '" + tab.Key + "' is already in the collection.", "tab" );

			this.tabs.Add( tab );
			this.owner.OnTabAdded( tab );
			return this.tabs.Count - 1;
		}

		/// <summary>Adds a tab with the key and text, and a new page for it.</summary>
		public UltraTab Add( string key, string text )
		{
			UltraTab tab = new UltraTab( key, text );
			UltraTabPageControl page = new UltraTabPageControl();
			this.owner.Controls.Add( page );
			tab.TabPage = page;
			this.Add( tab );
			return tab;
		}

		/// <summary>Adds the tabs at the end, in order.</summary>
		public void AddRange( UltraTab[] tabs )
		{
			foreach ( UltraTab tab in tabs )
				this.Add( tab );
		}

		/// <summary>Removes the tab (a selected tab gives the selection to the next one).</summary>
		public void Remove( UltraTab tab )
		{
			int index = this.tabs.IndexOf( tab );
			if ( index < 0 )
				return;

			this.tabs.RemoveAt( index );
			this.owner.OnTabRemoved( tab, index );
		}

		/// <summary>Removes the tab at the index.</summary>
		public void RemoveAt( int index )
		{
			this.Remove( this.tabs[index] );
		}

		/// <summary>Enumerates the tabs in order.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.tabs.GetEnumerator();
		}

		internal IList List
		{
			get { return this.tabs; }
		}
	}
}
