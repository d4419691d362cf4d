using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Olap;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>
	/// A drop area whose items (hierarchies) can be filtered: it is kept in step with its axis of
	/// the data source, says which elements a drop may place on it and takes an item off again.
	/// </summary>
	public abstract class PivotGridFilterableDropAreaBase
	{
		private readonly UltraPivotGrid control;
		private readonly PivotGridDropAreaItemsCollection items;
		private readonly List<PivotGridDropAreaItem> itemCache = new List<PivotGridDropAreaItem>();

		internal PivotGridFilterableDropAreaBase( UltraPivotGrid control )
		{
			this.control = control;
			this.items = new PivotGridDropAreaItemsCollection( control );
			this.AllowDrop = true;
		}

		internal UltraPivotGrid PivotGrid { get { return this.control; } }

		/// <summary>The text the area shows while it has no item.</summary>
		protected abstract string DefaultText { get; }

		/// <summary>The text the area shows while it has no item.</summary>
		public string Text { get { return this.DefaultText; } }

		internal abstract PropertyIds PropId { get; }

		/// <summary>True when a drop may place the element on the area.</summary>
		public abstract bool AcceptsDrop( ICoreOlapElement element );

		/// <summary>False keeps every drop off the area.</summary>
		public bool AllowDrop { get; set; }

		internal abstract Type ElementType { get; }

		internal abstract void SyncWithDataSource( OlapDataSource dataSource );

		internal abstract bool RemoveItem( PivotGridDropAreaItem item );

		internal abstract UltraPivotGrid.StockImages ImageID { get; }

		/// <summary>The items of the area, in the order of the axis.</summary>
		public PivotGridDropAreaItemsCollection Items { get { return this.items; } }

		internal List<PivotGridDropAreaItem> ItemCache { get { return this.itemCache; } }

		/// <summary>Adds an item for the element to the cache the items are next made from.</summary>
		internal void InsertItem( ICoreOlapElement element )
		{
			this.itemCache.Add( new PivotGridDropAreaFilterableItem( element ) );
		}

		/// <summary>True when the element (or a level of it) is placed on the data source's axis.</summary>
		internal bool IsOnAxis( ICoreOlapElement element, AxisType axisType )
		{
			OlapDataSource dataSource = this.control.OlapData;
			if ( element == null || dataSource == null )
				return false;

			var source = dataSource.DataSourceInternal;
			IList<ICoreOlapElement> axis = axisType == AxisType.Rows ? source.RowAxis : axisType == AxisType.Columns ? source.ColumnAxis : source.Filters;
			// A hierarchy is on the axis also when one of its levels is.
			return axis.Any( e => e.UniqueName == element.UniqueName || ( e is Level && ( (Level)e ).HierarchyUniqueName == element.UniqueName ) );
		}
	}

	/// <summary>
	/// The items of a drop area.
	/// </summary>
	public class PivotGridDropAreaItemsCollection : IEnumerable<PivotGridDropAreaItem>
	{
		private readonly UltraPivotGrid control;
		private readonly List<PivotGridDropAreaItem> items = new List<PivotGridDropAreaItem>();

		internal PivotGridDropAreaItemsCollection( UltraPivotGrid control )
		{
			this.control = control;
		}

		/// <summary>The number of items.</summary>
		public int Count { get { return this.items.Count; } }

		/// <summary>The item at the index.</summary>
		public PivotGridDropAreaItem this[ int index ] { get { return this.items[ index ]; } }

		/// <summary>Removes every item; with notify the grid lays out again.</summary>
		internal void Clear( bool notify )
		{
			this.items.Clear();
			if ( notify )
				this.control.DirtyChildElements();
		}

		/// <summary>Makes the items those of the cache (which is emptied) and lays the grid out again.</summary>
		internal void InitializeFromCache( List<PivotGridDropAreaItem> cache )
		{
			this.items.Clear();
			this.items.AddRange( cache );
			cache.Clear();
			this.control.DirtyChildElements();
		}

		IEnumerator<PivotGridDropAreaItem> IEnumerable<PivotGridDropAreaItem>.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}
}
