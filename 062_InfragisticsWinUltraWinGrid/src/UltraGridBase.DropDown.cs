using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The members the grid's drop-down controls (074's <see cref="UltraDropDownBase"/> and
	/// <see cref="UltraCombo"/>) override: the control the rows are shown on, the active row
	/// notifications, the key handling of the control's element and the event and property change hooks.
	/// </summary>
	public abstract partial class UltraGridBase
	{
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ImageList imageList;

		/// <summary>The control the grid's rows are drawn on: the grid itself, or a drop-down's list window.</summary>
		protected internal virtual Control ControlForGridDisplay
		{
			get { return this; }
		}

		/// <summary>Called when a row became the active row (null: none is); false when the change is not taken up.</summary>
		protected internal virtual bool OnActiveRowChange( UltraGridRow newActiveRow, bool scrollIntoView )
		{
			return true;
		}

		/// <summary>Called after the active row changed.</summary>
		internal virtual void OnActiveRowChanged()
		{
		}

		/// <summary>Called when the active row is cleared without being left (the grid binds again).</summary>
		protected internal virtual bool OnActiveRowCleared( bool update )
		{
			return true;
		}

		/// <summary>Called after the grid bound to its data source and raised InitializeLayout.</summary>
		internal virtual void OnDataSourceInitialized()
		{
		}

		/// <summary>Whether the grid is in its InitializeLayout event.</summary>
		protected internal virtual bool InInitializeLayout
		{
			get { return false; }
		}

		/// <summary>Whether the event (of the control's event ids) is being raised.</summary>
		protected internal virtual bool IsEventInProgress( Enum eventId )
		{
			return false;
		}

		/// <summary>The state the key mappings are matched against.</summary>
		protected internal virtual long GetCurrentState()
		{
			return (long)this.CurrentState;
		}

		/// <summary>The key mappings of the control.</summary>
		protected internal virtual KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}

		/// <summary>Runs the action of a mapped key.</summary>
		protected internal virtual bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.PerformAction( (UltraGridAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>Called before the focus moves on to the next control.</summary>
		protected internal virtual void OnSelectingNextControl()
		{
		}

		/// <summary>Whether the values cannot be changed.</summary>
		protected virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The control the grid's editors and dialogs are parented to: the grid.</summary>
		internal Control EditorContainerControl
		{
			get { return this; }
		}

		/// <summary>Whether the control is between BeginInit and EndInit.</summary>
		[Browsable( false )]
		public bool Initializing
		{
			get { return this.initializing; }
		}

		/// <summary>The images the grid's appearances name by index.</summary>
		[DefaultValue( null )]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if ( value == this.imageList )
					return;
				this.imageList = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>The handler the control hooks to its sub-objects' property changes.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnBasePropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>A sub-object's property changed: the change is raised as the control's PropertyChanged.</summary>
		protected virtual void OnBasePropChanged( PropChangeInfo propChange )
		{
			this.OnPropertyChanged( new Infragistics.Win.PropertyChangedEventArgs( propChange ) );
		}

		/// <summary>The strategy that selects the item; the grid's rows are selected one at a time.</summary>
		internal ISelectionStrategy GetSelectionStrategy( ISelectableItem item )
		{
			return item is UltraGridRow ? new RowSelectionStrategy( this ) : null;
		}
	}

	/// <summary>Selects the grid's rows one at a time: the keyboard's row becomes the active and only selected row.</summary>
	internal class RowSelectionStrategy : ISelectionStrategy
	{
		private UltraGridBase grid;

		internal RowSelectionStrategy( UltraGridBase grid )
		{
			this.grid = grid;
		}

		public bool IsSingleSelect
		{
			get { return true; }
		}

		/// <summary>Activates and selects the row reached by a key; false when it could not be activated.</summary>
		internal bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			UltraGridRow row = item as UltraGridRow;
			if ( null == row )
				return false;
			this.grid.ActiveRow = row;
			if ( this.grid.ActiveRow != row )
				return false;
			this.grid.SelectOnly( row );
			return true;
		}
	}

	/// <summary>The grid's selection calls on the selection interfaces of the controls' library.</summary>
	internal static class GridSelectionExtensions
	{
		/// <summary>The strategy the grid selects the item with.</summary>
		internal static ISelectionStrategy GetSelectionStrategy( this ISelectionManager manager, ISelectableItem item )
		{
			UltraGridBase grid = manager as UltraGridBase;
			return null != grid ? grid.GetSelectionStrategy( item ) : null;
		}

		/// <summary>Selects the item reached by a key through the grid's strategy.</summary>
		internal static bool ProcessKeyBoardItem( this ISelectionStrategy strategy, ISelectableItem item, bool shift, bool control )
		{
			RowSelectionStrategy rowStrategy = strategy as RowSelectionStrategy;
			return null != rowStrategy && rowStrategy.ProcessKeyBoardItem( item, shift, control );
		}
	}
}
