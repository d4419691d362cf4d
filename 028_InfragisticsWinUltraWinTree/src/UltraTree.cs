using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A tree of nodes: each visible node shows its text on a line of its own, indented under its
	/// parent, with an expansion indicator that expands or collapses it when clicked. The nodes
	/// scroll vertically when they do not fit.
	/// </summary>
	[ToolboxItem( true )]
	public partial class UltraTree : UltraControlBase, ISupportInitialize
	{
		private const int DefaultIndent = 19;

		private UltraTreeUIElement controlElement;
		private TreeNodesCollection nodes;
		private Override overrideObj;
		private NodeLevelOverridesCollection nodeLevelOverrides;
		private VisibleNodesManager visibleNodesManager;
		private AppearanceHolder appearanceHolder;
		private SelectedNodesCollection selectedNodes = new SelectedNodesCollection();
		private Dictionary<string, UltraTreeNode> nodeKeys = new Dictionary<string, UltraTreeNode>( StringComparer.OrdinalIgnoreCase );
		private VScrollBar vScrollBar;
		private UltraTreeNode activeNode;
		private UltraTreeNode hotTrackingNode;
		private UltraTreeNode okToStartTimerNode;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Image expansionIndicatorImageCollapsed;
		private Image expansionIndicatorImageExpanded;
		private int expansionIndicatorPadding;
		private Color imageTransparentColor = Color.Transparent;
		private Color nodeConnectorColor = Color.Empty;
		private Scrollbar scrollable = Scrollbar.Default;
		private ScrollBounds scrollBounds = ScrollBounds.ScrollToLastItem;
		private ViewStyle viewStyle = ViewStyle.Default;
		private UltraTreeDisplayStyle displayStyle = UltraTreeDisplayStyle.Default;
		private ImageList imageList;
		private string pathSeparator = "\\";
		private int indent = -1;
		private int metricsVersion = 1;
		private int borderStyleNodeVersion;
		private int nextHandle;
		private int topIndex;
		private bool hasPainted;
		private bool initializing;
		internal bool dragInProgress;

		/// <summary>Occurs before a node expands; a handler can cancel it.</summary>
		public event BeforeNodeChangedEventHandler BeforeExpand;
		/// <summary>Occurs after a node expanded.</summary>
		public event AfterNodeChangedEventHandler AfterExpand;
		/// <summary>Occurs before a node collapses; a handler can cancel it.</summary>
		public event BeforeNodeChangedEventHandler BeforeCollapse;
		/// <summary>Occurs after a node collapsed.</summary>
		public event AfterNodeChangedEventHandler AfterCollapse;
		/// <summary>Occurs before the check state of a node changes; a handler can cancel it.</summary>
		public event BeforeCheckEventHandler BeforeCheck;
		/// <summary>Occurs after the check state of a node changed.</summary>
		public event AfterNodeChangedEventHandler AfterCheck;
		/// <summary>Occurs after the selected nodes changed.</summary>
		public event AfterNodeSelectEventHandler AfterSelect;
		/// <summary>Occurs before a node's text is edited in a text box; a handler can cancel it.</summary>
		public event BeforeNodeChangedEventHandler BeforeLabelEdit;
		/// <summary>Occurs after the text typed in a node's text box became the node's text.</summary>
		public event AfterNodeChangedEventHandler AfterLabelEdit;
		/// <summary>Occurs after synchronized check boxes took the check state of a node.</summary>
		public event EventHandler<AfterCheckSynchronizationCompleteEventArgs> AfterCheckSynchronizationComplete;

		/// <summary>Creates an empty tree.</summary>
		public UltraTree()
		{
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.visibleNodesManager = new VisibleNodesManager( this );
			this.nodes = new TreeNodesCollection( this, null );

			this.vScrollBar = new VScrollBar();
			this.vScrollBar.Dock = DockStyle.Right;
			this.vScrollBar.Visible = false;
			this.vScrollBar.ValueChanged += delegate { this.TopIndex = this.vScrollBar.Value; };
			this.Controls.Add( this.vScrollBar );
		}

		#region Control element

		/// <summary>The element that draws the tree.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>The element that draws the tree.</summary>
		[Browsable( false )]
		public UltraTreeUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraTreeUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The tree's styling role.</summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraTreeRole( this );
		}

		#endregion Control element

		#region Designer properties

		/// <summary>The appearance of the tree (its back colour shows behind the nodes).</summary>
		public AppearanceBase Appearance
		{
			get { return this.GetAppearanceHolder().Appearance; }
			set
			{
				this.GetAppearanceHolder().Appearance = value;
				this.DirtyMetrics();
			}
		}

		/// <summary>True when the tree has an appearance.</summary>
		[Browsable( false )]
		public bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }

		private AppearanceHolder GetAppearanceHolder()
		{
			if ( null == this.appearanceHolder )
			{
				this.appearanceHolder = new AppearanceHolder();
				this.appearanceHolder.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { this.DirtyMetrics(); };
			}
			return this.appearanceHolder;
		}

		/// <summary>The border of the tree.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.DirtyMetrics(); }
		}

		/// <summary>The image the expansion indicator of a collapsed node shows (a plus box when none).</summary>
		public Image ExpansionIndicatorImageCollapsed
		{
			get { return this.expansionIndicatorImageCollapsed; }
			set { this.expansionIndicatorImageCollapsed = value; this.DirtyMetrics(); }
		}

		/// <summary>The image the expansion indicator of an expanded node shows (a minus box when none).</summary>
		public Image ExpansionIndicatorImageExpanded
		{
			get { return this.expansionIndicatorImageExpanded; }
			set { this.expansionIndicatorImageExpanded = value; this.DirtyMetrics(); }
		}

		/// <summary>Extra space beside the expansion indicator.</summary>
		public int ExpansionIndicatorPadding
		{
			get { return this.expansionIndicatorPadding; }
			set { this.expansionIndicatorPadding = value; this.DirtyMetrics(); }
		}

		/// <summary>The colour drawn transparent in the images.</summary>
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; this.Invalidate(); }
		}

		/// <summary>The colour of the lines joining a node to its parent.</summary>
		public Color NodeConnectorColor
		{
			get { return this.nodeConnectorColor; }
			set { this.nodeConnectorColor = value; this.Invalidate(); }
		}

		/// <summary>When the vertical scroll bar shows.</summary>
		public Scrollbar Scrollable
		{
			get { return this.scrollable; }
			set { this.scrollable = value; this.DirtyMetrics(); }
		}

		/// <summary>How far the tree scrolls down.</summary>
		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set { this.scrollBounds = value; this.DirtyMetrics(); }
		}

		/// <summary>How the nodes are laid out.</summary>
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; this.DirtyMetrics(); this.NotifyPropChange( PropertyIds.ViewStyle ); }
		}

		/// <summary>The look of the tree.</summary>
		public UltraTreeDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; this.DirtyMetrics(); }
		}

		/// <summary>The image list node images given as indexes or keys come from.</summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; this.DirtyMetrics(); }
		}

		/// <summary>The text that separates the node texts in a node's FullPath.</summary>
		public string PathSeparator
		{
			get { return this.pathSeparator; }
			set { this.pathSeparator = value; }
		}

		/// <summary>The indent of each level; -1 for the default.</summary>
		public int Indent
		{
			get { return this.indent; }
			set { this.indent = value; this.DirtyMetrics(); }
		}

		#endregion Designer properties

		#region ISupportInitialize

		/// <summary>The designer starts setting properties.</summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>The designer finished setting properties: the tree is laid out.</summary>
		public void EndInit()
		{
			this.initializing = false;
			this.DirtyMetrics();
		}

		#endregion ISupportInitialize

		#region Nodes and settings

		/// <summary>The root nodes.</summary>
		[Browsable( false )]
		public TreeNodesCollection Nodes { get { return this.nodes; } }

		/// <summary>The settings of all nodes.</summary>
		public Override Override
		{
			get
			{
				if ( null == this.overrideObj )
					this.Override = new Override( this );
				return this.overrideObj;
			}
			set
			{
				if ( null != this.overrideObj )
					this.overrideObj.SubObjectPropChanged -= this.OnOverridePropChanged;
				this.overrideObj = value;
				if ( null != value )
				{
					value.Initialize( this );
					value.SubObjectPropChanged += this.OnOverridePropChanged;
				}
				this.DirtyMetrics();
			}
		}

		private void OnOverridePropChanged( PropChangeInfo propChange )
		{
			this.DirtyMetrics();
		}

		/// <summary>True when the tree has node settings.</summary>
		[Browsable( false )]
		public bool HasOverride { get { return null != this.overrideObj; } }

		/// <summary>The settings of the nodes of each level (index = level).</summary>
		[Browsable( false )]
		public NodeLevelOverridesCollection NodeLevelOverrides
		{
			get
			{
				if ( null == this.nodeLevelOverrides )
					this.nodeLevelOverrides = new NodeLevelOverridesCollection( this );
				return this.nodeLevelOverrides;
			}
		}

		/// <summary>True when the level has settings of its own.</summary>
		public bool HasNodeLevelOverride( int level )
		{
			return null != this.nodeLevelOverrides && level >= 0 && level < this.nodeLevelOverrides.Count && null != this.nodeLevelOverrides[ level ];
		}

		/// <summary>The selected nodes.</summary>
		[Browsable( false )]
		public SelectedNodesCollection SelectedNodes { get { return this.selectedNodes; } }

		/// <summary>The active node.</summary>
		[Browsable( false )]
		public UltraTreeNode ActiveNode
		{
			get { return this.activeNode; }
			set { this.SetActiveNode( value ); }
		}

		internal void SetActiveNode( UltraTreeNode node )
		{
			this.SetActiveNode( node, true );
		}

		internal void SetActiveNode( UltraTreeNode node, bool scrollIntoView )
		{
			if ( node == this.activeNode )
				return;

			this.activeNode = node;
			if ( null != node && scrollIntoView )
				this.ScrollNodeIntoView( node, false );
			this.UIElement.DirtyChildElements( true );
			this.OnAfterActivate( node );
		}

		/// <summary>The node under the mouse.</summary>
		[Browsable( false )]
		public UltraTreeNode HotTrackingNode { get { return this.hotTrackingNode; } }

		internal void SetHotTrackingNode( UltraTreeNode node )
		{
			if ( node != this.hotTrackingNode )
			{
				this.hotTrackingNode = node;
				if ( this.HotTrackingResolved )
					this.UIElement.DirtyChildElements( true );
			}
		}

		internal VisibleNodesManager VisibleNodesManager { get { return this.visibleNodesManager; } }

		/// <summary>The nodes shown, top to bottom.</summary>
		internal List<UltraTreeNode> VisibleNodesArray { get { return this.visibleNodesManager.VisibleNodes; } }

		/// <summary>The first node shown.</summary>
		[Browsable( false )]
		public UltraTreeNode FirstVisibleNode
		{
			get
			{
				List<UltraTreeNode> shown = this.VisibleNodesArray;
				return shown.Count == 0 ? null : shown[ 0 ];
			}
		}

		/// <summary>The node at the top of the view.</summary>
		[Browsable( false )]
		public UltraTreeNode TopNode
		{
			get
			{
				List<UltraTreeNode> shown = this.VisibleNodesArray;
				return shown.Count == 0 ? null : shown[ Math.Min( this.topIndex, shown.Count - 1 ) ];
			}
			set
			{
				this.TopIndex = null == value ? 0 : Math.Max( 0, value.VisibleIndex );
			}
		}

		private int TopIndex
		{
			get { return this.topIndex; }
			set
			{
				value = Math.Max( 0, Math.Min( value, this.MaxTopIndex ) );
				if ( value != this.topIndex )
				{
					this.topIndex = value;
					if ( this.vScrollBar.Value != value && value <= this.vScrollBar.Maximum )
						this.vScrollBar.Value = value;
					this.UIElement.DirtyChildElements( true );
				}
			}
		}

		// The highest top index: the last node at the top, or with ScrollToFill the top index
		// that puts the last node at the bottom of the view.
		private int MaxTopIndex
		{
			get
			{
				List<UltraTreeNode> shown = this.VisibleNodesArray;
				if ( shown.Count == 0 )
					return 0;

				if ( this.scrollBounds != ScrollBounds.ScrollToFill )
					return shown.Count - 1;

				int height = this.ViewableArea.Height;
				int i = shown.Count - 1;
				for ( ; i > 0; i-- )
				{
					height -= shown[ i ].Size.Height;
					if ( height < shown[ i - 1 ].Size.Height )
						break;
				}
				return Math.Max( 0, i );
			}
		}

		/// <summary>Checks no node of the tree has the key.</summary>
		internal void ValidateKeyDoesNotExist( string key )
		{
			if ( !string.IsNullOrEmpty( key ) && this.nodeKeys.ContainsKey( key ) )
				throw new ArgumentException( "A node with the key '" + key + "' is already in the tree.", "key" );
		}

		/// <summary>Notes the node's key (and with includeDescendants its descendants' keys).</summary>
		internal void AddNodeKey( UltraTreeNode node, bool includeDescendants )
		{
			if ( node.Key.Length > 0 )
				this.nodeKeys[ node.Key ] = node;

			if ( includeDescendants && node.HasNodes )
				foreach ( UltraTreeNode child in node.Nodes )
					this.AddNodeKey( child, true );
		}

		/// <summary>Forgets the node's key (and with includeDescendants its descendants' keys).</summary>
		internal void RemoveNodeKey( UltraTreeNode node, bool includeDescendants )
		{
			UltraTreeNode known;
			if ( node.Key.Length > 0 && this.nodeKeys.TryGetValue( node.Key, out known ) && known == node )
				this.nodeKeys.Remove( node.Key );

			if ( includeDescendants && node.HasNodes )
				foreach ( UltraTreeNode child in node.Nodes )
					this.RemoveNodeKey( child, true );
		}

		/// <summary>The node with the key anywhere in the tree; null when there is none.</summary>
		public UltraTreeNode GetNodeByKey( string key )
		{
			UltraTreeNode node;
			return null != key && this.nodeKeys.TryGetValue( key, out node ) ? node : null;
		}

		/// <summary>Nodes were added or removed: the tree is laid out again.</summary>
		internal void OnNodesChanged()
		{
			if ( null != this.activeNode && this.activeNode.Control != this )
				this.activeNode = null;
			if ( null != this.hotTrackingNode && this.hotTrackingNode.Control != this )
				this.hotTrackingNode = null;
			this.selectedNodes.RemoveNodesNotIn( this );

			this.visibleNodesManager.IsDirty = true;
			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>Selects or deselects the node (deselecting the others, and activating it, when it is selected alone).</summary>
		internal void InternalSelectItem( UltraTreeNode node, bool selectSingle, bool value )
		{
			if ( value && selectSingle )
			{
				foreach ( UltraTreeNode other in this.selectedNodes.ToArray() )
				{
					if ( other != node )
					{
						other.InternalSelect( false );
						this.selectedNodes.InternalRemove( other );
					}
				}
			}

			bool wasSelected = Array.IndexOf( this.selectedNodes.ToArray(), node ) >= 0;
			node.InternalSelect( value );
			if ( value )
				this.selectedNodes.InternalAdd( node );
			else
				this.selectedNodes.InternalRemove( node );

			// The node selected alone becomes the active node.
			if ( value && selectSingle )
				this.SetActiveNode( node );

			this.UIElement.DirtyChildElements( true );

			if ( wasSelected != value )
				this.FireEvent( TreeEventIds.AfterSelect, new SelectEventArgs( this.selectedNodes ) );
		}

		/// <summary>The tree's selection handling: one node at a time unless the override says otherwise.</summary>
		internal UltraTree GetSelectionManagerInternal()
		{
			return this;
		}

		/// <summary>How the item is selected.</summary>
		internal ISelectionStrategy GetSelectionStrategy( ISelectableItem item )
		{
			UltraTreeNode node = item as UltraTreeNode;
			SelectType type = null != node ? node.SelectionTypeResolved : SelectType.Single;
			return new TreeSelectionStrategy( type != SelectType.Extended && type != SelectType.ExtendedAutoDrag );
		}

		private class TreeSelectionStrategy : ISelectionStrategy
		{
			private bool single;
			internal TreeSelectionStrategy( bool single ) { this.single = single; }
			public bool IsSingleSelect { get { return this.single; } }
		}

		#endregion Nodes and settings

		#region Resolved settings

		/// <summary>The indent of each level.</summary>
		internal int IndentResolved
		{
			get
			{
				if ( this.indent >= 0 )
					return this.indent;

				return Math.Max( DefaultIndent, this.ExpansionIndicatorSizeResolved.Width + this.expansionIndicatorPadding );
			}
		}

		/// <summary>The size of the expansion indicator: its image's, or a 9 pixel box.</summary>
		internal Size ExpansionIndicatorSizeResolved
		{
			get
			{
				Image image = this.expansionIndicatorImageCollapsed ?? this.expansionIndicatorImageExpanded;
				return null != image ? image.Size : new Size( 9, 9 );
			}
		}

		/// <summary>True when root nodes are indented (room for their expansion indicators).</summary>
		internal bool ShouldIndentRootLevel { get { return !this.IsViewStyleOutlookExpress; } }

		/// <summary>True for the Outlook Express view style.</summary>
		internal bool IsViewStyleOutlookExpress { get { return this.viewStyle == ViewStyle.OutlookExpress; } }

		/// <summary>The node height of the tree's override; -1 for each node's own.</summary>
		internal int ItemHeightResolved { get { return this.HasOverride && this.overrideObj.ShouldSerializeItemHeight() ? this.overrideObj.ItemHeight : -1; } }

		internal ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator() ? this.overrideObj.ShowExpansionIndicator : ShowExpansionIndicator.CheckOnDisplay; }
		}

		internal bool HotTrackingResolved { get { return this.HasOverride && this.overrideObj.HotTracking == DefaultableBoolean.True; } }

		internal bool LabelEditResolved { get { return this.HasOverride && this.overrideObj.LabelEdit == DefaultableBoolean.True; } }

		internal bool AllowDeleteResolved { get { return this.HasOverride && this.overrideObj.AllowDelete == DefaultableBoolean.True; } }

		internal bool ReserveCheckBoxSpaceResolved { get { return this.HasOverride && this.overrideObj.ReserveCheckBoxSpace == DefaultableBoolean.True; } }

		internal bool ReserveImageSpaceResolved { get { return this.HasOverride && this.overrideObj.ReserveImageSpace == DefaultableBoolean.True; } }

		internal NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction() ? this.overrideObj.NodeDoubleClickAction : NodeDoubleClickAction.ToggleExpansion; }
		}

		internal AllowAutoDragExpand AllowAutoDragExpandResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand() ? this.overrideObj.AllowAutoDragExpand : AllowAutoDragExpand.ExpandOnDragHover; }
		}

		internal TipStyleNode TipStyleNodeResolved
		{
			get { return this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode() ? this.overrideObj.TipStyleNode : TipStyleNode.Show; }
		}

		internal UltraTreeDisplayStyle DisplayStyleResolved
		{
			get { return this.displayStyle == UltraTreeDisplayStyle.Default ? UltraTreeDisplayStyle.Standard : this.displayStyle; }
		}

		/// <summary>
		/// The node border style of the tree's override; when it sets none, Default, or with
		/// useDefault the default: a solid border around nodes showing columns, else none.
		/// </summary>
		internal UIElementBorderStyle GetResolvedBorderStyleNode( bool useDefault, bool? showColumns )
		{
			if ( this.HasOverride && this.overrideObj.ShouldSerializeBorderStyleNode() )
				return this.overrideObj.BorderStyleNode;
			if ( !useDefault )
				return UIElementBorderStyle.Default;
			return showColumns == true ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
		}

		/// <summary>Changes when a setting changes the node borders, so nodes resolve theirs again.</summary>
		internal int BorderStyleNodeVersion { get { return this.borderStyleNodeVersion; } }

		/// <summary>Changes when a setting changes the node sizes, so nodes measure themselves again.</summary>
		internal int MetricsVersion { get { return this.metricsVersion; } }

		/// <summary>The size of the images left of a node's text.</summary>
		internal Size LeftImagesSize { get { return new Size( 16, 16 ); } }

		/// <summary>The size of the images right of a node's text.</summary>
		internal Size RightImagesSize { get { return new Size( 16, 16 ); } }

		/// <summary>The space between images.</summary>
		internal int ImagePadding { get { return 2; } }

		/// <summary>The size as touch mode shows it (this tree has no touch mode).</summary>
		internal Size AdjustForTouchMode( Size size )
		{
			return size;
		}

		internal void DirtyMetrics()
		{
			if ( this.initializing )
				return;

			this.metricsVersion++;
			this.borderStyleNodeVersion++;
			this.visibleNodesManager.IsDirty = true;
			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>The font changed: nodes measure themselves again.</summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.DirtyMetrics();
		}

		#endregion Resolved settings

		#region Scrolling and layout

		/// <summary>The area the nodes are shown in: inside the borders, left of the scroll bar.</summary>
		internal Rectangle ViewableArea
		{
			get
			{
				Rectangle rect = this.UIElement.RectInsideBorders;
				if ( this.vScrollBar.Visible )
					rect.Width = Math.Max( 0, rect.Width - this.vScrollBar.Width );
				return rect;
			}
		}

		/// <summary>The position of a scroll bar: the top node's index; 0 for the horizontal one, which does not scroll.</summary>
		internal int GetScrollPosition( ScrollBarType type )
		{
			return type == ScrollBarType.vertical ? this.topIndex : 0;
		}

		/// <summary>The vertical scroll position.</summary>
		internal int VScrollPosition { get { return this.topIndex; } }

		/// <summary>The tree, which scrolls itself.</summary>
		internal UltraTree ScrollbarControl { get { return this; } }

		/// <summary>Scrolls so the node (and with includeChildNodes its shown children, as far as they fit) is in view.</summary>
		internal void ScrollNodeIntoView( UltraTreeNode node, bool includeChildNodes )
		{
			if ( null == node || node.VisibleIndex < 0 )
				return;

			int index = node.VisibleIndex;
			if ( index < this.topIndex )
			{
				this.TopIndex = index;
				return;
			}

			List<UltraTreeNode> shown = this.VisibleNodesArray;
			int last = index;
			if ( includeChildNodes && node.Expanded )
				last = node.LastVisibleNode.VisibleIndex;

			int height = this.ViewableArea.Height;
			int top = last;
			int used = shown[ top ].Size.Height;
			while ( top > index && used + shown[ top - 1 ].Size.Height <= height )
				used += shown[ --top ].Size.Height;
			while ( top > this.topIndex && used + shown[ top - 1 ].Size.Height <= height )
				used += shown[ --top ].Size.Height;

			if ( top > this.topIndex )
				this.TopIndex = top;
		}

		/// <summary>Shows the scroll bar when the nodes do not fit (or as Scrollable says) and sets its range.</summary>
		internal void VerifyScrollBar()
		{
			List<UltraTreeNode> shown = this.VisibleNodesArray;
			int total = 0;
			foreach ( UltraTreeNode node in shown )
				total += node.Size.Height;

			Rectangle inside = this.UIElement.RectInsideBorders;
			bool show = this.scrollable == Scrollbar.Show ||
				( this.scrollable != Scrollbar.Hide && total > inside.Height );

			if ( show != this.vScrollBar.Visible )
				this.vScrollBar.Visible = show;

			if ( this.topIndex > this.MaxTopIndex )
				this.topIndex = this.MaxTopIndex;

			if ( show )
			{
				int max = this.MaxTopIndex;
				this.vScrollBar.Minimum = 0;
				this.vScrollBar.LargeChange = 1;
				this.vScrollBar.SmallChange = 1;
				this.vScrollBar.Maximum = max;
				this.vScrollBar.Enabled = max > 0;
				this.vScrollBar.Value = Math.Min( this.topIndex, max );
			}

			this.visibleNodesManager.IsScrollSizeDirty = false;
		}

		/// <summary>The wheel scrolls three nodes a notch.</summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );
			if ( this.vScrollBar.Visible )
				this.TopIndex -= Math.Sign( e.Delta ) * 3;
		}

		/// <summary>True once the tree painted, so node rectangles are known.</summary>
		internal bool HasPainted { get { return this.hasPainted; } }

		/// <summary>Paints the tree.</summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			this.hasPainted = true;
			base.OnPaint( e );
		}

		#endregion Scrolling and layout

		#region Events

		/// <summary>Raises the event with the given id.</summary>
		internal void FireEvent( TreeEventIds id, EventArgs e )
		{
			switch ( id )
			{
				case TreeEventIds.BeforeExpand:
					if ( null != this.BeforeExpand ) this.BeforeExpand( this, (CancelableNodeEventArgs)e );
					break;
				case TreeEventIds.AfterExpand:
					if ( null != this.AfterExpand ) this.AfterExpand( this, (NodeEventArgs)e );
					break;
				case TreeEventIds.BeforeCollapse:
					if ( null != this.BeforeCollapse ) this.BeforeCollapse( this, (CancelableNodeEventArgs)e );
					break;
				case TreeEventIds.AfterCollapse:
					if ( null != this.AfterCollapse ) this.AfterCollapse( this, (NodeEventArgs)e );
					break;
				case TreeEventIds.BeforeCheck:
					if ( null != this.BeforeCheck ) this.BeforeCheck( this, (BeforeCheckEventArgs)e );
					break;
				case TreeEventIds.AfterCheck:
					this.Invalidate();
					if ( null != this.AfterCheck ) this.AfterCheck( this, (NodeEventArgs)e );
					break;
				case TreeEventIds.AfterSelect:
					if ( null != this.AfterSelect ) this.AfterSelect( this, (SelectEventArgs)e );
					break;
				case TreeEventIds.BeforeLabelEdit:
					if ( null != this.BeforeLabelEdit ) this.BeforeLabelEdit( this, (CancelableNodeEventArgs)e );
					break;
				case TreeEventIds.AfterLabelEdit:
					if ( null != this.AfterLabelEdit ) this.AfterLabelEdit( this, (NodeEventArgs)e );
					break;
			}
		}

		internal void OnAfterCheckSynchronizationComplete( AfterCheckSynchronizationCompleteEventArgs e )
		{
			if ( null != this.AfterCheckSynchronizationComplete )
				this.AfterCheckSynchronizationComplete( this, e );
		}

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childId )
		{
			if ( this.IsHandleCreated )
				this.AccessibilityNotifyClients( accEvent, childId );
		}

		internal void RaiseUIAutomationPropertyChangedEventInternal( AutomationPropertyIds propertyId, object oldValue, object newValue, IRawElementProviderFragment provider )
		{
			this.RaiseUIAutomationPropertyChangedEvent( propertyId, oldValue, newValue, provider );
		}

		#endregion Events

		#region Keys

		private TreeKeyActionMappings keyActionMappings;

		/// <summary>The keys the tree acts on, with the state each needs.</summary>
		[Browsable( false )]
		public TreeKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new TreeKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>The state of the active node the key mappings are matched against.</summary>
		internal UltraTreeState CurrentState
		{
			get
			{
				UltraTreeNode node = this.activeNode;
				if ( null == node )
					return 0;

				UltraTreeState state = 0;
				if ( node.IsEditing )
					state |= UltraTreeState.InEdit;
				if ( node.HasExpansionIndicator && !node.Expanded )
					state |= UltraTreeState.NodeExpandable;
				if ( node.Expanded )
					state |= UltraTreeState.NodeExpanded;
				if ( node.HasVisibleNodes )
					state |= UltraTreeState.NodeHasChildren;
				if ( null != node.Parent )
					state |= UltraTreeState.NodeChild;
				if ( node.IsStyleCheckBox )
					state |= UltraTreeState.IsCheckbox;
				if ( node.IsStyleOptionButton )
					state |= UltraTreeState.IsOptionButton;
				// The active node scrolled out of view shows no focus rectangle: Ctrl and the
				// arrow and page keys scroll the tree instead of moving it.
				if ( !node.IsInView )
					state |= UltraTreeState.NoFocusRect;
				return state;
			}
		}

		/// <summary>Runs the action of a key on the active node; true when it did something.</summary>
		internal bool PerformAction( UltraTreeAction action, bool shiftKeyDown, bool ctlKeyDown )
		{
			UltraTreeNode node = this.activeNode;
			if ( null == node )
				return false;

			List<UltraTreeNode> shown = this.VisibleNodesArray;
			switch ( action )
			{
				case UltraTreeAction.NextNode:
					return this.ActivateAndSelect( node.GetNextVisibleNode( false ) );
				case UltraTreeAction.PrevNode:
					return this.ActivateAndSelect( node.GetPrevVisibleNode( false ) );
				case UltraTreeAction.ParentNode:
					return this.ActivateAndSelect( node.Parent );
				case UltraTreeAction.FirstNode:
					return this.ActivateAndSelect( this.FirstVisibleNode );
				case UltraTreeAction.LastNode:
					return this.ActivateAndSelect( shown.Count == 0 ? null : shown[ shown.Count - 1 ] );
				case UltraTreeAction.PageUp:
				case UltraTreeAction.PageDown:
					return this.ActivateAndSelect( this.GetPageNode( node, action == UltraTreeAction.PageDown ) );
				case UltraTreeAction.PrevNodeNoSelect:
					return this.Activate( node.GetPrevVisibleNode( false ) );
				case UltraTreeAction.NextNodeNoSelect:
					return this.Activate( node.GetNextVisibleNode( false ) );
				case UltraTreeAction.FirstNodeNoSelect:
					return this.Activate( this.FirstVisibleNode );
				case UltraTreeAction.LastNodeNoSelect:
					return this.Activate( shown.Count == 0 ? null : shown[ shown.Count - 1 ] );
				case UltraTreeAction.PageUpNoSelect:
				case UltraTreeAction.PageDownNoSelect:
					return this.Activate( this.GetPageNode( node, action == UltraTreeAction.PageDownNoSelect ) );
				case UltraTreeAction.ScrollUp:
					this.TopIndex--;
					return true;
				case UltraTreeAction.ScrollDown:
					this.TopIndex++;
					return true;
				case UltraTreeAction.ScrollTop:
					this.TopIndex = 0;
					return true;
				case UltraTreeAction.ScrollBottom:
					this.TopIndex = this.MaxTopIndex;
					return true;
				case UltraTreeAction.ScrollPageUp:
					this.TopIndex -= this.NodesInView;
					return true;
				case UltraTreeAction.ScrollPageDown:
					this.TopIndex += this.NodesInView;
					return true;
				case UltraTreeAction.ExpandAllNode:
					node.ExpandAll();
					return true;
				case UltraTreeAction.ExpandNode:
					node.Expanded = true;
					return true;
				case UltraTreeAction.CollapseNode:
					node.Expanded = false;
					return true;
				case UltraTreeAction.ToggleSelection:
					node.Selected = !node.Selected;
					return true;
				case UltraTreeAction.ClearAllSelectedNodes:
					foreach ( UltraTreeNode selected in this.selectedNodes.ToArray() )
					{
						if ( selected != node )
							selected.Selected = false;
					}
					return true;
				case UltraTreeAction.SelectActiveNode:
					node.Selected = true;
					return true;
				case UltraTreeAction.ToggleCheckbox:
					node.CheckedState = node.NewCheckValue;
					return true;
				case UltraTreeAction.CheckOptionButton:
					// Reading the state first takes the collection's checked button into the node's.
					if ( node.CheckedState != CheckState.Checked )
						node.CheckedState = CheckState.Checked;
					return true;
				case UltraTreeAction.DeleteNodes:
					return this.DeleteSelectedNodes( node );
				case UltraTreeAction.EnterEditMode:
					node.BeginEdit( false );
					return node.IsEditing;
				case UltraTreeAction.ExitEditMode:
				case UltraTreeAction.ExitEditModeAndSave:
					node.EndEdit( action == UltraTreeAction.ExitEditMode );
					return true;
			}
			return false;
		}

		private bool ActivateAndSelect( UltraTreeNode node )
		{
			if ( null == node )
				return false;
			this.ActiveNode = node;
			node.Selected = true;
			return true;
		}

		private bool Activate( UltraTreeNode node )
		{
			if ( null == node )
				return false;
			this.ActiveNode = node;
			return true;
		}

		// The number of nodes shown whole from the top node down; at least one.
		private int NodesInView
		{
			get
			{
				List<UltraTreeNode> shown = this.VisibleNodesArray;
				int height = this.ViewableArea.Height;
				int count = 0;
				for ( int i = this.topIndex; i < shown.Count && height >= shown[ i ].Size.Height; i++, count++ )
					height -= shown[ i ].Size.Height;
				return Math.Max( 1, count );
			}
		}

		// The node a page key moves to: the last (first) node in view, or from that node or one
		// beyond it the node a page further down (up).
		private UltraTreeNode GetPageNode( UltraTreeNode node, bool down )
		{
			List<UltraTreeNode> shown = this.VisibleNodesArray;
			int page = this.NodesInView;
			int index = node.VisibleIndex;
			int target = down ? this.topIndex + page - 1 : this.topIndex;
			if ( down ? index >= target : index <= target )
				target = index + ( down ? 1 : -1 ) * Math.Max( 1, page - 1 );
			return shown.Count == 0 ? null : shown[ Math.Max( 0, Math.Min( shown.Count - 1, target ) ) ];
		}

		// Removes the selected nodes whose delete settings allow it; when the active node went with
		// them, the next node left (or the previous one when none follows) becomes the active node,
		// as when an active node is hidden. True when a node was removed.
		private bool DeleteSelectedNodes( UltraTreeNode node )
		{
			UltraTreeNode[] shown = this.VisibleNodesArray.ToArray();
			int index = node.VisibleIndex;
			bool deleted = false;
			foreach ( UltraTreeNode selected in this.selectedNodes.ToArray() )
			{
				if ( selected.Control == this && selected.AllowDeleteResolved )
				{
					selected.Remove();
					deleted = true;
				}
			}

			if ( null == this.activeNode )
			{
				UltraTreeNode next = null;
				for ( int i = index + 1; i < shown.Length && null == next; i++ )
					next = shown[ i ].Control == this ? shown[ i ] : null;
				for ( int i = index - 1; i >= 0 && null == next; i-- )
					next = shown[ i ].Control == this ? shown[ i ] : null;
				this.ActivateAndSelect( next );
			}
			return deleted;
		}

		/// <summary>The arrow keys are the tree's.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey( keyData );
		}

		#endregion Keys

		#region Editing and mouse timer

		/// <summary>The text box a node's text is edited in.</summary>
		internal LabelEditBox LabelEditNode { get { return this.labelEditBox; } }

		private LabelEditBox labelEditBox = LabelEditBox.Inactive;

		/// <summary>False: the tree shows no node property editor.</summary>
		internal bool IsOnNodePropertyEditor { get { return this.isOnNodePropertyEditor; } set { this.isOnNodePropertyEditor = value; } }

		/// <summary>False: no cell is edited.</summary>
		internal bool IsCellInEditMode { get { return false; } }

		/// <summary>The active cell; none, as nodes show no cells here.</summary>
		internal UltraTreeNodeCell ActiveCell { get { return null; } }

		/// <summary>The owner an editor asks for the node's value; the tree.</summary>
		internal object EditorOwner { get { return this; } }

		/// <summary>
		/// Starts editing the node's text (when its label edit allows it, unless ignoreLabelEdit and
		/// BeforeLabelEdit does not cancel it) in a text box over the text; its keys go through the
		/// key mappings, so Enter takes the text and Escape drops it.
		/// </summary>
		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit )
		{
			if ( !ignoreLabelEdit && !node.LabelEditResolved )
				return false;

			CancelableNodeEventArgs e = new CancelableNodeEventArgs( node );
			this.FireEvent( TreeEventIds.BeforeLabelEdit, e );
			if ( e.Cancel )
				return false;

			this.UIElement.VerifyChildElements( true );
			Rectangle rect = node.TextRectangle;
			TextBox box = new TextBox();
			box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			box.Font = this.Font;
			box.Text = node.Text;
			box.Bounds = new Rectangle( rect.X, rect.Y, Math.Max( rect.Width, 20 ), rect.Height );
			box.KeyDown += delegate( object sender, KeyEventArgs ke ) { this.UIElement.ProcessKeyDown( ke ); };
			this.Controls.Add( box );
			box.SelectAll();
			box.Focus();
			this.labelEditBox = new LabelEditBox( box );
			return true;
		}

		/// <summary>Ends editing the node's text: unless cancelled the typed text becomes the node's text (then AfterLabelEdit).</summary>
		internal void EndEdit( UltraTreeNode node, bool cancel )
		{
			TextBox box = this.labelEditBox.TextBox;
			this.labelEditBox = LabelEditBox.Inactive;
			if ( null != box )
			{
				if ( !cancel )
				{
					node.Text = box.Text;
					this.FireEvent( TreeEventIds.AfterLabelEdit, new NodeEventArgs( node ) );
				}
				bool hadFocus = box.Focused;
				this.Controls.Remove( box );
				box.Dispose();
				if ( hadFocus )
					this.Focus();
			}
			this.UIElement.DirtyChildElements( true );
		}

		/// <summary>The node that may start the delayed label edit.</summary>
		internal UltraTreeNode OkToStartTimerNode
		{
			get { return this.okToStartTimerNode; }
			set { this.okToStartTimerNode = value; }
		}

		private Timer mouseTimer;

		/// <summary>Starts the delay after which a click on the active node edits its text.</summary>
		internal void StartMouseTimer( UltraTreeNode node )
		{
			this.StopMouseTimer( node );
			this.mouseTimer = new Timer();
			this.mouseTimer.Interval = SystemInformation.DoubleClickTime;
			this.mouseTimer.Tick += node.Mouseup_Timer;
			this.mouseTimer.Start();
		}

		/// <summary>Stops the delay.</summary>
		internal void StopMouseTimer( UltraTreeNode node )
		{
			if ( null != this.mouseTimer )
			{
				this.mouseTimer.Dispose();
				this.mouseTimer = null;
			}
		}

		/// <summary>A number for a node's handle.</summary>
		internal IntPtr NextHandle { get { return new IntPtr( ++this.nextHandle ); } }

		/// <summary>True at design time.</summary>
		internal bool IsDesignMode { get { return this.DesignMode; } }

		#endregion Editing and mouse timer

		/// <summary>The UI Automation provider a node's events are raised for: the tree's.</summary>
		internal IRawElementProviderFragment NodeUIAutomationProvider { get { return this.UIAutomationProvider; } }
	}

	/// <summary>The text box a node's text is edited in.</summary>
	internal class LabelEditBox
	{
		internal static readonly LabelEditBox Inactive = new LabelEditBox( null );

		private TextBox textBox;

		internal LabelEditBox( TextBox textBox )
		{
			this.textBox = textBox;
		}

		/// <summary>The text box; null when no text is edited.</summary>
		internal TextBox TextBox { get { return this.textBox; } }

		/// <summary>True while a text is edited.</summary>
		internal bool Active { get { return null != this.textBox; } }

		/// <summary>The height of the box.</summary>
		internal int Height { get { return null != this.textBox ? this.textBox.Height : 0; } }

		/// <summary>The width of the box.</summary>
		internal int Width { get { return null != this.textBox ? this.textBox.Width : 0; } }
	}

	/// <summary>The UI Automation provider of a node.</summary>
	internal class UltraTreeNodeUIAProvider
	{
		private UltraTree tree;

		internal UltraTreeNodeUIAProvider( UltraTree tree )
		{
			this.tree = tree;
		}

		/// <summary>The provider; the tree's, as nodes have none of their own here.</summary>
		internal IRawElementProviderFragment Provider
		{
			get { return null == this.tree ? null : this.tree.NodeUIAutomationProvider; }
		}
	}
}
