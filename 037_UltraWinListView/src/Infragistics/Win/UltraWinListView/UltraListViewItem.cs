using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>An item of a list view: a value it shows as text, with the image of its appearance.</summary>
	public class UltraListViewItem : ISelectableItem
	{
		private UltraListView listView;
		private object value;
		private string key;
		private AppearanceHolder appearanceHolder;
		private bool isSelected;

		/// <summary>Creates an item that shows the value.</summary>
		public UltraListViewItem( object value )
		{
			this.value = value;
		}

		internal void Initialize( UltraListView listView )
		{
			this.listView = listView;
			if ( null == listView )
				this.isSelected = false;
		}

		/// <summary>The list view the item is in; null when it is in none.</summary>
		public UltraListView Control { get { return this.listView; } }

		/// <summary>The value the item shows.</summary>
		public object Value
		{
			get { return this.value; }
			set { this.value = value; this.Dirty(); }
		}

		/// <summary>The text the item shows: its value as text.</summary>
		public string Text
		{
			get { return null != this.value ? this.value.ToString() : string.Empty; }
		}

		/// <summary>The key the item is found by in its collection.</summary>
		public string Key
		{
			get { return this.key ?? string.Empty; }
			set { this.key = value; }
		}

		/// <summary>The position of the item in its list view; -1 when it is in none.</summary>
		public int Index { get { return null != this.listView ? this.listView.Items.IndexOf( this ) : -1; } }

		/// <summary>The appearance of the item; its Image is shown left of the text.</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder().Appearance; }
			set { this.GetAppearanceHolder().Appearance = value; this.Dirty(); }
		}

		/// <summary>True when the item has an appearance.</summary>
		[Browsable( false )]
		public bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		private AppearanceHolder GetAppearanceHolder()
		{
			if ( null == this.appearanceHolder )
			{
				this.appearanceHolder = new AppearanceHolder();
				this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.Dirty(); };
			}
			return this.appearanceHolder;
		}

		/// <summary>True when the item is selected.</summary>
		public bool IsSelected { get { return this.isSelected; } }

		/// <summary>True when the item is its list view's active item.</summary>
		public bool IsActive { get { return null != this.listView && this.listView.ActiveItem == this; } }

		internal void InternalSetSelected( bool value )
		{
			this.isSelected = value;
		}

		bool ISelectableItem.IsSelected { get { return this.isSelected; } }

		bool ISelectableItem.IsTabStop { get { return true; } }

		private void Dirty()
		{
			if ( null != this.listView )
				this.listView.DirtyChildElements();
		}

		/// <summary>The item's text.</summary>
		public override string ToString()
		{
			return this.Text;
		}
	}
}
