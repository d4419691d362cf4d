using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A list of items shown as the View says: rows with columns of sub-items under headers that
	/// sort the items when clicked (details), a column-wise list, or icons, thumbnails or tiles
	/// left to right; in groups when ShowGroups is set. A click on an item makes it the active and
	/// the only selected item; F2 or a click on the active item's text edits its text.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraListView : UltraControlBase, ISupportInitialize
	{
		private const int RowPadding = 4;

		private UltraListViewUIElement controlElement;
		private UltraListViewItemsCollection items;
		private UltraListViewItem activeItem;
		private AppearanceHolder appearanceHolder;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private ImageList imageList;
		private UltraListViewStyle view = UltraListViewStyle.Icons;
		private UltraListViewMainColumn mainColumn;
		private UltraListViewSubItemColumnsCollection subItemColumns;
		private VisibleColumnsCollection visibleColumns = new VisibleColumnsCollection();
		private UltraListViewColumnBase sortColumn;
		private UltraListViewGroupsCollection groups;
		private bool showGroups;
		private UltraListViewItemSettings itemSettings;
		private UltraListViewDetailsViewSettings viewSettingsDetails;
		private UltraListViewListViewSettings viewSettingsList;
		private UltraListViewIconicViewSettings viewSettingsIcons;
		private UltraListViewIconicViewSettings viewSettingsThumbnails;
		private UltraListViewIconicViewSettings viewSettingsTiles;
		private UltraListViewKeyActionMappings keyActionMappings;
		private UltraListViewItem itemInEditMode;
		private UltraListViewItem hotTrackedItem;
		private bool autoKeyboardSearch = true;
		private UltraListViewScrollManager scrollManager;
		private UltraListViewTooltipManager tooltipManager;

		/// <summary>Occurs after the selected items changed.</summary>
		public event ItemSelectionChangedEventHandler ItemSelectionChanged;

		/// <summary>Occurs before the selected items change; cancel it to keep the selection.</summary>
		public event ItemSelectionChangingEventHandler ItemSelectionChanging;

		/// <summary>Occurs after a column's header was clicked (and the items sorted by it).</summary>
		public event ColumnHeaderClickEventHandler ColumnClick;

		/// <summary>
		/// Occurs before an item's edited text is taken; cancel it to stay in edit mode. An empty
		/// text is refused before this event.
		/// </summary>
		public event ItemExitingEditModeEventHandler ItemExitingEditMode;

		/// <summary>Occurs after an item left edit mode.</summary>
		public event ItemEventHandler ItemExitedEditMode;

		/// <summary>Creates an empty list view.</summary>
		public UltraListView()
		{
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable, true );
			this.items = new UltraListViewItemsCollection( this );
			this.mainColumn = new UltraListViewMainColumn();
			this.mainColumn.Initialize( this );
			this.subItemColumns = new UltraListViewSubItemColumnsCollection( this );
			this.groups = new UltraListViewGroupsCollection( this );
			this.itemSettings = new UltraListViewItemSettings( this );
			this.viewSettingsDetails = new UltraListViewDetailsViewSettings( this );
			this.viewSettingsList = new UltraListViewListViewSettings( this );
			this.viewSettingsIcons = new UltraListViewIconicViewSettings( this, new Size( 32, 32 ) );
			this.viewSettingsThumbnails = new UltraListViewIconicViewSettings( this, new Size( 96, 96 ) );
			this.viewSettingsTiles = new UltraListViewIconicViewSettings( this, new Size( 32, 32 ) );
			this.itemSettings.EditorOwner.KeyDown += delegate( object sender, KeyEventArgs e ) { this.ProcessKey( e ); };
		}

		#region Views

		/// <summary>How the items are shown (as icons unless set).</summary>
		[DefaultValue( UltraListViewStyle.Icons )]
		public UltraListViewStyle View
		{
			get { return this.view; }
			set
			{
				if ( this.view == value )
					return;
				this.ExitEditMode( true );
				this.view = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>The settings of the details view.</summary>
		public UltraListViewDetailsViewSettings ViewSettingsDetails { get { return this.viewSettingsDetails; } }

		/// <summary>The settings of the list view style.</summary>
		public UltraListViewListViewSettings ViewSettingsList { get { return this.viewSettingsList; } }

		/// <summary>The settings of the icons view.</summary>
		public UltraListViewIconicViewSettings ViewSettingsIcons { get { return this.viewSettingsIcons; } }

		/// <summary>The settings of the thumbnails view.</summary>
		public UltraListViewIconicViewSettings ViewSettingsThumbnails { get { return this.viewSettingsThumbnails; } }

		/// <summary>The settings of the tiles view.</summary>
		public UltraListViewIconicViewSettings ViewSettingsTiles { get { return this.viewSettingsTiles; } }

		/// <summary>The settings of the current view.</summary>
		[Browsable( false )]
		public UltraListViewViewSettingsBase ViewSettings
		{
			get
			{
				switch ( this.view )
				{
					case UltraListViewStyle.List: return this.viewSettingsList;
					case UltraListViewStyle.Icons: return this.viewSettingsIcons;
					case UltraListViewStyle.Thumbnails: return this.viewSettingsThumbnails;
					case UltraListViewStyle.Tiles: return this.viewSettingsTiles;
					default: return this.viewSettingsDetails;
				}
			}
		}

		/// <summary>True in the views that show items left to right in cells (icons, thumbnails, tiles).</summary>
		internal bool IsViewIconic
		{
			get { return this.view == UltraListViewStyle.Icons || this.view == UltraListViewStyle.Thumbnails || this.view == UltraListViewStyle.Tiles; }
		}

		/// <summary>True when an item's text is centred below its image (icons and thumbnails).</summary>
		internal bool TextBelowImage
		{
			get
			{
				return ( this.view == UltraListViewStyle.Icons || this.view == UltraListViewStyle.Thumbnails )
					&& ( (UltraListViewIconicViewSettings)this.ViewSettings ).TextAreaAlignment != TextAreaAlignment.Right;
			}
		}

		/// <summary>True when the items are shown in their groups.</summary>
		[DefaultValue( false )]
		public bool ShowGroups
		{
			get { return this.showGroups; }
			set { this.showGroups = value; this.DirtyChildElements(); }
		}

		/// <summary>True when the lasso's rectangle is shown while it is dragged even where the view would hide it.</summary>
		[DefaultValue( false )]
		public bool ForceShowLassoSelectionRectangle
		{
			get { return this.forceShowLassoSelectionRectangle; }
			set { this.forceShowLassoSelectionRectangle = value; this.DirtyChildElements(); }
		}

		private bool forceShowLassoSelectionRectangle;

		/// <summary>The groups items can be put in.</summary>
		[Browsable( false )]
		public UltraListViewGroupsCollection Groups { get { return this.groups; } }

		#endregion Views

		#region Columns

		/// <summary>The column of the items' own values.</summary>
		public UltraListViewMainColumn MainColumn { get { return this.mainColumn; } }

		/// <summary>The columns of the items' sub-item values.</summary>
		public UltraListViewSubItemColumnsCollection SubItemColumns { get { return this.subItemColumns; } }

		/// <summary>The columns the current view shows, as last laid out.</summary>
		[Browsable( false )]
		public VisibleColumnsCollection VisibleColumns { get { return this.visibleColumns; } }

		/// <summary>The column the items are sorted by (as its Sorting says); null for none.</summary>
		[Browsable( false )]
		public UltraListViewColumnBase SortColumn
		{
			get { return this.sortColumn; }
			set
			{
				this.sortColumn = value;
				this.SortItems();
			}
		}

		internal void SortItems()
		{
			this.items.Sort();
		}

		/// <summary>
		/// A click on a column's header sorts the items by it: ascending first, then the other way
		/// on each further click.
		/// </summary>
		internal void OnColumnHeaderClicked( UltraListViewColumnBase column )
		{
			this.ExitEditMode( false );
			column.Sorting = this.sortColumn == column && column.Sorting == Sorting.Ascending ? Sorting.Descending : Sorting.Ascending;
			this.SortColumn = column;

			if ( null != this.ColumnClick )
				this.ColumnClick( this, new ColumnHeaderClickEventArgs( column ) );
		}

		#endregion Columns

		#region Items

		/// <summary>The settings every item shares.</summary>
		public UltraListViewItemSettings ItemSettings { get { return this.itemSettings; } }

		/// <summary>The item settings as resolved for the current view.</summary>
		[Browsable( false )]
		public ItemSettingsResolved ItemSettingsResolved { get { return this.itemSettings.SettingsResolved; } }

		/// <summary>The selected items, in the order they are shown.</summary>
		[Browsable( false )]
		public SelectedItemsCollection SelectedItems { get { return new SelectedItemsCollection( this ); } }

		/// <summary>True when typing a text activates the next item whose text starts with it.</summary>
		[DefaultValue( true )]
		public bool AutoKeyboardSearch
		{
			get { return this.autoKeyboardSearch; }
			set { this.autoKeyboardSearch = value; }
		}

		/// <summary>The key mappings the list view acts on.</summary>
		[Browsable( false )]
		public UltraListViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraListViewKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>The item under the mouse.</summary>
		internal UltraListViewItem HotTrackedItem
		{
			get { return this.hotTrackedItem; }
			set
			{
				if ( this.hotTrackedItem == value )
					return;
				this.hotTrackedItem = value;
				if ( this.itemSettings.HotTracking )
					this.DirtyChildElements();
			}
		}

		/// <summary>No check boxes are shown in this list view.</summary>
		internal bool HasCheckboxesVisibleResolved { get { return false; } }

		/// <summary>The size as touch mode shows it: touch metrics are not enabled here, so as it is.</summary>
		internal Size AdjustForTouchMode( Size size )
		{
			return size;
		}

		/// <summary>
		/// Whether a press beside the items starts a lasso: the items' LassoSelectMode is MultiItem
		/// and more than one item can be selected.
		/// </summary>
		internal bool LassoSelectEnabled
		{
			get
			{
				SelectionType selectionType = this.ItemSettingsResolved.SelectionType;
				return this.ItemSettings.LassoSelectMode == LassoSelectMode.MultiItem
					&& selectionType != SelectionType.None && selectionType != SelectionType.Single;
			}
		}

		/// <summary>The lasso selection (none: see LassoSelectEnabled).</summary>
		internal ISelectableItem LassoSelectionManager { get { return null; } }

		/// <summary>The scroll offset of the items.</summary>
		internal UltraListViewScrollManager ScrollManager
		{
			get
			{
				if ( null == this.scrollManager )
					this.scrollManager = new UltraListViewScrollManager();
				return this.scrollManager;
			}
		}

		/// <summary>Shows the tool tips of texts that do not fit.</summary>
		internal UltraListViewTooltipManager TooltipManager
		{
			get
			{
				if ( null == this.tooltipManager )
					this.tooltipManager = new UltraListViewTooltipManager( this );
				return this.tooltipManager;
			}
		}

		#endregion Items

		#region Edit mode

		/// <summary>The item whose text is being edited; null when none is.</summary>
		[Browsable( false )]
		public UltraListViewItem ItemInEditMode { get { return this.itemInEditMode; } }

		/// <summary>Starts editing the item's text in its text area; false when it can't be edited or is not shown.</summary>
		internal bool EnterEditMode( UltraListViewItem item )
		{
			if ( item == this.itemInEditMode )
				return null != item;
			if ( !this.ExitEditMode( false ) || !this.ItemSettingsResolved.CanEditItem( item, true ) )
				return false;

			this.SelectItem( item, true );
			this.itemInEditMode = item;
			this.DirtyChildElements();
			this.UIElement.VerifyChildElements();

			EmbeddableUIElementBase element = this.FindItemEditorElement( this.UIElement, item );
			if ( null == element || !element.Editor.EnterEditMode( element ) )
			{
				this.itemInEditMode = null;
				this.DirtyChildElements();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Ends editing: with cancel the item keeps its text; otherwise the typed text becomes its
		/// value, unless it is empty (an item's text can't be empty) or ItemExitingEditMode is
		/// cancelled, and then the item stays in edit mode and this returns false.
		/// </summary>
		public bool ExitEditMode( bool cancel )
		{
			UltraListViewItem item = this.itemInEditMode;
			if ( null == item )
				return true;

			EmbeddableEditorBase editor = this.ItemSettingsResolved.Editor;
			string text = editor.CurrentEditText ?? string.Empty;
			if ( !cancel )
			{
				if ( text.Length == 0 )
					return false;

				ItemExitingEditModeEventArgs args = new ItemExitingEditModeEventArgs( item, text );
				if ( null != this.ItemExitingEditMode )
					this.ItemExitingEditMode( this, args );
				if ( args.Cancel )
					return false;
			}

			editor.ExitEditMode( true, !cancel );
			this.itemInEditMode = null;
			if ( !cancel )
				item.Value = text;
			this.DirtyChildElements();

			if ( null != this.ItemExitedEditMode )
				this.ItemExitedEditMode( this, new ItemEventArgs( item ) );
			return true;
		}

		private EmbeddableUIElementBase FindItemEditorElement( UIElement parent, UltraListViewItem item )
		{
			foreach ( UIElement child in parent.ChildElements )
			{
				UltraListViewMainItemTextAreaUIElement textArea = child as UltraListViewMainItemTextAreaUIElement;
				if ( null != textArea && textArea.Item == item )
				{
					foreach ( UIElement editorElement in textArea.ChildElements )
						if ( editorElement is EmbeddableUIElementBase )
							return (EmbeddableUIElementBase)editorElement;
				}

				EmbeddableUIElementBase found = this.FindItemEditorElement( child, item );
				if ( null != found )
					return found;
			}
			return null;
		}

		#endregion Edit mode

		/// <summary>The element that draws the list view.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The element that draws the list view.</summary>
		[Browsable( false )]
		public UltraListViewUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraListViewUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The items, in the order they are shown.</summary>
		[Browsable( false )]
		public UltraListViewItemsCollection Items { get { return this.items; } }

		/// <summary>The appearance of the list view (its back colour shows behind the items).</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder().Appearance; }
			set { this.GetAppearanceHolder().Appearance = value; this.DirtyChildElements(); }
		}

		/// <summary>True when the list view has an appearance.</summary>
		[Browsable( false )]
		public bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		private AppearanceHolder GetAppearanceHolder()
		{
			if ( null == this.appearanceHolder )
			{
				this.appearanceHolder = new AppearanceHolder();
				this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.DirtyChildElements(); };
			}
			return this.appearanceHolder;
		}

		/// <summary>The border of the list view.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.DirtyChildElements(); }
		}

		/// <summary>The image list item images given as indexes or keys come from.</summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; this.DirtyChildElements(); }
		}

		/// <summary>The size the item images are shown at.</summary>
		public Size ImageSize
		{
			get { return this.ViewSettings.ImageSize; }
			set { this.ViewSettings.ImageSize = value; }
		}

		/// <summary>The height of a row: the font's or the image size's, with some padding.</summary>
		[Browsable( false )]
		public int ItemHeight
		{
			get { return Math.Max( this.Font.Height, this.ViewSettings.ImageSize.Height ) + RowPadding; }
		}

		/// <summary>The item that has the focus; null when there is none.</summary>
		[Browsable( false )]
		public UltraListViewItem ActiveItem
		{
			get { return this.activeItem; }
			set
			{
				if ( null != value && value.Control != this )
					throw new ArgumentException( "The item does not belong to this list view.", "value" );

				this.activeItem = value;
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Makes the item the active item and selects it alone (or, with clearOthers false, adds it
		/// to the selection).
		/// </summary>
		internal void SelectItem( UltraListViewItem item, bool clearOthers )
		{
			if ( this.ItemSettingsResolved.SelectionType == SelectionType.None )
			{
				this.ActiveItem = item;
				return;
			}

			// The item is active before the selection changes (a cancelled change leaves it active).
			this.activeItem = item;
			if ( null != this.ItemSelectionChanging && !( item.IsSelected && this.SelectedItems.Count == 1 ) )
			{
				ItemSelectionChangingEventArgs args = new ItemSelectionChangingEventArgs( new UltraListViewItem[] { item } );
				this.ItemSelectionChanging( this, args );
				if ( args.Cancel )
					return;
			}

			if ( clearOthers || this.ItemSettingsResolved.SelectionType == SelectionType.Single )
			{
				foreach ( UltraListViewItem other in this.items )
					if ( other != item )
						other.InternalSetSelected( false );
			}

			item.InternalSetSelected( true );
			this.DirtyChildElements();

			if ( null != this.ItemSelectionChanged )
				this.ItemSelectionChanged( this, new ItemSelectionChangedEventArgs( this.SelectedItems ) );
		}

		/// <summary>Selects the items in view whose elements the rectangle touches, and no others.</summary>
		internal void SelectItemsInRect( Rectangle rect )
		{
			UltraListViewUIElement element = (UltraListViewUIElement)this.UIElement;
			bool changed = false;
			foreach ( UltraListViewItem item in this.items )
			{
				Rectangle itemRect = element.GetItemRect( item );
				bool select = !itemRect.IsEmpty && itemRect.IntersectsWith( rect );
				if ( select != item.IsSelected )
				{
					item.InternalSetSelected( select );
					changed = true;
				}
			}

			if ( !changed )
				return;
			this.DirtyChildElements();
			if ( null != this.ItemSelectionChanged )
				this.ItemSelectionChanged( this, new ItemSelectionChangedEventArgs( this.SelectedItems ) );
		}

		internal void ClearSelection()
		{
			foreach ( UltraListViewItem item in this.items )
				item.InternalSetSelected( false );
			this.DirtyChildElements();
			if ( null != this.ItemSelectionChanged )
				this.ItemSelectionChanged( this, new ItemSelectionChangedEventArgs( this.SelectedItems ) );
		}

		/// <summary>Items were added or removed: the rows are laid out again.</summary>
		internal void OnItemsChanged()
		{
			if ( null != this.activeItem && this.activeItem.Control != this )
				this.activeItem = null;
			this.DirtyChildElements();
		}

		internal void DirtyChildElements()
		{
			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>Begins the designer's settings (nothing is held back: each setting shows at the next paint).</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's settings: the items are laid out again.</summary>
		public void EndInit()
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// Acts on a key (pressed in the list view or in the text box of the item being edited) as
		/// the key mappings say: edit mode starts with F2 and ends with Enter (the text is taken) or
		/// Escape (dropped); the arrows, Home and End move the active item.
		/// </summary>
		internal void ProcessKey( KeyEventArgs e )
		{
			long state = 0;
			if ( null != this.itemInEditMode )
				state |= (long)UltraListViewStates.ItemInEditMode;
			if ( null != this.activeItem )
				state |= (long)UltraListViewStates.ItemActive;
			if ( this.ItemSettingsResolved.SelectionType != SelectionType.None )
				state |= (long)UltraListViewStates.SupportsSelection;
			if ( this.view != UltraListViewStyle.Details )
				state |= (long)UltraListViewStates.SupportsHorizontalItemNavigation;

			foreach ( KeyActionMappingBase mapping in this.KeyActionMappings.GetActionMappings( e.KeyCode, KeyActionMappingsBase.GetCurrentSpecialKeyState(), state ) )
			{
				if ( this.PerformAction( (UltraListViewAction)mapping.ActionCode ) )
				{
					e.Handled = true;
					return;
				}
			}
		}

		private bool PerformAction( UltraListViewAction action )
		{
			int index = null != this.activeItem ? this.items.IndexOf( this.activeItem ) : -1;
			switch ( action )
			{
				case UltraListViewAction.EnterEditMode:
					return null != this.activeItem && this.activeItem.BeginEdit();
				case UltraListViewAction.ExitEditModeSaveChanges:
					this.ExitEditMode( false );
					return true;
				case UltraListViewAction.ExitEditModeDiscardChanges:
					return this.ExitEditMode( true );
				case UltraListViewAction.ActivateFirst:
					return this.ActivateAt( 0 );
				case UltraListViewAction.ActivateLast:
					return this.ActivateAt( this.items.Count - 1 );
				case UltraListViewAction.ActivateNext:
				case UltraListViewAction.ActivateBelow:
					return this.ActivateAt( index + 1 );
				case UltraListViewAction.ActivatePrevious:
				case UltraListViewAction.ActivateAbove:
					return this.ActivateAt( index - 1 );
			}
			return false;
		}

		private bool ActivateAt( int index )
		{
			if ( index < 0 || index >= this.items.Count )
				return false;
			this.SelectItem( this.items[ index ], true );
			return true;
		}

		/// <summary>Keys go through the key mappings.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled )
				this.ProcessKey( e );
		}

		/// <summary>The arrow keys are the list view's.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		/// <summary>The selection shows or hides with the focus.</summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
			this.DirtyChildElements();
		}

		/// <summary>The selection shows or hides with the focus.</summary>
		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			this.DirtyChildElements();
		}

		/// <summary>The rows are measured with the new font.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.DirtyChildElements();
		}
	}
}
