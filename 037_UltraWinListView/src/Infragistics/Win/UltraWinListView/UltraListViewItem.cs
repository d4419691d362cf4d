using System;
using System.Collections.Generic;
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
		private AppearanceHolder selectedAppearanceHolder;
		private object tag;
		private UltraListViewGroup group;
		private Dictionary<UltraListViewSubItemColumn, object> subItemValues;
		private object[] pendingSubItemValues;

		/// <summary>Creates an item that shows the value.</summary>
		public UltraListViewItem( object value )
		{
			this.value = value;
		}

		/// <summary>
		/// Creates an item that shows the value, with the values of its sub-items (in the order of
		/// the sub-item columns) and the appearance (both may be null).
		/// </summary>
		public UltraListViewItem( object value, object[] subItemValues, AppearanceBase appearance )
			: this( value, subItemValues )
		{
			if ( null != appearance )
				this.Appearance = appearance;
		}

		/// <summary>
		/// Creates an item that shows the value, with the values of its sub-items in the order of
		/// the sub-item columns of the list view it is added to.
		/// </summary>
		public UltraListViewItem( object value, object[] subItemValues )
			: this( value )
		{
			this.pendingSubItemValues = subItemValues;
		}

		internal void Initialize( UltraListView listView )
		{
			this.listView = listView;
			if ( null == listView )
				this.isSelected = false;
			else if ( null != this.pendingSubItemValues )
			{
				object[] values = this.pendingSubItemValues;
				this.pendingSubItemValues = null;
				for ( int i = 0; i < values.Length && i < listView.SubItemColumns.Count; i++ )
					this.SetSubItemValue( listView.SubItemColumns[ i ], values[ i ] );
			}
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

		/// <summary>The value the item shows in the sub-item column; null when it has none.</summary>
		public object GetSubItemValue( UltraListViewSubItemColumn column )
		{
			object subItemValue;
			if ( null != column && null != this.subItemValues && this.subItemValues.TryGetValue( column, out subItemValue ) )
				return subItemValue;
			return null;
		}

		/// <summary>Sets the value the item shows in the sub-item column.</summary>
		public void SetSubItemValue( UltraListViewSubItemColumn column, object value )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );
			if ( null == this.subItemValues )
				this.subItemValues = new Dictionary<UltraListViewSubItemColumn, object>();
			this.subItemValues[ column ] = value;
			this.Dirty();
		}

		/// <summary>The group the item shows in while its list view shows groups; null for none.</summary>
		public UltraListViewGroup Group
		{
			get { return this.group; }
			set { this.group = value; this.Dirty(); }
		}

		/// <summary>True while the item's text is being edited.</summary>
		public bool IsInEditMode { get { return null != this.listView && this.listView.ItemInEditMode == this; } }

		/// <summary>Starts editing the item's text; false when it can't be edited.</summary>
		public bool BeginEdit()
		{
			return null != this.listView && this.listView.EnterEditMode( this );
		}

		/// <summary>
		/// The states the item's appearance is resolved for. With resolveHideSelection, a selected
		/// item is not shown selected while the list view hides its selection (HideSelection and no focus).
		/// </summary>
		public ItemStates GetItemState( bool resolveHideSelection )
		{
			ItemStates state = ItemStates.None;
			if ( null == this.listView )
				return state;

			if ( this.isSelected && ( !resolveHideSelection || !this.listView.ItemSettings.HideSelection || this.listView.ContainsFocus ) )
				state |= ItemStates.Selected;
			if ( this.IsActive )
				state |= ItemStates.Active;
			if ( this.IsInEditMode )
				state |= ItemStates.InEditMode;
			if ( this.listView.ItemSettings.HotTracking && this.listView.HotTrackedItem == this )
				state |= ItemStates.HotTracked;
			return state;
		}

		/// <summary>The size of the item's text in the list view's font, with room either side.</summary>
		internal System.Drawing.Size TextSizeList
		{
			get
			{
				if ( null == this.listView )
					return System.Drawing.Size.Empty;
				System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText( this.Text, this.listView.Font );
				return new System.Drawing.Size( size.Width + 6, size.Height );
			}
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

		/// <summary>The appearance of the item while it is selected, over the highlight colours.</summary>
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.Dirty(); };
				}
				return this.selectedAppearanceHolder.Appearance;
			}
			set { AppearanceBase unused = this.SelectedAppearance; this.selectedAppearanceHolder.Appearance = value; this.Dirty(); }
		}

		internal bool HasSelectedAppearance { get { return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance; } }

		/// <summary>Any object the program keeps with the item.</summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>Makes the item its list view's active item (the selection stays as it is).</summary>
		public void Activate()
		{
			if ( null != this.listView )
				this.listView.ActiveItem = this;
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

		/// <summary>The text of the notification badge shown beside the item's text; empty for none.</summary>
		public string NotificationBadgeText
		{
			get { return this.notificationBadgeText ?? string.Empty; }
			set { this.notificationBadgeText = value; this.Dirty(); }
		}

		private string notificationBadgeText;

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
