using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An item of an explorer bar group: a row with its text under the group's header. A click on
	/// it raises the explorer bar's <see cref="UltraExplorerBar.ItemClick"/>.
	/// </summary>
	public class UltraExplorerBarItem : KeyedSubObjectBase
	{
		private string text = string.Empty;
		internal UltraExplorerBarGroup group;

		/// <summary>Creates an item.</summary>
		public UltraExplorerBarItem()
		{
		}

		/// <summary>Creates an item with the key.</summary>
		public UltraExplorerBarItem( string key ) : base( key )
		{
		}

		/// <summary>The text the item shows.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = null == value ? string.Empty : value;
				if ( null != this.group )
					this.group.OnLayoutChanged();
			}
		}

		/// <summary>The group holding the item.</summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		/// <summary>The explorer bar holding the item's group.</summary>
		public UltraExplorerBar ExplorerBar
		{
			get { return null != this.group ? this.group.ExplorerBar : null; }
		}

		/// <summary>The item's text.</summary>
		public override string ToString()
		{
			return this.text;
		}
	}
}
