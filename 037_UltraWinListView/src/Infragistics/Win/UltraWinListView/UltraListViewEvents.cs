using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The arguments of an event about an item.</summary>
	public class ItemEventArgs : EventArgs
	{
		private UltraListViewItem item;

		/// <summary>Creates the arguments for the item.</summary>
		public ItemEventArgs( UltraListViewItem item )
		{
			this.item = item;
		}

		/// <summary>The item.</summary>
		public UltraListViewItem Item { get { return this.item; } }
	}

	/// <summary>Handles an event about an item.</summary>
	public delegate void ItemEventHandler( object sender, ItemEventArgs e );

	/// <summary>The arguments of ItemExitingEditMode: the item and the text typed; cancel to stay in edit mode.</summary>
	public class ItemExitingEditModeEventArgs : CancelEventArgs
	{
		private UltraListViewItem item;
		private string editText;

		/// <summary>Creates the arguments for the item and the typed text.</summary>
		public ItemExitingEditModeEventArgs( UltraListViewItem item, string editText )
		{
			this.item = item;
			this.editText = editText;
		}

		/// <summary>The item being edited.</summary>
		public UltraListViewItem Item { get { return this.item; } }

		/// <summary>The text typed.</summary>
		public string EditText { get { return this.editText; } }
	}

	/// <summary>Handles ItemExitingEditMode.</summary>
	public delegate void ItemExitingEditModeEventHandler( object sender, ItemExitingEditModeEventArgs e );

	/// <summary>The arguments of ItemSelectionChanging: the items that will be selected; cancel to keep the selection.</summary>
	public class ItemSelectionChangingEventArgs : CancelEventArgs
	{
		private UltraListViewItem[] newSelection;

		/// <summary>Creates the arguments for the items that will be selected.</summary>
		public ItemSelectionChangingEventArgs( UltraListViewItem[] newSelection )
		{
			this.newSelection = newSelection;
		}

		/// <summary>The items that will be selected.</summary>
		public UltraListViewItem[] NewSelection { get { return this.newSelection; } }

		/// <summary>The items that will be selected, as a list.</summary>
		public System.Collections.Generic.IList<UltraListViewItem> SelectedItems { get { return this.newSelection; } }
	}

	/// <summary>Handles ItemSelectionChanging.</summary>
	public delegate void ItemSelectionChangingEventHandler( object sender, ItemSelectionChangingEventArgs e );

	/// <summary>The arguments of ItemSelectionChanged: the items now selected.</summary>
	public class ItemSelectionChangedEventArgs : EventArgs
	{
		private SelectedItemsCollection selectedItems;

		/// <summary>Creates the arguments for the items now selected.</summary>
		public ItemSelectionChangedEventArgs( SelectedItemsCollection selectedItems )
		{
			this.selectedItems = selectedItems;
		}

		/// <summary>The items now selected.</summary>
		public SelectedItemsCollection SelectedItems { get { return this.selectedItems; } }
	}

	/// <summary>Handles ItemSelectionChanged.</summary>
	public delegate void ItemSelectionChangedEventHandler( object sender, ItemSelectionChangedEventArgs e );

	/// <summary>The arguments of ColumnClick: the column whose header was clicked.</summary>
	public class ColumnHeaderClickEventArgs : EventArgs
	{
		private UltraListViewColumnBase column;

		/// <summary>Creates the arguments for the column.</summary>
		public ColumnHeaderClickEventArgs( UltraListViewColumnBase column )
		{
			this.column = column;
		}

		/// <summary>The column whose header was clicked.</summary>
		public UltraListViewColumnBase Column { get { return this.column; } }
	}

	/// <summary>Handles ColumnClick.</summary>
	public delegate void ColumnHeaderClickEventHandler( object sender, ColumnHeaderClickEventArgs e );

	/// <summary>The selected items of a list view, in the order they are shown.</summary>
	public class SelectedItemsCollection : IEnumerable<UltraListViewItem>
	{
		private UltraListView listView;
		private List<UltraListViewItem> items = new List<UltraListViewItem>();

		internal SelectedItemsCollection( UltraListView listView )
		{
			this.listView = listView;
			foreach ( UltraListViewItem item in listView.Items )
				if ( item.IsSelected )
					this.items.Add( item );
		}

		/// <summary>The number of selected items.</summary>
		public int Count { get { return this.items.Count; } }

		/// <summary>The selected item at the index.</summary>
		public UltraListViewItem this[ int index ] { get { return this.items[ index ]; } }

		/// <summary>The first selected item; null when none is selected.</summary>
		public UltraListViewItem First { get { return this.items.Count > 0 ? this.items[ 0 ] : null; } }

		/// <summary>Selects the item as well.</summary>
		public void Add( UltraListViewItem item )
		{
			this.listView.SelectItem( item, false );
			if ( !this.items.Contains( item ) && item.IsSelected )
				this.items.Add( item );
		}

		/// <summary>Selects the item, first unselecting the others when clearExistingSelection is true.</summary>
		public void Add( UltraListViewItem item, bool clearExistingSelection )
		{
			if ( clearExistingSelection )
				this.Clear();
			this.Add( item );
		}

		/// <summary>Unselects every item.</summary>
		public void Clear()
		{
			this.listView.ClearSelection();
			this.items.Clear();
		}

		/// <summary>Enumerates the selected items.</summary>
		public IEnumerator<UltraListViewItem> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}

	/// <summary>The scroll offset of a list view's items (they are not scrolled here: the offset stays at the origin).</summary>
	internal class UltraListViewScrollManager
	{
		private System.Drawing.Point scrollPosition = System.Drawing.Point.Empty;

		/// <summary>How far the items are scrolled.</summary>
		internal System.Drawing.Point ScrollPosition { get { return this.scrollPosition; } }
	}

	/// <summary>Shows a tool tip with the whole text of an item or sub-item whose text does not fit.</summary>
	internal class UltraListViewTooltipManager
	{
		private UltraListView listView;
		private System.Windows.Forms.ToolTip toolTip;

		internal UltraListViewTooltipManager( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The element's text when it is wider than the element; else empty.</summary>
		internal string GetToolTipText( EmbeddableUIElementBase element )
		{
			if ( null == element.Owner || null == element.Editor )
				return string.Empty;

			string text = element.Editor.DataValueToText( element.Owner.GetValue( element.OwnerContext ), element.Owner, element.OwnerContext );
			int width = System.Windows.Forms.TextRenderer.MeasureText( text, this.listView.Font ).Width;
			return width > element.Rect.Width ? text : string.Empty;
		}

		/// <summary>Shows the text at the screen point (nothing when the text is empty or tips are off).</summary>
		internal void ShowToolTip( string text, System.Drawing.Point screenPoint, UltraListViewItem item, UltraListViewSubItemColumn column )
		{
			if ( string.IsNullOrEmpty( text ) || this.listView.ItemSettings.TipStyle == ItemTipStyle.None )
				return;

			if ( null == this.toolTip )
				this.toolTip = new System.Windows.Forms.ToolTip();
			this.toolTip.Show( text, this.listView, this.listView.PointToClient( screenPoint ), 5000 );
		}
	}
}
