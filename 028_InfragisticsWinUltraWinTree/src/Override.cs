using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Settings of the nodes that a node, a nodes collection, a level or the whole tree can give.
	/// Each property left at its default (ShouldSerialize false) defers to the next level up.
	/// </summary>
	public partial class Override : SubObjectBase
	{
		private UltraTree tree;
		private int itemHeight = -1;
		private Size imageSize = Size.Empty;
		private DefaultableBoolean hotTracking = DefaultableBoolean.Default;
		private DefaultableBoolean labelEdit = DefaultableBoolean.Default;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private DefaultableBoolean reserveCheckBoxSpace = DefaultableBoolean.Default;
		private DefaultableBoolean reserveImageSpace = DefaultableBoolean.Default;
		private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;
		private TipStyleNode tipStyleNode = TipStyleNode.Default;
		private NodeDoubleClickAction nodeDoubleClickAction = NodeDoubleClickAction.Default;
		private AllowAutoDragExpand allowAutoDragExpand = AllowAutoDragExpand.Default;
		private UIElementBorderStyle borderStyleNode = UIElementBorderStyle.Default;
		private NodeStyle nodeStyle = NodeStyle.Default;
		private SelectType selectionType = SelectType.Default;
		private SortType sort = SortType.Default;
		private Infragistics.Win.Appearance activeNodeAppearance;
		private Infragistics.Win.Appearance expandedNodeAppearance;
		private Infragistics.Win.Appearance hotTrackingNodeAppearance;
		private Infragistics.Win.Appearance selectedNodeAppearance;
		private Infragistics.Win.Appearance nodeAppearance;
		private UltraTreeColumnSet columnSet;

		/// <summary>Creates settings of nodes, for a tree's Override.</summary>
		public Override()
			: this( null )
		{
		}

		/// <summary>Creates the settings of nodes of the tree (which may be null).</summary>
		public Override( UltraTree tree )
		{
			this.tree = tree;
		}

		internal void Initialize( UltraTree tree )
		{
			this.tree = tree;
		}

		private void Changed( PropertyIds id )
		{
			this.NotifyPropChange( id );
		}

		/// <summary>The height of a node; -1 for the next level's.</summary>
		public int ItemHeight { get { return this.itemHeight; } set { this.itemHeight = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when ItemHeight is set.</summary>
		public bool ShouldSerializeItemHeight() { return this.itemHeight != -1; }

		/// <summary>The size images are drawn in; empty for the next level's.</summary>
		public Size ImageSize { get { return this.imageSize; } set { this.imageSize = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when ImageSize is set.</summary>
		public bool ShouldSerializeImageSize() { return !this.imageSize.IsEmpty; }

		/// <summary>Whether the node under the mouse is drawn hot tracked.</summary>
		public DefaultableBoolean HotTracking { get { return this.hotTracking; } set { this.hotTracking = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when HotTracking is set.</summary>
		public bool ShouldSerializeHotTracking() { return this.hotTracking != DefaultableBoolean.Default; }

		/// <summary>Whether the text of a node can be edited.</summary>
		public DefaultableBoolean LabelEdit { get { return this.labelEdit; } set { this.labelEdit = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when LabelEdit is set.</summary>
		public bool ShouldSerializeLabelEdit() { return this.labelEdit != DefaultableBoolean.Default; }

		/// <summary>Whether the Delete key removes a node.</summary>
		public DefaultableBoolean AllowDelete { get { return this.allowDelete; } set { this.allowDelete = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when AllowDelete is set.</summary>
		public bool ShouldSerializeAllowDelete() { return this.allowDelete != DefaultableBoolean.Default; }

		/// <summary>Whether space for a check box is kept on nodes without one.</summary>
		public DefaultableBoolean ReserveCheckBoxSpace { get { return this.reserveCheckBoxSpace; } set { this.reserveCheckBoxSpace = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when ReserveCheckBoxSpace is set.</summary>
		public bool ShouldSerializeReserveCheckBoxSpace() { return this.reserveCheckBoxSpace != DefaultableBoolean.Default; }

		/// <summary>Whether space for an image is kept on nodes without one.</summary>
		public DefaultableBoolean ReserveImageSpace { get { return this.reserveImageSpace; } set { this.reserveImageSpace = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when ReserveImageSpace is set.</summary>
		public bool ShouldSerializeReserveImageSpace() { return this.reserveImageSpace != DefaultableBoolean.Default; }

		/// <summary>When the expansion indicator shows.</summary>
		public ShowExpansionIndicator ShowExpansionIndicator { get { return this.showExpansionIndicator; } set { this.showExpansionIndicator = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when ShowExpansionIndicator is set.</summary>
		public bool ShouldSerializeShowExpansionIndicator() { return this.showExpansionIndicator != ShowExpansionIndicator.Default; }

		/// <summary>Whether cut off text shows in a tip.</summary>
		public TipStyleNode TipStyleNode { get { return this.tipStyleNode; } set { this.tipStyleNode = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when TipStyleNode is set.</summary>
		public bool ShouldSerializeTipStyleNode() { return this.tipStyleNode != TipStyleNode.Default; }

		/// <summary>What a double click does.</summary>
		public NodeDoubleClickAction NodeDoubleClickAction { get { return this.nodeDoubleClickAction; } set { this.nodeDoubleClickAction = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when NodeDoubleClickAction is set.</summary>
		public bool ShouldSerializeNodeDoubleClickAction() { return this.nodeDoubleClickAction != NodeDoubleClickAction.Default; }

		/// <summary>Whether a node expands while dragged over.</summary>
		public AllowAutoDragExpand AllowAutoDragExpand { get { return this.allowAutoDragExpand; } set { this.allowAutoDragExpand = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when AllowAutoDragExpand is set.</summary>
		public bool ShouldSerializeAllowAutoDragExpand() { return this.allowAutoDragExpand != AllowAutoDragExpand.Default; }

		/// <summary>The border style of a node.</summary>
		public UIElementBorderStyle BorderStyleNode { get { return this.borderStyleNode; } set { this.borderStyleNode = value; this.Changed( PropertyIds.Override ); } }
		/// <summary>True when BorderStyleNode is set.</summary>
		public bool ShouldSerializeBorderStyleNode() { return this.borderStyleNode != UIElementBorderStyle.Default; }

		/// <summary>The style of a node (check box, option button ...).</summary>
		public NodeStyle NodeStyle { get { return this.nodeStyle; } set { this.nodeStyle = value; this.Changed( PropertyIds.Override ); } }

		/// <summary>How nodes are selected.</summary>
		public SelectType SelectionType { get { return this.selectionType; } set { this.selectionType = value; this.Changed( PropertyIds.Override ); } }

		/// <summary>How the nodes are sorted by their text (Default: as the level's or tree's settings say, else not).</summary>
		public SortType Sort { get { return this.sort; } set { this.sort = value; this.Changed( PropertyIds.Override ); } }

		/// <summary>The appearance of the nodes.</summary>
		public Infragistics.Win.Appearance NodeAppearance { get { return this.nodeAppearance ?? ( this.nodeAppearance = new Infragistics.Win.Appearance() ); } set { this.nodeAppearance = value; } }
		/// <summary>True when the nodes have an appearance.</summary>
		public bool HasNodeAppearance { get { return this.nodeAppearance != null; } }

		/// <summary>The appearance of the active node.</summary>
		public Infragistics.Win.Appearance ActiveNodeAppearance { get { return this.activeNodeAppearance ?? ( this.activeNodeAppearance = new Infragistics.Win.Appearance() ); } set { this.activeNodeAppearance = value; } }
		/// <summary>True when the active node has an appearance.</summary>
		public bool HasActiveNodeAppearance { get { return this.activeNodeAppearance != null; } }

		/// <summary>The appearance of an expanded node.</summary>
		public Infragistics.Win.Appearance ExpandedNodeAppearance { get { return this.expandedNodeAppearance ?? ( this.expandedNodeAppearance = new Infragistics.Win.Appearance() ); } set { this.expandedNodeAppearance = value; } }
		/// <summary>True when expanded nodes have an appearance.</summary>
		public bool HasExpandedNodeAppearance { get { return this.expandedNodeAppearance != null; } }

		/// <summary>The appearance of the node under the mouse.</summary>
		public Infragistics.Win.Appearance HotTrackingNodeAppearance { get { return this.hotTrackingNodeAppearance ?? ( this.hotTrackingNodeAppearance = new Infragistics.Win.Appearance() ); } set { this.hotTrackingNodeAppearance = value; } }
		/// <summary>True when the hot tracked node has an appearance.</summary>
		public bool HasHotTrackingNodeAppearance { get { return this.hotTrackingNodeAppearance != null; } }

		/// <summary>The appearance of a selected node.</summary>
		public Infragistics.Win.Appearance SelectedNodeAppearance { get { return this.selectedNodeAppearance ?? ( this.selectedNodeAppearance = new Infragistics.Win.Appearance() ); } set { this.selectedNodeAppearance = value; } }
		/// <summary>True when selected nodes have an appearance.</summary>
		public bool HasSelectedNodeAppearance { get { return this.selectedNodeAppearance != null; } }

		/// <summary>The column set the nodes show their cells in; null for the next level's.</summary>
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
			set
			{
				this.columnSet = value;
				this.Changed( PropertyIds.Override );
				// The nodes are measured again: a node's size comes from its column set.
				if ( null != this.tree )
					this.tree.DirtyMetrics();
			}
		}
		/// <summary>True when ColumnSet is set.</summary>
		public bool ShouldSerializeColumnSet() { return null != this.columnSet; }

		/// <summary>True when any setting is made.</summary>
		internal new bool ShouldSerialize()
		{
			return this.ShouldSerializeItemHeight() || this.ShouldSerializeImageSize() || this.ShouldSerializeHotTracking() ||
				this.ShouldSerializeLabelEdit() || this.ShouldSerializeAllowDelete() || this.ShouldSerializeReserveCheckBoxSpace() ||
				this.ShouldSerializeReserveImageSpace() || this.ShouldSerializeShowExpansionIndicator() || this.ShouldSerializeTipStyleNode() ||
				this.ShouldSerializeNodeDoubleClickAction() || this.ShouldSerializeAllowAutoDragExpand() || this.ShouldSerializeBorderStyleNode() ||
				this.nodeStyle != NodeStyle.Default || this.selectionType != SelectType.Default || this.sort != SortType.Default ||
				this.HasNodeAppearance || this.HasActiveNodeAppearance || this.HasExpandedNodeAppearance ||
				this.HasHotTrackingNodeAppearance || this.HasSelectedNodeAppearance || this.ShouldSerializeColumnSet();
		}

		/// <summary>Puts every setting back to its default.</summary>
		public void Reset()
		{
			this.CloneFrom( new Override( this.tree ) );
		}

		/// <summary>Takes every setting of the source.</summary>
		public void CloneFrom( Override source )
		{
			this.itemHeight = source.itemHeight;
			this.imageSize = source.imageSize;
			this.hotTracking = source.hotTracking;
			this.labelEdit = source.labelEdit;
			this.allowDelete = source.allowDelete;
			this.reserveCheckBoxSpace = source.reserveCheckBoxSpace;
			this.reserveImageSpace = source.reserveImageSpace;
			this.showExpansionIndicator = source.showExpansionIndicator;
			this.tipStyleNode = source.tipStyleNode;
			this.nodeDoubleClickAction = source.nodeDoubleClickAction;
			this.allowAutoDragExpand = source.allowAutoDragExpand;
			this.borderStyleNode = source.borderStyleNode;
			this.nodeStyle = source.nodeStyle;
			this.selectionType = source.selectionType;
			this.nodeAppearance = source.nodeAppearance;
			this.activeNodeAppearance = source.activeNodeAppearance;
			this.expandedNodeAppearance = source.expandedNodeAppearance;
			this.hotTrackingNodeAppearance = source.hotTrackingNodeAppearance;
			this.selectedNodeAppearance = source.selectedNodeAppearance;
			this.columnSet = source.columnSet;
			this.Changed( PropertyIds.Override );
		}
	}
}
