using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The child nodes of a node, or the root nodes of a tree. Adding a node hooks it (and its
	/// descendants) to the tree and the parent; the tree then lays the visible nodes out again.
	/// </summary>
	public partial class TreeNodesCollection : KeyedSubObjectsCollectionBase
	{
		private UltraTree control;
		private UltraTreeNode parentNode;
		private Override overrideObj;
		private int checkedOptionButtonIndex = -1;

		/// <summary>Creates the child nodes of the parent node (null for the root nodes) of the tree.</summary>
		public TreeNodesCollection( UltraTree control, UltraTreeNode parentNode )
		{
			this.control = control;
			this.parentNode = parentNode;
		}

		/// <summary>The tree.</summary>
		public UltraTree Control { get { return this.control; } }

		internal void SetControl( UltraTree tree )
		{
			this.control = tree;
		}

		/// <summary>The node whose children these are; null for the root nodes.</summary>
		public UltraTreeNode ParentNode { get { return this.parentNode; } }

		/// <summary>False: nodes can be added and removed.</summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity { get { return 5; } }

		/// <summary>The node at the index.</summary>
		public UltraTreeNode this[ int index ] { get { return (UltraTreeNode)this.GetItem( index ); } }

		/// <summary>The node with the key.</summary>
		public UltraTreeNode this[ string key ] { get { return (UltraTreeNode)this.GetItem( key ); } }

		/// <summary>The number of nodes, bound ones included (no node is bound here).</summary>
		internal int ListCount { get { return this.Count; } }

		/// <summary>False: no node of this collection comes from a data source.</summary>
		internal bool IsVerifyBoundNodesInProgress { get { return false; } }

		/// <summary>Brings bound nodes up to date with their data source; these nodes have none.</summary>
		internal void VerifyBoundNodes()
		{
		}

		/// <summary>The node at the index, without bringing bound nodes up to date.</summary>
		internal UltraTreeNode GetNodeWithoutVerification( int index ) { return this[ index ]; }

		/// <summary>The index of the checked option button among these nodes; -1 for none.</summary>
		internal int CheckedOptionButtonIndex
		{
			get { return this.checkedOptionButtonIndex; }
			set { this.checkedOptionButtonIndex = value; }
		}

		/// <summary>The settings for these nodes.</summary>
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
				{
					this.overrideObj = new Override( this.control );
					// A sort set on the nodes' settings puts the nodes in order at once.
					this.overrideObj.SubObjectPropChanged += delegate { this.ApplySort(); this.OnNodesChanged(); };
				}
				return this.overrideObj;
			}
		}

		/// <summary>True when the nodes have their own settings.</summary>
		public bool HasOverride { get { return null != this.overrideObj; } }

		/// <summary>Adds a node with the key and text at the end and returns it.</summary>
		public UltraTreeNode Add( string key, string text )
		{
			UltraTreeNode node = new UltraTreeNode( key, text );
			this.Insert( this.Count, node );
			return node;
		}

		/// <summary>Adds a node with the text at the end and returns it.</summary>
		public UltraTreeNode Add( string text )
		{
			return this.Add( null, text );
		}

		/// <summary>Adds the node at the end.</summary>
		public void Add( UltraTreeNode node )
		{
			this.Insert( this.Count, node );
		}

		/// <summary>Adds the nodes at the end.</summary>
		public void AddRange( UltraTreeNode[] nodes )
		{
			foreach ( UltraTreeNode node in nodes )
				this.Add( node );
		}

		/// <summary>Inserts the node at the index.</summary>
		public void Insert( int index, UltraTreeNode node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( null != this.control && node.Key.Length > 0 )
				this.control.ValidateKeyDoesNotExist( node.Key );

			// The checked option button keeps its node when one is inserted before it.
			if ( index <= this.checkedOptionButtonIndex )
				this.checkedOptionButtonIndex++;

			this.InternalInsert( index, node );
			node.InternalSetOwningControl( this.control, this.parentNode );
			this.ApplySort();
			this.OnNodesChanged();
		}

		/// <summary>Removes the node.</summary>
		public void Remove( UltraTreeNode node )
		{
			int index = this.IndexOf( node );
			if ( index < 0 )
				return;

			// A removed checked option button leaves none checked; one after it keeps its node.
			if ( index == this.checkedOptionButtonIndex )
				this.checkedOptionButtonIndex = -1;
			else if ( index < this.checkedOptionButtonIndex )
				this.checkedOptionButtonIndex--;

			this.InternalRemove( index );
			node.InternalSetOwningControl( null, null );
			this.OnNodesChanged();
		}

		/// <summary>Removes every node.</summary>
		public void Clear()
		{
			foreach ( UltraTreeNode node in this.List.ToArray() )
			{
				this.InternalRemove( this.IndexOf( node ) );
				node.InternalSetOwningControl( null, null );
			}

			this.checkedOptionButtonIndex = -1;
			this.OnNodesChanged();
		}

		/// <summary>Replaces the nodes with clones of the source's nodes.</summary>
		internal void CloneFrom( TreeNodesCollection source )
		{
			this.Clear();
			foreach ( UltraTreeNode node in source )
				this.Add( (UltraTreeNode)node.Clone() );
		}

		/// <summary>
		/// (Called as nodes are inserted and a node expands.) Sorts the nodes by their text as the sort resolved for their level says (the parent
		/// node's override, the level's, then the tree's); unsorted, they keep the order they
		/// were added in.
		/// </summary>
		internal void ApplySort()
		{
			SortType sort = this.SortResolved;
			if ( sort != SortType.Ascending && sort != SortType.Descending )
				return;

			IComparer comparer = this.SortComparerResolved;
			ArrayList list = this.List;
			UltraTreeNode[] nodes = (UltraTreeNode[])list.ToArray( typeof( UltraTreeNode ) );
			string[] texts = new string[ nodes.Length ];
			for ( int i = 0; i < nodes.Length; i++ )
				texts[ i ] = nodes[ i ].Text ?? string.Empty;

			// A stable sort: nodes with the same text keep their order.
			int[] order = new int[ nodes.Length ];
			for ( int i = 0; i < order.Length; i++ )
				order[ i ] = i;
			Array.Sort( order, delegate( int x, int y )
			{
				int result = null != comparer ? comparer.Compare( nodes[ x ], nodes[ y ] ) : string.Compare( texts[ x ], texts[ y ], StringComparison.CurrentCultureIgnoreCase );
				if ( sort == SortType.Descending )
					result = -result;
				return result != 0 ? result : x.CompareTo( y );
			} );

			for ( int i = 0; i < order.Length; i++ )
				list[ i ] = nodes[ order[ i ] ];
		}

		private SortType SortResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.Sort != SortType.Default )
					return this.overrideObj.Sort;

				if ( null != this.parentNode && this.parentNode.HasOverride && this.parentNode.Override.Sort != SortType.Default )
					return this.parentNode.Override.Sort;

				if ( null == this.control )
					return SortType.Default;

				int level = null != this.parentNode ? this.parentNode.Level + 1 : 0;
				if ( this.control.HasNodeLevelOverride( level ) && this.control.NodeLevelOverrides[ level ].Sort != SortType.Default )
					return this.control.NodeLevelOverrides[ level ].Sort;

				return this.control.HasOverride ? this.control.Override.Sort : SortType.Default;
			}
		}

		/// <summary>Lets every node show its expansion indicator again.</summary>
		internal void ResetForceSuppresionOfExpansionIndicator()
		{
			foreach ( UltraTreeNode node in this )
				node.ResetForceSuppresionOfExpansionIndicator();
		}

		/// <summary>Lets the nodes of the level show their expansion indicator again.</summary>
		internal void ResetForceSuppresionOfExpansionIndicator( int level )
		{
			foreach ( UltraTreeNode node in this )
				node.ResetForceSuppresionOfExpansionIndicator( level );
		}

		/// <summary>The parent's node style changed: the children resolve theirs again.</summary>
		internal void ParentNodesStyleResolvedChanged( bool verifyAncestors )
		{
			foreach ( UltraTreeNode node in this )
				node.GetNodeStyleResolved( verifyAncestors );
		}

		/// <summary>A child's node style changed: the parent resolves its own again.</summary>
		internal void ChildNodesStyleResolvedChanged( UltraTreeNode child )
		{
			if ( null != this.parentNode )
				this.parentNode.GetNodeStyleResolved( true );
		}

		private void OnNodesChanged()
		{
			if ( null != this.control )
				this.control.OnNodesChanged();
		}
	}
}
