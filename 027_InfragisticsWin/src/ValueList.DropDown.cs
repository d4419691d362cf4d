using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The drop-down side of a value list: the owner it is shown for, its drop-down control and settings.</summary>
	public partial class ValueList : IValueList
	{
		private IValueListOwner owner;
		private ValueListDropDown dropDown;
		private ValueListItemMetrics itemMetrics;
		private int selectedIndex = -1;
		private int maxDropDownItems = 8;
		private int dropDownListWidth;
		private int dropDownListMinWidth;
		private int itemHeight;
		private DropDownListAlignment dropDownListAlignment = DropDownListAlignment.Left;
		private DrawMode drawMode = DrawMode.Normal;
		private CheckStyle checkBoxStyle = CheckStyle.None;
		private ContentAlignment checkBoxAlignment = ContentAlignment.MiddleLeft;
		private IMRUListProvider mruListProvider;

		/// <summary>Raised when the items changed.</summary>
		public event ValueListChangedEventHandler ListChanged;

		/// <summary>Raised for each row drawn when DrawMode is an owner-draw mode.</summary>
		public event DrawValueListItemEventHandler DrawValueListItem;

		/// <summary>Raised when the list is about to be used with no items, for its owner to fill them.</summary>
		public event EventHandler InitializeValueListItems;

		/// <summary>Raised when a setting of the list changed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>The editor the list is shown for (set by Activate).</summary>
		public IValueListOwner Owner
		{
			get { return this.owner; }
		}

		/// <summary>The drop-down control the list is shown in.</summary>
		internal ValueListDropDown DropDown
		{
			get
			{
				if ( null == this.dropDown )
					this.dropDown = new ValueListDropDown( this );
				return this.dropDown;
			}
		}

		internal ValueListItemMetrics ItemMetrics
		{
			get
			{
				if ( null == this.itemMetrics )
					this.itemMetrics = new ValueListItemMetrics( this );
				return this.itemMetrics;
			}
		}

		/// <summary>The check boxes' size, style and place; null when the items show none.</summary>
		internal ValueListDropDown.CheckBoxInfo CheckBoxInfo
		{
			get
			{
				if ( CheckStyle.None == this.checkBoxStyle )
					return null;
				return new ValueListDropDown.CheckBoxInfo( new Size( 13, 13 ), this, ItemCheckArea.CheckBox );
			}
		}

		/// <summary>The most items the drop-down shows without scrolling.</summary>
		public int MaxDropDownItems
		{
			get { return this.maxDropDownItems; }
			set { this.maxDropDownItems = Math.Max( 1, value ); this.NotifyPropChanged(); }
		}

		/// <summary>The drop-down's width: 0 the editor's width, -1 the widest item's, else pixels.</summary>
		public int DropDownListWidth
		{
			get { return this.dropDownListWidth; }
			set { this.dropDownListWidth = value; }
		}

		/// <summary>The drop-down's least width when above 0.</summary>
		public int DropDownListMinWidth
		{
			get { return this.dropDownListMinWidth; }
			set { this.dropDownListMinWidth = value; }
		}

		/// <summary>Where the drop-down lies against the editor.</summary>
		public DropDownListAlignment DropDownListAlignment
		{
			get { return this.dropDownListAlignment; }
			set { this.dropDownListAlignment = value; }
		}

		/// <summary>Whether items are drawn by the list or by the owner.</summary>
		public DrawMode DrawMode
		{
			get { return this.drawMode; }
			set { this.drawMode = value; }
		}

		/// <summary>The height of an item; 0 or less: the font's.</summary>
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set { this.itemHeight = value; }
		}

		/// <summary>The check boxes the items show.</summary>
		public CheckStyle CheckBoxStyle
		{
			get { return this.checkBoxStyle; }
			set { this.checkBoxStyle = value; }
		}

		/// <summary>Where an item's check box lies.</summary>
		public ContentAlignment CheckBoxAlignment
		{
			get { return this.checkBoxAlignment; }
			set { this.checkBoxAlignment = value; }
		}

		/// <summary>Gives the most recently used items shown at the top of the drop-down.</summary>
		public IMRUListProvider MRUListProvider
		{
			get { return this.mruListProvider; }
			set { this.mruListProvider = value; }
		}

		/// <summary>The selected item, or null.</summary>
		public ValueListItem SelectedItem
		{
			get { return this.selectedIndex >= 0 && this.selectedIndex < this.valueListItems.Count ? this.valueListItems[ this.selectedIndex ] : null; }
		}

		/// <summary>Whether the drop-down is open.</summary>
		public bool IsDroppedDown
		{
			get { return null != this.dropDown && this.dropDown.IsDroppedDown; }
		}

		/// <summary>Whether items filtered by typed text show the matching part highlighted.</summary>
		internal bool ShouldFormatFilteredItems( AutoSuggestFilterMode filterMode )
		{
			return true;
		}

		/// <summary>
		/// The look of the part of a filtered item's text that matches the typed text: bold. The properties resolved
		/// are taken out of requestedProps.
		/// </summary>
		internal static AppearanceData GetResolvedAutoSuggestHighlightAppearance( ValueList valueList, bool drawAsSelected, ref AppearancePropFlags requestedProps )
		{
			AppearanceData appData = new AppearanceData();
			if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) )
			{
				appData.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
			return appData;
		}

		/// <summary>The drop-down selected another item: it is the list's selection, and the owner is told.</summary>
		internal void ProcessSelectedIndexChanged( int index, bool fromOwner, bool isDropDownItem )
		{
			this.selectedIndex = index;
			if ( null != this.owner )
				this.owner.OnSelectedItemChanged();
		}

		/// <summary>The user committed the selected item.</summary>
		internal void ProcessSelectionChangeCommitted()
		{
			if ( null != this.owner )
				this.owner.OnSelectionChangeCommitted();
		}

		private int contentsVersion;

		/// <summary>Notes that the items' contents changed: a shown drop-down draws them again.</summary>
		public void BumpContentsVersion()
		{
			this.contentsVersion++;
			this.ItemMetrics.ResetCachedItemHeightInfo();
			if ( this.IsDroppedDown )
				this.dropDown.UIElement.DirtyChildElements( true );
		}

		/// <summary>Whether rows are drawn through DrawValueListItem.</summary>
		internal bool HasDrawValueListItemHandler
		{
			get { return DrawMode.Normal != this.drawMode && null != this.DrawValueListItem; }
		}

		/// <summary>Raises DrawValueListItem.</summary>
		internal void RaiseDrawValueListItem( DrawValueListItemEventArgs e )
		{
			DrawValueListItemEventHandler handler = this.DrawValueListItem;
			if ( null != handler )
				handler( this, e );
		}

		// Lets the owner fill an empty list before it is used.
		private void EnsureItems()
		{
			EventHandler handler = this.InitializeValueListItems;
			if ( 0 == this.valueListItems.Count && null != handler )
				handler( this, EventArgs.Empty );
		}

		private void OnItemsChanged( object sender, EventArgs e )
		{
			if ( this.selectedIndex >= this.valueListItems.Count )
				this.selectedIndex = -1;

			ValueListChangedEventHandler handler = this.ListChanged;
			if ( null != handler )
				handler( this, new ValueListChangedEventArgs() );
		}

		private void NotifyPropChanged()
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( null != handler )
				handler( new PropChangeInfo( this, null, null ) );
		}

		#region IValueList

		/// <summary>The index of the selected item; -1 for none.</summary>
		public int SelectedItemIndex
		{
			get { return this.selectedIndex < this.valueListItems.Count ? this.selectedIndex : -1; }
			set
			{
				this.selectedIndex = value >= 0 && value < this.valueListItems.Count ? value : -1;
				if ( null != this.dropDown )
					this.dropDown.InitializeSelectedIndex( this.selectedIndex );
			}
		}

		/// <summary>The text of the item whose data value is dataValue (trying lastSelectedIndex first); null when none has it.</summary>
		public string GetText( object dataValue, ref int lastSelectedIndex )
		{
			this.EnsureItems();
			ValueListItem item = this.valueListItems.GetItemFromDataValue( ref lastSelectedIndex, dataValue );
			return null != item ? item.DisplayText : null;
		}

		/// <summary>The data value of the item whose text is text (ignoring case), trying index first; index is set to its index (-1 and null when none).</summary>
		public object GetValue( string text, ref int index )
		{
			this.EnsureItems();
			if ( index >= 0 && index < this.valueListItems.Count && string.Equals( this.valueListItems[ index ].DisplayText, text, StringComparison.CurrentCultureIgnoreCase ) )
				return this.valueListItems[ index ].DataValue;

			for ( int i = 0; i < this.valueListItems.Count; i++ )
			{
				if ( string.Equals( this.valueListItems[ i ].DisplayText, text, StringComparison.CurrentCultureIgnoreCase ) )
				{
					index = i;
					return this.valueListItems[ i ].DataValue;
				}
			}

			index = -1;
			return null;
		}

		/// <summary>Makes owner the editor the list is shown for.</summary>
		public void Activate( IValueListOwner owner )
		{
			if ( this.owner != owner && this.IsDroppedDown )
				this.CloseUp();
			this.owner = owner;
		}

		/// <summary>Drops the list down under editRect (screen coordinates) with the item at index selected.</summary>
		bool IValueList.DropDown( Rectangle editRect, int index, string text )
		{
			if ( null == this.owner )
				return false;
			this.EnsureItems();
			return this.DropDown.DoDropDown( editRect, index );
		}

		/// <summary>Closes the drop-down.</summary>
		public void CloseUp()
		{
			if ( this.IsDroppedDown )
				this.dropDown.DoCloseUp( true );
		}

		#endregion IValueList
	}
}
