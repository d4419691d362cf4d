using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a header's position changed.</summary>
	public enum PosChanged
	{
		/// <summary>It was moved to another place.</summary>
		Moved = 0,
		/// <summary>It was swapped with another.</summary>
		Swapped = 1,
		/// <summary>It was sized.</summary>
		Sized = 2,
	}

	/// <summary>Whether the user may drag a band's group headers to other places.</summary>
	public enum AllowGroupMoving
	{
		/// <summary>The default: within the band.</summary>
		Default = 0,
		/// <summary>Groups can't be moved.</summary>
		NotAllowed = 1,
		/// <summary>Groups move within their band.</summary>
		WithinBand = 2,
	}

	/// <summary>Handles <see cref="UltraGrid.BeforeGroupPosChanged"/>.</summary>
	public delegate void BeforeGroupPosChangedEventHandler( object sender, BeforeGroupPosChangedEventArgs e );

	/// <summary>Handles <see cref="UltraGrid.AfterGroupPosChanged"/>.</summary>
	public delegate void AfterGroupPosChangedEventHandler( object sender, AfterGroupPosChangedEventArgs e );

	/// <summary>The groups about to take new positions (copies showing their new positions); it can cancel the change.</summary>
	public class BeforeGroupPosChangedEventArgs : CancelEventArgs
	{
		private PosChanged type;
		private GroupHeader[] groups;

		/// <summary>Creates the arguments.</summary>
		public BeforeGroupPosChangedEventArgs( PosChanged type, GroupHeader[] groups )
		{
			this.type = type;
			this.groups = groups;
		}

		/// <summary>How the positions change.</summary>
		public PosChanged PosChanged { get { return this.type; } }

		/// <summary>The headers of the groups in their new positions.</summary>
		public GroupHeader[] Groups { get { return this.groups; } }
	}

	/// <summary>The groups that took new positions.</summary>
	public class AfterGroupPosChangedEventArgs : EventArgs
	{
		private PosChanged type;
		private GroupHeader[] groups;

		/// <summary>Creates the arguments.</summary>
		public AfterGroupPosChangedEventArgs( PosChanged type, GroupHeader[] groups )
		{
			this.type = type;
			this.groups = groups;
		}

		/// <summary>How the positions changed.</summary>
		public PosChanged PosChanged { get { return this.type; } }

		/// <summary>The headers of the moved groups.</summary>
		public GroupHeader[] Groups { get { return this.groups; } }
	}

	public partial class UltraGridOverride
	{
		private AllowGroupMoving allowGroupMoving = AllowGroupMoving.Default;

		/// <summary>Whether the user may drag group headers.</summary>
		public AllowGroupMoving AllowGroupMoving { get { return this.allowGroupMoving; } set { this.allowGroupMoving = value; } }
	}

	public partial class UltraGridLayout
	{
		/// <summary>True while the prototypes of a header move are made.</summary>
		internal bool InBeforePosChanged;

		/// <summary>The column scroll regions.</summary>
		internal ColScrollRegionsCollection GetColScrollRegions( bool create )
		{
			return this.ColScrollRegions;
		}
	}

	public partial class ColScrollRegionsCollection
	{
		/// <summary>The region that holds the x coordinate of the grid's client area (the grid's one region).</summary>
		internal ColScrollRegion GetRegionFromOrigin( int x )
		{
			return null != this.layout.Grid ? this.layout.Grid.ActiveColScrollRegion : null;
		}
	}

	public partial class UltraGridBand
	{
		/// <summary>Whether the band's groups may be dragged: the override's setting, by default within the band.</summary>
		internal AllowGroupMoving AllowGroupMovingResolved
		{
			get { return AllowGroupMoving.Default == this.layout.Override.AllowGroupMoving ? AllowGroupMoving.WithinBand : this.layout.Override.AllowGroupMoving; }
		}

		/// <summary>The band's group headers in their visible order (a new list).</summary>
		internal ArrayList GetOrderedGroupHeadersClone()
		{
			ArrayList groups = new ArrayList( this.Groups );
			groups.Sort( new GroupPositionComparer() );
			ArrayList headers = new ArrayList();
			foreach ( UltraGridGroup group in groups )
				headers.Add( group.Header );
			return headers;
		}

		/// <summary>The band's headers in their visible order: the groups' headers, then the visible columns'.</summary>
		internal HeadersCollection OrderedHeaders
		{
			get
			{
				ArrayList headers = this.GetOrderedGroupHeadersClone();
				foreach ( UltraGridColumn column in this.GetOrderedVisibleColumns() )
					headers.Add( column.Header );
				return new HeadersCollection( headers );
			}
		}

		/// <summary>The groups take the positions of their headers in the list; the moved ones (copies) give their fixed state to the groups they were copied from.</summary>
		internal void SetOrderedGroups( ArrayList orderedGroupHeaders, HeaderBase[] movedHeaders )
		{
			for ( int i = 0; i < orderedGroupHeaders.Count; i++ )
				( (GroupHeader)orderedGroupHeaders[ i ] ).VisiblePosition = i;
			if ( null != movedHeaders )
			{
				foreach ( GroupHeader moved in movedHeaders )
				{
					UltraGridGroup original = moved.Group.GetClonedFromGroup();
					if ( null != original && original != moved.Group )
						original.Header.InternalSetFixed( moved.Fixed );
				}
			}
			this.layout.DirtyGridElement();
		}

		private class GroupPositionComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				UltraGridGroup a = (UltraGridGroup)x;
				UltraGridGroup b = (UltraGridGroup)y;
				int result = a.Header.VisiblePosition.CompareTo( b.Header.VisiblePosition );
				return 0 != result ? result : a.Index.CompareTo( b.Index );
			}
		}
	}

	public partial class UltraGridGroup
	{
		private UltraGridGroup clonedFrom;

		/// <summary>The group's place among the band's groups.</summary>
		public int Index { get { return this.band.Groups.IndexOf( this ); } }

		/// <summary>A copy of the group (for the position events), remembering the group it was copied from.</summary>
		internal UltraGridGroup Clone( PosChanged type, bool copyPosition )
		{
			UltraGridGroup clone = new UltraGridGroup( this.band, this.Key );
			clone.clonedFrom = this;
			clone.width = this.width;
			clone.Header.InternalSetFixed( this.Header.Fixed );
			clone.Header.VisiblePosition = this.Header.VisiblePosition;
			return clone;
		}

		/// <summary>The group a copy was made from; the group itself when it is no copy.</summary>
		internal UltraGridGroup GetClonedFromGroup()
		{
			return null != this.clonedFrom ? this.clonedFrom : this;
		}

		/// <summary>The copy takes the position.</summary>
		internal void SetPositionInfo( PositionInfo positionInfo )
		{
			this.Header.VisiblePosition = positionInfo.VisiblePos;
		}

		internal void ClearClonedFrom()
		{
			this.clonedFrom = null;
		}
	}

	public partial class GroupHeader
	{
		private int visiblePosition = -1;
		private bool isFixed;
		private bool selected;

		/// <summary>The header's place among the band's group headers (by default the group's index).</summary>
		public int VisiblePosition
		{
			get { return this.visiblePosition >= 0 ? this.visiblePosition : this.group.Index; }
			set { this.visiblePosition = value; }
		}

		/// <summary>Whether the group stays in place when the columns scroll.</summary>
		public bool Fixed
		{
			get { return this.isFixed; }
			set { this.InternalSetFixed( value ); }
		}

		internal bool FixedResolved { get { return this.isFixed; } }

		internal void InternalSetFixed( bool value )
		{
			this.isFixed = value;
			if ( !this.group.Band.Layout.InBeforePosChanged && null != this.group.Band.Layout.Grid )
				this.group.Band.Layout.DirtyGridElement();
		}

		/// <summary>Whether the header is selected (selected group headers are dragged together).</summary>
		public bool Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}
	}

	public partial class GroupsCollection
	{
		/// <summary>Adds a group (a copy for the position events) without repainting.</summary>
		internal void Add( UltraGridGroup group )
		{
			this.InternalAdd( group );
		}

		/// <summary>Forgets the copies' originals and empties the collection.</summary>
		internal void ClearClonedGroups()
		{
			foreach ( UltraGridGroup group in this.All )
				group.ClearClonedFrom();
			this.InternalClear();
		}
	}

	public partial class UltraGrid
	{
		/// <summary>Raised before dragged groups take new positions; it can cancel the move.</summary>
		public event BeforeGroupPosChangedEventHandler BeforeGroupPosChanged;

		/// <summary>Raised after groups took new positions.</summary>
		public event AfterGroupPosChangedEventHandler AfterGroupPosChanged;

		internal void FireBeforeGroupPosChanged( BeforeGroupPosChangedEventArgs e )
		{
			BeforeGroupPosChangedEventHandler handler = this.BeforeGroupPosChanged;
			if ( null != handler )
				handler( this, e );
		}

		internal void FireAfterGroupPosChanged( AfterGroupPosChangedEventArgs e )
		{
			AfterGroupPosChangedEventHandler handler = this.AfterGroupPosChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>The strategy of a header drag: a group header's drag moves groups.</summary>
		internal DragStrategy CreateDragStrategy( HeaderBase header )
		{
			if ( null != header && header.IsGroup )
				return new DragStrategyGroup( header.Band, this, this.Selected );
			return null;
		}
	}
}
