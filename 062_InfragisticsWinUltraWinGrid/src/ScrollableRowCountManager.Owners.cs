using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An object whose rows count in the grid's scrollable rows, with a
	/// <see cref="ScrollableRowCountManager"/> keeping the count: the root rows, a row (itself and,
	/// expanded, its child bands) and a row's child band (its rows).
	/// </summary>
	internal interface IExpandableRowManager
	{
		/// <summary>The manager keeping the count of the owner's rows.</summary>
		ScrollableRowCountManager ScrollableRowCountManager { get; }

		/// <summary>The layout the owner is in.</summary>
		UltraGridLayout Layout { get; }

		/// <summary>Called when the owner's count (or a count under it) has to be taken again.</summary>
		void InternalDirtyScrollableRowCountCache();
	}

	/// <summary>
	/// The owners under a manager, taken again from the grid's rows whenever the layout's
	/// <see cref="UltraGridLayout.ScrollableRowCountVersion"/> changed (rows came or went, a row was
	/// expanded or filtered).
	/// </summary>
	internal class ExpandableRowManagersCollection : SubObjectsCollectionBase
	{
		private UltraGridLayout layout;
		private FillOwners fill;
		private ArrayList owners = new ArrayList();
		private int version = -1;

		internal delegate void FillOwners( ArrayList owners );

		internal ExpandableRowManagersCollection( UltraGridLayout layout, FillOwners fill )
		{
			this.layout = layout;
			this.fill = fill;
		}

		/// <summary>True: the owners follow the rows.</summary>
		public override bool IsReadOnly { get { return true; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 0; } }

		/// <summary>The owners, filled again when the layout's version changed.</summary>
		protected override ArrayList List
		{
			get
			{
				if ( this.version != this.layout.ScrollableRowCountVersion )
				{
					this.version = this.layout.ScrollableRowCountVersion;
					this.owners.Clear();
					this.fill( this.owners );
				}
				return this.owners;
			}
		}
	}

	public partial class UltraGridLayout
	{
		private int scrollableRowCountVersion;

		/// <summary>Changes whenever the grid's rows are laid out again, so every scrollable row count is taken again.</summary>
		internal int ScrollableRowCountVersion { get { return this.scrollableRowCountVersion; } }

		/// <summary>Changes when a band turns to or from cards; the grid shows no band as cards, so it stays 0.</summary>
		internal int BandCardViewVersion { get { return 0; } }

		internal void DirtyScrollableRowCounts()
		{
			this.scrollableRowCountVersion++;
		}
	}

	public partial class RowsCollection : IExpandableRowManager
	{
		private ScrollableRowCountManager scrollableRowCountManager;

		/// <summary>The root rows' manager: its count is every scrollable row of the grid.</summary>
		ScrollableRowCountManager IExpandableRowManager.ScrollableRowCountManager
		{
			get
			{
				if ( null == this.scrollableRowCountManager )
				{
					this.scrollableRowCountManager = new ScrollableRowCountManager( null, this, true );
					this.scrollableRowCountManager.InitChildScrollableRowCountManagers( new ExpandableRowManagersCollection( this.band.Layout, new ExpandableRowManagersCollection.FillOwners( this.FillScrollableRows ) ) );
				}
				return this.scrollableRowCountManager;
			}
		}

		UltraGridLayout IExpandableRowManager.Layout { get { return this.band.Layout; } }

		/// <summary>The count lives in the manager; the rows keep none of their own.</summary>
		void IExpandableRowManager.InternalDirtyScrollableRowCountCache()
		{
		}

		internal void FillScrollableRows( ArrayList owners )
		{
			foreach ( UltraGridRow row in this )
				owners.Add( row );
		}
	}

	public partial class UltraGridRow : IExpandableRowManager
	{
		private ScrollableRowCountManager scrollableRowCountManager;
		private Hashtable childBandOwners;

		/// <summary>Whether the row is left out of the grid: its band is hidden or the band's filters take it out.</summary>
		public bool Hidden
		{
			get { return this.band.Hidden || this.IsFilteredOut; }
		}

		/// <summary>Whether the row shows as a card; the grid shows no band as cards.</summary>
		public bool IsCard
		{
			get { return false; }
		}

		/// <summary>The row's child band of the band (the same object each time).</summary>
		internal UltraGridChildBand GetChildBand( UltraGridBand childBand )
		{
			if ( null == this.childBandOwners )
				this.childBandOwners = new Hashtable();
			UltraGridChildBand owner = (UltraGridChildBand)this.childBandOwners[ childBand ];
			if ( null == owner )
			{
				owner = new UltraGridChildBand( this, childBand );
				this.childBandOwners[ childBand ] = owner;
			}
			return owner;
		}

		/// <summary>The row's manager: the row itself, then (expanded) the rows of its child bands.</summary>
		ScrollableRowCountManager IExpandableRowManager.ScrollableRowCountManager
		{
			get
			{
				if ( null == this.scrollableRowCountManager )
				{
					UltraGridRow parentRow = this.ParentRow;
					IExpandableRowManager parent = null == parentRow ? (IExpandableRowManager)this.parentCollection : parentRow.GetChildBand( this.band );
					this.scrollableRowCountManager = new ScrollableRowCountManager( parent.ScrollableRowCountManager, this, this.expanded );
					this.scrollableRowCountManager.InitChildScrollableRowCountManagers( new ExpandableRowManagersCollection( this.Layout, new ExpandableRowManagersCollection.FillOwners( this.FillScrollableChildBands ) ) );
				}
				return this.scrollableRowCountManager;
			}
		}

		/// <summary>The count lives in the manager; the row keeps none of its own.</summary>
		void IExpandableRowManager.InternalDirtyScrollableRowCountCache()
		{
		}

		/// <summary>The row's shown child bands (none in the single-band view style).</summary>
		private void FillScrollableChildBands( ArrayList owners )
		{
			if ( null == this.listObject || ViewStyle.SingleBand == this.Layout.ViewStyle )
				return;
			foreach ( UltraGridBand childBand in this.band.ChildBands )
			{
				if ( !childBand.Hidden )
					owners.Add( this.GetChildBand( childBand ) );
			}
		}
	}

	public partial class UltraGridChildBand : IExpandableRowManager
	{
		private ScrollableRowCountManager scrollableRowCountManager;

		/// <summary>The child band's manager: the parent row's rows of the band.</summary>
		ScrollableRowCountManager IExpandableRowManager.ScrollableRowCountManager
		{
			get
			{
				if ( null == this.scrollableRowCountManager )
				{
					this.scrollableRowCountManager = new ScrollableRowCountManager( ( (IExpandableRowManager)this.parentRow ).ScrollableRowCountManager, this, true );
					this.scrollableRowCountManager.InitChildScrollableRowCountManagers( new ExpandableRowManagersCollection( this.band.Layout, new ExpandableRowManagersCollection.FillOwners( this.FillScrollableRows ) ) );
				}
				return this.scrollableRowCountManager;
			}
		}

		UltraGridLayout IExpandableRowManager.Layout { get { return this.band.Layout; } }

		/// <summary>The count lives in the manager; the child band keeps none of its own.</summary>
		void IExpandableRowManager.InternalDirtyScrollableRowCountCache()
		{
		}

		private void FillScrollableRows( ArrayList owners )
		{
			this.Rows.FillScrollableRows( owners );
		}
	}
}
