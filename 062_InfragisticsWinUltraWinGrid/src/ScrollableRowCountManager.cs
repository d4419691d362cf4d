/*
 * Keeps a tree of cached counts of the rows that can be scrolled to, one manager per row or other
 * expandable owner, and turns a flat scroll position into a row and back. Each manager caches its
 * count, which is its own row plus, when expanded, the counts of its children, and refreshes it
 * lazily when it has been dirtied or when the layout's version numbers have moved. Cache changes
 * are applied as deltas that climb the parent chain, so ancestor counts move along with a child's
 * count. GetScrollableRowAt walks down the tree, and GetScrollableRowCountPosition walks up it.
 */
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinGrid
{
    #region ScrollableRowCountManager

    /// <summary>
    /// Utility class for maintaining scrollable row count of a band / child bands.
    /// </summary>
    public class ScrollableRowCountManager
    {
		#region Private Variables

		/// <summary>
		/// Upward link used for delta propagation, dirtying and position sums; null at the root,
		/// which stops each of those recursions.
		/// </summary>
		private ScrollableRowCountManager parentManager = null;
		/// <summary>
		/// Items are IExpandableRowManager owners rather than managers; each child's manager is
		/// reached through the owner's ScrollableRowCountManager property.
		/// </summary>
		private Infragistics.Shared.SubObjectsCollectionBase childScrollableRowCountManagers = null;
		private IExpandableRowManager owner = null;
		/// <summary>
		/// Cached count, valid only while ScrollableRowCountDirty is false; it changes only through
		/// InternalAdjustScrollableRowCount.
		/// </summary>
		private int s_scrollableRowCount = 0;
		private bool expanded = true;
		private bool scrollableRowCountDirty = true;
		/// <summary>
		/// Layout version snapshots taken at the last recount; if the layout's versions differ, the
		/// cache is stale even when nothing dirtied it explicitly.
		/// </summary>
		private int bandCardViewVersion = 0;
		private int scrollableRowCountVersion = -1;

		#endregion // Private Variables
		#region ScrollableRowCountManager

        /// <summary>
        /// Initializes a new instance of <see cref="ScrollableRowCountManager"/>
        /// </summary>
        /// <param name="parentManager"></param>
        /// <param name="owner"></param>
        /// <param name="expanded"></param>
		internal ScrollableRowCountManager( ScrollableRowCountManager parentManager, IExpandableRowManager owner, bool expanded )
		{
			this.parentManager = parentManager;
			this.owner = owner;
			this.expanded = expanded;
		}

        #endregion // ScrollableRowCountManager.ScrollableRowCountManager

		#region ParentManager

		internal ScrollableRowCountManager ParentManager
		{
			get
			{
				return this.parentManager;
			}
			set
			{
				if ( value != this.parentManager )
				{
					this.parentManager = value;
					this.scrollableRowCountDirty = true;
				}
			}
		}

		#endregion // ParentManager

		#region ChildScrollableRowCountManagers

        /// <summary>
        /// Returns the collection of child managers.
        /// </summary>
		internal Infragistics.Shared.SubObjectsCollectionBase ChildScrollableRowCountManagers
		{
			get
			{
				return this.childScrollableRowCountManagers;
			}
		}

		#endregion // ChildScrollableRowCountManagers

		#region InitChildScrollableRowCountManagers

		internal void InitChildScrollableRowCountManagers( Infragistics.Shared.SubObjectsCollectionBase managersCollection )
		{
			if ( this.childScrollableRowCountManagers != managersCollection )
			{
				this.childScrollableRowCountManagers = managersCollection;
				// A new child collection invalidates this count and every ancestor's count.
				this.InternalDirtyScrollableRowCountHelper( );
			}			
		}

		#endregion // InitChildScrollableRowCountManagers

		#region InternalAdjustScrollableRowCount

		private void InternalAdjustScrollableRowCount( int delta )
		{
			if ( 0 == delta ) 
				return;

			// Card rows never change their own cache or pass a delta upward; parents count a card
			// as one row.
			if ( this.owner is UltraGridRow && ( (UltraGridRow)this.owner ).IsCard )
				return;

			this.s_scrollableRowCount += delta;

			// Example: a child's count goes from 3 to 5, so 2 is added to the parent, the
			// grandparent and so on up to the root.
			if ( null != this.parentManager )
				this.parentManager.InternalAdjustScrollableRowCount( delta );
		}

		#endregion // InternalAdjustScrollableRowCount

		#region ScrollableRowCount

        /// <summary>
        /// Returns the count of rows that are scrollable within this 'object'.
        /// </summary>
		internal int ScrollableRowCount
		{
			get
			{
				if ( this.Hidden )
					return 0;
			
				if ( this.ScrollableRowCountDirty )
				{
					this.scrollableRowCountDirty = false;

					if ( null != this.Layout )
						this.bandCardViewVersion = this.Layout.BandCardViewVersion;
					if ( null != this.Layout )
						this.scrollableRowCountVersion = this.Layout.ScrollableRowCountVersion;

					int count = 0;

					bool isRowCard = false;
					// A row owner counts itself. Example: an expanded row with non-card children
					// counting 2 and 0 and one card child gives 1 + 2 + 0 + 1 = 4.
					if ( this.owner is UltraGridRow )
					{
						isRowCard = ((UltraGridRow)this.owner).IsCard;
						count++;
					}

					if ( this.expanded && ! isRowCard )
					{
						Infragistics.Shared.SubObjectsCollectionBase childManagers = this.ChildScrollableRowCountManagers;
						if ( null != childManagers && childManagers.Count > 0 )
						{
							for ( int i = 0; i < childManagers.Count; i++ )
							{
								ScrollableRowCountManager childManager = ((IExpandableRowManager)childManagers.GetItem( i )).ScrollableRowCountManager;
								if ( null != childManager && ! childManager.Hidden )
								{
									// A card child counts as one row whatever its own cache holds,
									// and its children are not counted.
									if ( childManager.owner is UltraGridRow && ( (UltraGridRow)childManager.owner ).IsCard )
										count++;
									else
										count += childManager.ScrollableRowCount;
								}
							}
						}
					}
				
					// Applied as a delta rather than assigned, so each ancestor's cache receives
					// the same change.
					this.InternalAdjustScrollableRowCount( count - this.s_scrollableRowCount );
				}
				
				return this.s_scrollableRowCount;
			}
		}

		#endregion // ScrollableRowCount

		#region InternalDirtyScrollableRowCountHelper

		internal void InternalDirtyScrollableRowCountHelper( )
		{
			this.scrollableRowCountDirty = true;

			// The owner is told at each level, from this manager up to the root.
			this.owner.InternalDirtyScrollableRowCountCache( );
			if ( null != this.parentManager )
				this.parentManager.InternalDirtyScrollableRowCountHelper( );
		}

		#endregion // InternalDirtyScrollableRowCountHelper

		#region GetScrollableRowCountPosition

		internal int GetScrollableRowCountPosition( )
		{
			if ( null == this.parentManager )
				return 0;

			int ret = 0;
			
			// For a card owner, only its own row is counted here, and siblings are not summed.
			if ( this.owner is UltraGridRow && ((UltraGridRow)this.owner).IsCard )
			{
				if ( ! this.Hidden )
					ret++;
			}
			else
			{
				Infragistics.Shared.SubObjectsCollectionBase siblingManagers = this.parentManager.ChildScrollableRowCountManagers;
				if ( null != siblingManagers )
				{
					for ( int i = 0; i < siblingManagers.Count; i++ )
					{
						// Sibling counts are summed until this owner is reached. A child band
						// owner adds one more, since it comes before its band's rows.
						if ( ((IExpandableRowManager)siblingManagers.GetItem( i )) == this.owner )
						{
							// A child band owner logically preceeds the rows of the band,
							// so add one row for it.
							//
							if (!(this.owner is UltraGridChildBand))
								break;

							ret++;
							break;
						}

						ScrollableRowCountManager siblingManager = ((IExpandableRowManager)siblingManagers.GetItem( i )).ScrollableRowCountManager;
						if ( null != siblingManager )
							ret += siblingManager.ScrollableRowCount;
					}
				}
			}

			// Adding the parent's position recursively gives an offset from the root, which itself
			// returns 0.
			return ret + this.parentManager.GetScrollableRowCountPosition( );
		}

		#endregion // GetScrollableRowCountPosition

		#region GetScrollableRowAt

		internal UltraGridRow GetScrollableRowAt( int position )
		{
			bool isRowCard = false;

			if ( this.Hidden )
				return null;

			if ( this.owner is UltraGridRow )
			{
				// Position 0 is the owner row itself, and the children's positions start after it.
				if ( 0 == position )
					return this.owner as UltraGridRow;

				position--;

				isRowCard = ((UltraGridRow)this.owner).IsCard;
			}

			Infragistics.Shared.SubObjectsCollectionBase childManagers = this.ChildScrollableRowCountManagers;
			if ( null != childManagers && ! isRowCard )
			{
				IExpandableRowManager result = null;
				ScrollableRowCountManager resultManager = null;

				// Find the child that contains the position so we can pass the search
				// down to it.
				//
				for ( int i = 0; i < childManagers.Count; i++ )
				{
					result = (IExpandableRowManager)childManagers.GetItem( i );
					resultManager = result.ScrollableRowCountManager;

					int nearRowCount;
					if ( null != resultManager && ! resultManager.Hidden )
						nearRowCount = ( result is UltraGridRow && ( (UltraGridRow)result ).IsCard ) ? 1 : resultManager.ScrollableRowCount;
					else
						nearRowCount = 0;

					// A child that contributes no rows is cleared so it cannot be returned as the
					// match.
					if ( 0 == nearRowCount )
						result = null;

					// Example: with children counting 3 and 2 and a relative position of 3, the
					// first child is skipped (position becomes 0) and the loop stops at the second
					// child.
					if ( nearRowCount > position )
						break;

					position -= nearRowCount;
				}

				if ( null != result && null != resultManager )
				{
					// A row child at relative position 0 is the row itself; otherwise the search
					// continues inside that child.
					if ( result is UltraGridRow && 0 == position )
						return result as UltraGridRow;
					else
						return (result).ScrollableRowCountManager.GetScrollableRowAt( position );
				}
			}

			return null;
		}

		#endregion // GetScrollableRowAt

		#region ScrollableRowCountDirty

        /// <summary>
        /// Determines if we need to dirty the count for this object.
        /// </summary>
		internal bool ScrollableRowCountDirty
		{
			get
			{
				if ( this.scrollableRowCountDirty )
					return true;

				// A change in either layout version number means the cache must be recomputed.
				if ( null != this.Layout && this.scrollableRowCountVersion != this.Layout.ScrollableRowCountVersion )
					return true;

				if ( null != this.Layout && this.Layout.BandCardViewVersion != this.bandCardViewVersion )
					return true;

				return false;
			}
		}

		#endregion // ScrollableRowCountDirty

		#region Layout

        /// <summary>
        /// Returns layout for this object.
        /// </summary>
		private UltraGridLayout Layout
		{
			get
			{
				if ( null != this.owner )
					return this.owner.Layout;

				return null;
			}
		}

		#endregion // Layout

		#region Hidden

		internal bool Hidden
		{
			get
			{
				// Only a hidden row owner hides a manager; other owners are never hidden here.
				return null != this.owner && this.owner is UltraGridRow && ((UltraGridRow)this.owner).Hidden;
			}
		}

		#endregion // Hidden

		#region Expanded
		
		internal bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				if ( value != this.expanded )
				{
					this.expanded = value;
					if ( this.expanded )
						this.expanded = true;

					// Expanding or collapsing changes how many child rows are counted, so this
					// manager and its ancestors must recount.
					this.InternalDirtyScrollableRowCountHelper( );

					if ( null != this.parentManager )
						this.parentManager.InternalDirtyScrollableRowCountHelper( );
				}
			}
		}

		#endregion // Expanded
	}
		
	#endregion // ScrollableRowCountManager
}
