using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The owner an item's value is shown and edited through; the context is the item.</summary>
	public class ItemEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraListView listView;

		internal ItemEditorOwner( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The item's value.</summary>
		public override object GetValue( object ownerContext )
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			return null != item ? item.Value : null;
		}

		/// <summary>The list view.</summary>
		public override Control GetControl( object ownerContext )
		{
			return this.listView;
		}

		/// <summary>The list view's image list.</summary>
		public override ImageList GetImageList( object ownerContext )
		{
			return this.listView.ImageList;
		}

		/// <summary>True when the item's text can't be edited.</summary>
		public override bool IsReadOnly( object ownerContext )
		{
			return !this.listView.ItemSettingsResolved.CanEditItem( ownerContext as UltraListViewItem, false );
		}

		/// <summary>The item's appearance in its state, for its text.</summary>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			if ( null == item )
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );

			ItemStates state = item.GetItemState( true );
			this.listView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref appearance, ref requestedProps, state, ItemAppearanceResolutionContext.TextArea );
			return true;
		}
	}

	/// <summary>The owner a sub-item's value is shown through; the context is the item.</summary>
	public class SubItemEditorOwner : EmbeddableEditorOwnerBase
	{
		private UltraListViewSubItemColumn column;

		internal SubItemEditorOwner( UltraListViewSubItemColumn column )
		{
			this.column = column;
		}

		/// <summary>The column whose sub-items the owner shows.</summary>
		public UltraListViewSubItemColumn Column { get { return this.column; } }

		/// <summary>The item's value in the column.</summary>
		public override object GetValue( object ownerContext )
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			return null != item ? item.GetSubItemValue( this.column ) : null;
		}

		/// <summary>The column's data type.</summary>
		public override Type GetDataType( object ownerContext )
		{
			return this.column.DataType;
		}

		/// <summary>The list view.</summary>
		public override Control GetControl( object ownerContext )
		{
			return this.column.Control;
		}

		/// <summary>Sub-items are not edited.</summary>
		public override bool IsReadOnly( object ownerContext )
		{
			return true;
		}

		/// <summary>The item's appearance, left aligned, in the selection's colours under full-row selection.</summary>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			UltraListView listView = this.column.Control;
			if ( null == item || null == listView )
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );

			ItemStates state = item.GetItemState( true );
			if ( !listView.ItemSettingsResolved.FullRowSelect )
				state &= ~ItemStates.Selected;
			UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );
			listView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref appearance, ref requestedProps, state, ItemAppearanceResolutionContext.SubItem );
			return true;
		}
	}
}
