using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A column of the details view: the main column shows the items' own values, a sub-item
	/// column one value of each item. A click on its header sorts the items by it.
	/// </summary>
	public abstract class UltraListViewColumnBase : KeyedSubObjectBase
	{
		private UltraListView listView;
		private string text;
		private int width = 100;
		private Sorting sorting = Sorting.None;
		private IComparer sortComparer;
		private ColumnSettingsResolved settingsResolved;

		/// <summary>Creates a column with the key.</summary>
		protected UltraListViewColumnBase( string key )
			: base( key )
		{
		}

		internal void Initialize( UltraListView listView )
		{
			this.listView = listView;
		}

		/// <summary>The list view the column is in.</summary>
		public UltraListView Control { get { return this.listView; } }

		/// <summary>The caption of the column's header; the key when none is set.</summary>
		public string Text
		{
			get { return this.text ?? this.Key; }
			set { this.text = value; this.Dirty(); }
		}

		/// <summary>The width of the column in the details view.</summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = Math.Max( 0, value ); this.Dirty(); }
		}

		/// <summary>The order the items are in while this is the list view's sort column.</summary>
		public Sorting Sorting
		{
			get { return this.sorting; }
			set
			{
				this.sorting = value;
				if ( null != this.listView && this.listView.SortColumn == this )
					this.listView.SortItems();
			}
		}

		/// <summary>
		/// Compares two items in ascending order for this column; when null, the items' values (or
		/// their texts) are compared.
		/// </summary>
		public IComparer SortComparer
		{
			get { return this.sortComparer; }
			set { this.sortComparer = value; }
		}

		/// <summary>The column's settings as resolved for use.</summary>
		public ColumnSettingsResolved SettingsResolved
		{
			get
			{
				if ( null == this.settingsResolved )
					this.settingsResolved = new ColumnSettingsResolved( this );
				return this.settingsResolved;
			}
		}

		/// <summary>True for the main column.</summary>
		internal abstract bool IsMainColumn { get; }

		private void Dirty()
		{
			if ( null != this.listView )
				this.listView.DirtyChildElements();
		}
	}

	/// <summary>A column's settings as resolved for use.</summary>
	public class ColumnSettingsResolved
	{
		private UltraListViewColumnBase column;

		internal ColumnSettingsResolved( UltraListViewColumnBase column )
		{
			this.column = column;
		}

		/// <summary>True for the main column, which shows the items' own values.</summary>
		public bool IsMainColumn { get { return this.column.IsMainColumn; } }

		/// <summary>The editor that shows (and, for the main column, edits) the column's values.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.column.Control.ItemSettingsResolved.Editor; }
		}
	}

	/// <summary>The column of the items' own values, left of the sub-item columns.</summary>
	public class UltraListViewMainColumn : UltraListViewColumnBase
	{
		internal UltraListViewMainColumn()
			: base( "MainColumn" )
		{
		}

		internal override bool IsMainColumn { get { return true; } }
	}

	/// <summary>A column of one value of each item: its sub-item.</summary>
	public class UltraListViewSubItemColumn : UltraListViewColumnBase
	{
		private Type dataType = typeof( string );
		private bool visibleInDetailsView = true;
		private SubItemEditorOwner editorOwner;

		/// <summary>Creates a column with the key.</summary>
		public UltraListViewSubItemColumn( string key )
			: base( key )
		{
		}

		internal override bool IsMainColumn { get { return false; } }

		/// <summary>The type of the column's values.</summary>
		public Type DataType
		{
			get { return this.dataType; }
			set { this.dataType = value ?? typeof( string ); }
		}

		/// <summary>True when the column shows in the details view.</summary>
		public bool VisibleInDetailsView
		{
			get { return this.visibleInDetailsView; }
			set
			{
				this.visibleInDetailsView = value;
				if ( null != this.Control )
					this.Control.DirtyChildElements();
			}
		}

		/// <summary>The position of the column among the sub-item columns.</summary>
		public int Index { get { return null != this.Control ? this.Control.SubItemColumns.IndexOf( this ) : -1; } }

		/// <summary>The owner the column's editor shows the sub-item values through.</summary>
		public SubItemEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new SubItemEditorOwner( this );
				return this.editorOwner;
			}
		}
	}
}
