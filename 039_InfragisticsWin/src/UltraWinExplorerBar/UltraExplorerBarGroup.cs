using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A group of an explorer bar: a header with its text and, below it while it is open, its
	/// items or its container control.
	/// </summary>
	public class UltraExplorerBarGroup : KeyedSubObjectBase
	{
		private string text = string.Empty;
		private bool expanded = true;
		private UltraExplorerBarItemsCollection items;
		private UltraExplorerBarGroupSettings settings;
		private UltraExplorerBarContainerControl container;
		internal UltraExplorerBar explorerBar;

		/// <summary>Creates a group.</summary>
		public UltraExplorerBarGroup()
		{
		}

		/// <summary>Creates a group with the key.</summary>
		public UltraExplorerBarGroup( string key ) : base( key )
		{
		}

		/// <summary>The text of the group's header.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = null == value ? string.Empty : value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>
		/// Whether the group shows its items under its header (the explorer bar and toolbox
		/// styles; the listbar and navigation pane show the selected group's).
		/// </summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( this.expanded == value )
					return;
				this.expanded = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The group's items.</summary>
		public UltraExplorerBarItemsCollection Items
		{
			get
			{
				if ( null == this.items )
					this.items = new UltraExplorerBarItemsCollection( this );
				return this.items;
			}
		}

		/// <summary>The group's settings.</summary>
		public UltraExplorerBarGroupSettings Settings
		{
			get
			{
				if ( null == this.settings )
					this.settings = new UltraExplorerBarGroupSettings( this );
				return this.settings;
			}
		}

		/// <summary>
		/// The control the group shows in place of items; it is to be one of the explorer bar's
		/// child controls.
		/// </summary>
		public UltraExplorerBarContainerControl Container
		{
			get { return this.container; }
			set
			{
				this.container = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The explorer bar holding the group.</summary>
		public UltraExplorerBar ExplorerBar
		{
			get { return this.explorerBar; }
		}

		/// <summary>The position of the group in the explorer bar's groups, else -1.</summary>
		public int Index
		{
			get { return null != this.explorerBar ? this.explorerBar.Groups.IndexOf( this ) : -1; }
		}

		/// <summary>Whether the group is the explorer bar's selected group.</summary>
		public bool Selected
		{
			get { return null != this.explorerBar && this.explorerBar.SelectedGroup == this; }
		}

		internal void OnLayoutChanged()
		{
			if ( null != this.explorerBar )
				this.explorerBar.OnLayoutChanged();
		}

		/// <summary>The group's text.</summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
