using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The settings every item of a list view shares: appearances, selection and editing.</summary>
	public class UltraListViewItemSettings
	{
		private UltraListView listView;
		private AppearanceHolder appearance;
		private AppearanceHolder activeAppearance;
		private AppearanceHolder selectedAppearance;
		private SelectionType selectionType = SelectionType.Default;
		private bool hideSelection = true;
		private DefaultableBoolean allowEdit = DefaultableBoolean.Default;
		private ItemTipStyle tipStyle = ItemTipStyle.Default;
		private bool hotTracking;
		private bool fullRowSelect;
		private LassoSelectMode lassoSelectMode = LassoSelectMode.Default;
		private ItemEditorOwner editorOwner;
		private ItemSettingsResolved settingsResolved;

		internal UltraListViewItemSettings( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The appearance of every item.</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetHolder( ref this.appearance ).Appearance; }
			set { this.GetHolder( ref this.appearance ).Appearance = value; this.Dirty(); }
		}

		/// <summary>The appearance of the active item, over the items' appearance.</summary>
		public AppearanceBase ActiveAppearance
		{
			get { return this.GetHolder( ref this.activeAppearance ).Appearance; }
			set { this.GetHolder( ref this.activeAppearance ).Appearance = value; this.Dirty(); }
		}

		/// <summary>The appearance of the selected items, over the highlight colours.</summary>
		public AppearanceBase SelectedAppearance
		{
			get { return this.GetHolder( ref this.selectedAppearance ).Appearance; }
			set { this.GetHolder( ref this.selectedAppearance ).Appearance = value; this.Dirty(); }
		}

		internal bool HasAppearance { get { return null != this.appearance && this.appearance.HasAppearance; } }
		internal bool HasActiveAppearance { get { return null != this.activeAppearance && this.activeAppearance.HasAppearance; } }
		internal bool HasSelectedAppearance { get { return null != this.selectedAppearance && this.selectedAppearance.HasAppearance; } }

		private AppearanceHolder GetHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.Dirty(); };
			}
			return holder;
		}

		/// <summary>How many items can be selected.</summary>
		[DefaultValue( SelectionType.Default )]
		public SelectionType SelectionType
		{
			get { return this.selectionType; }
			set { this.selectionType = value; }
		}

		/// <summary>True when the selection is not shown while the list view has no focus.</summary>
		[DefaultValue( true )]
		public bool HideSelection
		{
			get { return this.hideSelection; }
			set { this.hideSelection = value; this.Dirty(); }
		}

		/// <summary>Whether the items' texts can be edited (F2, or a click on the active item's text).</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowEdit
		{
			get { return this.allowEdit; }
			set { this.allowEdit = value; }
		}

		/// <summary>How items show tool tips.</summary>
		[DefaultValue( ItemTipStyle.Default )]
		public ItemTipStyle TipStyle
		{
			get { return this.tipStyle; }
			set { this.tipStyle = value; }
		}

		/// <summary>True when the item under the mouse is highlighted.</summary>
		[DefaultValue( false )]
		public bool HotTracking
		{
			get { return this.hotTracking; }
			set { this.hotTracking = value; this.Dirty(); }
		}

		/// <summary>True when a selected item is highlighted across the whole row.</summary>
		[DefaultValue( false )]
		public bool FullRowSelect
		{
			get { return this.fullRowSelect; }
			set { this.fullRowSelect = value; this.Dirty(); }
		}

		/// <summary>What a lasso dragged from beside the items selects.</summary>
		[DefaultValue( LassoSelectMode.Default )]
		public LassoSelectMode LassoSelectMode
		{
			get { return this.lassoSelectMode; }
			set { this.lassoSelectMode = value; this.Dirty(); }
		}

		/// <summary>The owner the items' editor shows their values through.</summary>
		[Browsable( false )]
		public ItemEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new ItemEditorOwner( this.listView );
				return this.editorOwner;
			}
		}

		/// <summary>The settings as resolved for use.</summary>
		[Browsable( false )]
		public ItemSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ItemSettingsResolved( this.listView );
				return this.settingsResolved;
			}
		}

		private void Dirty()
		{
			this.listView.DirtyChildElements();
		}
	}

	/// <summary>The item settings of a list view as resolved for use in its current view.</summary>
	public class ItemSettingsResolved
	{
		private UltraListView listView;
		private EmbeddableEditorBase editor;
		private UltraListViewItemAppearanceManager appearanceManager;

		internal ItemSettingsResolved( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The editor that shows and edits the items' texts.</summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				if ( null == this.editor )
					this.editor = new UltraListViewTextEditor( this.listView.ItemSettings.EditorOwner );
				return this.editor;
			}
		}

		/// <summary>True when a selected item is highlighted across the whole row (details view only).</summary>
		public bool FullRowSelect
		{
			get { return this.listView.View == UltraListViewStyle.Details && this.listView.ItemSettings.FullRowSelect; }
		}

		/// <summary>The size of the items' images in the current view.</summary>
		public Size ImageSize
		{
			get { return this.listView.ViewSettings.ImageSize; }
		}

		/// <summary>How many items can be selected.</summary>
		public SelectionType SelectionType
		{
			get
			{
				SelectionType type = this.listView.ItemSettings.SelectionType;
				return type == SelectionType.Default ? SelectionType.Extended : type;
			}
		}

		/// <summary>Resolves the items' appearances.</summary>
		public UltraListViewItemAppearanceManager AppearanceManager
		{
			get
			{
				if ( null == this.appearanceManager )
					this.appearanceManager = new UltraListViewItemAppearanceManager( this.listView );
				return this.appearanceManager;
			}
		}

		/// <summary>
		/// True when the item's text can be edited: AllowEdit is not False and the list view is
		/// enabled (checkEnabled).
		/// </summary>
		public bool CanEditItem( UltraListViewItem item, bool checkEnabled )
		{
			if ( null == item || item.Control != this.listView )
				return false;
			if ( checkEnabled && !this.listView.Enabled )
				return false;
			return this.listView.ItemSettings.AllowEdit != DefaultableBoolean.False;
		}
	}
}
