using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The node's state (its tree, parent, children, text and flags), its place in the tree and
	/// the resolving of the settings the other parts of the node read.
	/// </summary>
	[Serializable]
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable,
		IDeserializationCallback, ISelectableItem, INotificationBadgeProvider
	{
		// The label size of a node without text: the least a node measures.
		private static readonly Size MINIMUM_SIZE = new Size( 4, 16 );

		private UltraTree owningControl;
		private UltraTreeNode parent;
		private TreeNodesCollection nodes;
		private Override overrideObj;
		private string text = string.Empty;
		private int level;
		private bool expanded;
		private bool visible = true;
		private bool enabled = true;
		private bool selected;
		private bool editing;
		private CheckState checkState = CheckState.Unchecked;
		private Size size;
		private int metricsVersion;
		private IntPtr handle;
		private object listObject;
		private UltraTreeColumnSet boundColumnSet;
		private UltraTreeNodeCellsCollection cells;
		private Image image;
		private int imageHeight;
		private int imageWidth;
		private bool isImageFromImageList;
		private NodeStyle lastNodeStyleResolved = NodeStyle.Default;
		private ImagesCollection leftImages;
		private ImagesCollection rightImages;
		private VAlign leftImagesAlignment = VAlign.Middle;
		private VAlign rightImagesAlignment = VAlign.Middle;
		private bool multilineCached;
		private int textOffset;
		private Rectangle textRectangle;
		private int textWidth;
		private Size constrainedTextSize;
		private Size unconstrainedTextSize;
		private int visibleIndex = -1;
		private bool forceSuppresionOfExpansionIndicator;
		private object dataKey;
		private int borderStyleVersion = -1;
		private UIElementBorderStyle cachedBorderStyle = UIElementBorderStyle.Default;
		private Hashtable cellValues;
		private Dictionary<string, object> clonedCellValues;
		private string notificationBadgeText;
		private UltraTreeNode[] deserializedNodes;

		/// <summary>Creates a node without key or text.</summary>
		public UltraTreeNode()
		{
		}

		/// <summary>Creates a node with the key, which it shows as its text.</summary>
		public UltraTreeNode( string key )
			: this( key, key )
		{
		}

		/// <summary>Creates a node with the key and text.</summary>
		public UltraTreeNode( string key, string text )
			: base( key )
		{
			this.text = text ?? string.Empty;
		}

		/// <summary>Creates a node from its serialized key, text, states and child nodes.</summary>
		protected UltraTreeNode( SerializationInfo info, StreamingContext context )
			: base( info.GetString( "Key" ) )
		{
			this.text = info.GetString( "Text" );
			this.expanded = info.GetBoolean( "Expanded" );
			this.visible = info.GetBoolean( "Visible" );
			this.enabled = info.GetBoolean( "Enabled" );
			this.checkState = (CheckState)info.GetInt32( "CheckedState" );
			this.deserializedNodes = (UltraTreeNode[])info.GetValue( "Nodes", typeof( UltraTreeNode[] ) );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Key", this.Key );
			info.AddValue( "Text", this.text );
			info.AddValue( "Expanded", this.expanded );
			info.AddValue( "Visible", this.visible );
			info.AddValue( "Enabled", this.enabled );
			info.AddValue( "CheckedState", (int)this.checkState );

			UltraTreeNode[] children = new UltraTreeNode[ this.HasNodes ? this.nodes.Count : 0 ];
			for ( int i = 0; i < children.Length; i++ )
				children[ i ] = this.nodes[ i ];
			info.AddValue( "Nodes", children );
		}

		// The child nodes are complete only once the whole graph is read, so they join here.
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null == this.deserializedNodes )
				return;

			foreach ( UltraTreeNode child in this.deserializedNodes )
				this.Nodes.Add( child );

			this.deserializedNodes = null;
		}

		/// <summary>Compares the nodes by their text (the order a sort gives).</summary>
		public int CompareTo( object obj )
		{
			UltraTreeNode other = obj as UltraTreeNode;
			return other == null ? 1 : string.Compare( this.Text, other.Text, StringComparison.CurrentCulture );
		}

		/// <summary>The text the node shows.</summary>
		[LocalizedDescription( "LD_UltraTreeNode_P_Text" )]
		[LocalizedCategory( "LC_Appearance" )]
		public string Text
		{
			get { return this.text; }
			set
			{
				value = value ?? string.Empty;
				if ( value != this.text )
				{
					this.text = value;
					this.RecalcSize = true;
					this.NotifyPropChange( PropertyIds.Text );
					if ( null != this.owningControl )
						this.owningControl.UIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>Where the node's text starts, from the left of the node.</summary>
		internal int TextOffset
		{
			get
			{
				this.CalcItemSizeInternal( out int height, out int width );
				return this.textOffset;
			}
		}

		/// <summary>The text drawn for the node.</summary>
		internal string TextToRender { get { return this.text; } }

		/// <summary>The child nodes.</summary>
		[Browsable( false )]
		public TreeNodesCollection Nodes
		{
			get
			{
				if ( null == this.nodes )
					this.nodes = new TreeNodesCollection( this.owningControl, this );
				return this.nodes;
			}
		}

		/// <summary>True when the node has child nodes.</summary>
		[Browsable( false )]
		public bool HasNodes { get { return null != this.nodes && this.nodes.Count > 0; } }

		/// <summary>True when a child node is visible.</summary>
		[Browsable( false )]
		public bool HasVisibleNodes
		{
			get
			{
				if ( null != this.nodes )
				{
					foreach ( UltraTreeNode node in this.nodes )
					{
						if ( node.visible )
							return true;
					}
				}
				return false;
			}
		}

		/// <summary>The index of the node among its siblings; -1 when it is in no collection.</summary>
		[Browsable( false )]
		public int Index
		{
			get
			{
				TreeNodesCollection siblings = this.ParentNodesCollection;
				return null == siblings ? -1 : siblings.IndexOf( this );
			}
		}

		/// <summary>The index of the node among the nodes the tree shows; -1 when it is not shown.</summary>
		[Browsable( false )]
		public int VisibleIndex
		{
			get
			{
				if ( null == this.owningControl )
					return -1;

				// Reading the list builds it again when it is dirty, which numbers the nodes.
				List<UltraTreeNode> shown = this.owningControl.VisibleNodesManager.VisibleNodes;
				return this.visibleIndex;
			}
		}

		internal void SetVisibleIndex( int index )
		{
			this.visibleIndex = index;
		}

		/// <summary>The tree the node is in; null when it is in none.</summary>
		[Browsable( false )]
		public UltraTree Control { get { return this.owningControl; } }

		/// <summary>The element that draws the node; null when the node is not on screen.</summary>
		[Browsable( false )]
		public UIElement UIElement
		{
			get
			{
				if ( null == this.owningControl )
					return null;
				return this.owningControl.UIElement.GetDescendant( typeof( UltraTreeNodeUIElement ), this );
			}
		}

		/// <summary>The rectangle of the node in the tree; empty when it is not on screen.</summary>
		[Browsable( false )]
		public Rectangle Bounds
		{
			get
			{
				UIElement element = this.UIElement;
				return null == element ? Rectangle.Empty : element.Rect;
			}
		}

		/// <summary>The size of the node: its indent, glyphs, images and text.</summary>
		[Browsable( false )]
		public Size Size
		{
			get
			{
				int height, width;
				this.CalcItemSizeInternal( out height, out width );
				return new Size( width, height );
			}
		}

		/// <summary>The left of the node's rectangle, from the left of the tree's content.</summary>
		internal int OverallLeft
		{
			get
			{
				if ( null == this.owningControl )
					return 0;

				int levels = this.owningControl.ShouldIndentRootLevel ? this.level : Math.Max( 0, this.level - 1 );
				return levels * this.owningControl.IndentResolved;
			}
		}

		/// <summary>True when the node is the tree's active node.</summary>
		[Browsable( false )]
		public bool IsActive { get { return null != this.owningControl && this.owningControl.ActiveNode == this; } }

		/// <summary>True when the node is drawn selected.</summary>
		internal bool ShouldDrawSelected { get { return this.selected; } }

		/// <summary>True when the node and all its ancestors are visible.</summary>
		[Browsable( false )]
		public bool VisibleResolved { get { return this.visible && ( null == this.parent || this.parent.VisibleResolved ); } }

		/// <summary>False: no setting makes node text wrap.</summary>
		internal bool MultilineResolved { get { return false; } }

		/// <summary>0: the label height is not limited.</summary>
		internal int MaxLabelHeightResolved { get { return 0; } }

		/// <summary>0: the label width is not limited.</summary>
		internal int MaxLabelWidthResolved { get { return 0; } }

		/// <summary>The space between a check box or option button glyph and the rest of the node.</summary>
		internal int GlyphPaddingResolved { get { return 0; } }

		/// <summary>The editor that shows the node's text; null, as no editor is set on the node or tree.</summary>
		internal EmbeddableEditorBase EditorResolved { get { return null; } }

		/// <summary>True when an editor shows the node.</summary>
		internal bool UseEditorResolved { get { return null != this.EditorResolved; } }

		/// <summary>True when the node shows cells in columns.</summary>
		internal bool ShowColumnsResolved { get { return null != this.DisplayColumnSetResolved; } }

		/// <summary>
		/// The column set the node shows its cells in: the node's own setting, its collection's,
		/// its level's, the one its data source's table gave it, or the tree's; null for none.
		/// </summary>
		internal UltraTreeColumnSet DisplayColumnSetResolved
		{
			get
			{
				if ( this.HasOverride && null != this.overrideObj.ColumnSet )
					return this.overrideObj.ColumnSet;

				Override nodesOverride = this.GetNodesOverride();
				if ( null != nodesOverride && null != nodesOverride.ColumnSet )
					return nodesOverride.ColumnSet;

				if ( null == this.owningControl )
					return this.boundColumnSet;
				if ( this.owningControl.HasNodeLevelOverride( this.level ) && null != this.owningControl.NodeLevelOverrides[ this.level ].ColumnSet )
					return this.owningControl.NodeLevelOverrides[ this.level ].ColumnSet;
				if ( null != this.boundColumnSet )
					return this.boundColumnSet;
				return this.owningControl.HasOverride ? this.owningControl.Override.ColumnSet : null;
			}
		}

		/// <summary>The columns the node has values for.</summary>
		internal TreeColumnsCollection DataColumns
		{
			get { return null == this.DisplayColumnSetResolved ? null : this.DisplayColumnSetResolved.Columns; }
		}

		/// <summary>True when the node stands for a row of the tree's data source.</summary>
		internal bool IsBound() { return null != this.listObject; }

		/// <summary>True when the node or a descendant stands for a row of the tree's data source.</summary>
		internal bool IsBoundOrHasBoundDescendant
		{
			get
			{
				if ( this.IsBound() )
					return true;
				if ( null != this.nodes )
				{
					foreach ( UltraTreeNode child in this.nodes )
						if ( child.IsBoundOrHasBoundDescendant )
							return true;
				}
				return false;
			}
		}

		/// <summary>The row of the data source the node stands for; null for a node added by code.</summary>
		[Browsable( false )]
		public object ListObject { get { return this.listObject; } }

		/// <summary>Makes the node stand for the row, showing its values in the table's column set.</summary>
		internal void InitializeBound( System.Data.DataRow row, UltraTreeColumnSet columnSet )
		{
			this.listObject = row;
			this.boundColumnSet = columnSet;
			this.text = row.Table.Columns.Count > 0 ? Convert.ToString( row[ 0 ] ) : string.Empty;
		}

		/// <summary>The node's cells, one for each column of its column set.</summary>
		[Browsable( false )]
		public UltraTreeNodeCellsCollection Cells
		{
			get
			{
				if ( null == this.cells )
					this.cells = new UltraTreeNodeCellsCollection( this );
				return this.cells;
			}
		}

		/// <summary>The value of the node in the column: its row's value for the column when it is bound, else the value set.</summary>
		internal object GetCellValue( UltraTreeNodeColumn column )
		{
			System.Data.DataRow row = this.listObject as System.Data.DataRow;
			if ( null != row && row.Table.Columns.Contains( column.Key ) )
				return row[ column.Key ];

			if ( null != this.cellValues && this.cellValues.ContainsKey( column ) )
				return this.cellValues[ column ];

			// A clone keeps its source's values by column key until they are set again.
			object value;
			if ( null != this.clonedCellValues && this.clonedCellValues.TryGetValue( column.Key, out value ) )
				return value;
			return null;
		}

		/// <summary>Sets the node's value in the column (in its row when it is bound).</summary>
		internal void SetCellValue( UltraTreeNodeColumn column, object value )
		{
			System.Data.DataRow row = this.listObject as System.Data.DataRow;
			if ( null != row && row.Table.Columns.Contains( column.Key ) )
				row[ column.Key ] = null == value ? DBNull.Value : value;
			else
			{
				if ( null == this.cellValues )
					this.cellValues = new Hashtable();
				this.cellValues[ column ] = value;
			}
			if ( null != this.owningControl )
				this.owningControl.UIElement.DirtyChildElements( true );
		}

		/// <summary>How nodes are selected: the node's, its collection's, its level's or the tree's setting.</summary>
		internal SelectType SelectionTypeResolved
		{
			get
			{
				Override o = this.GetNodesOverride();
				if ( this.HasOverride && this.overrideObj.SelectionType != SelectType.Default )
					return this.overrideObj.SelectionType;
				if ( null != o && o.SelectionType != SelectType.Default )
					return o.SelectionType;
				if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].SelectionType != SelectType.Default )
					return this.owningControl.NodeLevelOverrides[ this.level ].SelectionType;
				if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.SelectionType != SelectType.Default )
					return this.owningControl.Override.SelectionType;
				return SelectType.Single;
			}
		}

		/// <summary>The style of the node: the node's, its collection's, its level's or the tree's setting.</summary>
		internal NodeStyle CalculateNodeStyleResolved()
		{
			Override o = this.GetNodesOverride();
			if ( this.HasOverride && this.overrideObj.NodeStyle != NodeStyle.Default )
				return this.overrideObj.NodeStyle;
			if ( null != o && o.NodeStyle != NodeStyle.Default )
				return o.NodeStyle;
			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) &&
				this.owningControl.NodeLevelOverrides[ this.level ].NodeStyle != NodeStyle.Default )
				return this.owningControl.NodeLevelOverrides[ this.level ].NodeStyle;
			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.NodeStyle != NodeStyle.Default )
				return this.owningControl.Override.NodeStyle;
			return NodeStyle.Standard;
		}

		/// <summary>True when an expanded node has an appearance at any level.</summary>
		internal bool HasExpandedNodeAppearance
		{
			get
			{
				Override o = this.GetNodesOverride();
				return ( this.HasOverride && this.overrideObj.HasExpandedNodeAppearance ) ||
					( null != o && o.HasExpandedNodeAppearance ) ||
					( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[ this.level ].HasExpandedNodeAppearance ) ||
					( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance );
			}
		}

		/// <summary>True when a selected node has an appearance at any level.</summary>
		internal bool HasSelectedNodeAppearance
		{
			get
			{
				Override o = this.GetNodesOverride();
				return ( this.HasOverride && this.overrideObj.HasSelectedNodeAppearance ) ||
					( null != o && o.HasSelectedNodeAppearance ) ||
					( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[ this.level ].HasSelectedNodeAppearance ) ||
					( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance );
			}
		}

		/// <summary>Hooks the node and its descendants to the tree and the parent (both null when it leaves).</summary>
		internal void InternalSetOwningControl( UltraTree control, UltraTreeNode parentNode )
		{
			if ( null != this.owningControl && this.owningControl != control )
				this.owningControl.RemoveNodeKey( this, false );

			bool added = null != control && this.owningControl != control;
			this.owningControl = control;
			this.parent = parentNode;
			this.level = null == parentNode ? 0 : parentNode.Level + 1;
			this.visibleIndex = -1;
			this.metricsVersion = 0;

			if ( null != this.nodes )
			{
				this.nodes.SetControl( control );
				foreach ( UltraTreeNode child in this.nodes )
					child.InternalSetOwningControl( control, this );
			}

			if ( added )
				control.AddNodeKey( this, false );
		}

		/// <summary>Checks the node can move from one collection to the other.</summary>
		internal void VerifyCanReposition( TreeNodesCollection from, TreeNodesCollection to )
		{
			if ( null == from )
				throw new InvalidOperationException( "The node is in no nodes collection." );
			if ( null != to && null == to.Control )
				throw new InvalidOperationException( "The nodes collection is in no tree." );
		}

		/// <summary>Scrolls the tree so the node (and with includeChildNodes as many of its children as fit) is in view.</summary>
		internal void BringIntoViewHelper( bool includeChildNodes )
		{
			if ( null == this.owningControl )
				return;

			for ( UltraTreeNode ancestor = this.parent; null != ancestor; ancestor = ancestor.Parent )
				ancestor.Expanded = true;

			this.owningControl.ScrollNodeIntoView( this, includeChildNodes );
		}

		/// <summary>Raises the tree's AfterCheckSynchronizationComplete for the nodes whose check state a synchronized check box changed.</summary>
		internal void FireAfterCheckSynchronization( HashSet<UltraTreeNode> affectedNodes )
		{
			if ( null != affectedNodes && affectedNodes.Count > 0 && null != this.owningControl )
				this.owningControl.OnAfterCheckSynchronizationComplete( new AfterCheckSynchronizationCompleteEventArgs( affectedNodes ) );
		}

		/// <summary>
		/// For a synchronized check box: the children take the node's state, and the parent
		/// becomes checked when all its children are, unchecked when none is, else indeterminate.
		/// </summary>
		internal void VerifyCheckBoxSynchronization( CheckState oldValue, bool synchChildren, bool synchParent, HashSet<UltraTreeNode> affectedNodes )
		{
			if ( !this.IsSynchronizedCheckBox )
				return;

			if ( synchChildren && this.checkState != CheckState.Indeterminate && null != this.nodes )
			{
				foreach ( UltraTreeNode child in this.nodes )
				{
					if ( child.IsSynchronizedCheckBox )
						child.SetCheckState( this.checkState, affectedNodes, true, false );
				}
			}

			if ( synchParent && null != this.parent && this.parent.IsSynchronizedCheckBox )
			{
				bool allChecked = true, noneChecked = true;
				foreach ( UltraTreeNode sibling in this.parent.Nodes )
				{
					if ( sibling.checkState != CheckState.Checked ) allChecked = false;
					if ( sibling.checkState != CheckState.Unchecked ) noneChecked = false;
				}

				CheckState parentState = allChecked ? CheckState.Checked : noneChecked ? CheckState.Unchecked : CheckState.Indeterminate;
				this.parent.SetCheckState( parentState, affectedNodes, false, true );
			}
		}

		/// <summary>The appearance of the node while its text is edited: that of the active node.</summary>
		internal void ResolveLabelEditAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, false, true, this.Selected, this.Expanded );
		}

		/// <summary>The UI Automation provider of the node: the tree's.</summary>
		internal UltraTreeNodeUIAProvider GetUiaProviderStub()
		{
			return new UltraTreeNodeUIAProvider( this.owningControl );
		}

		/// <summary>
		/// The appearance of the node in the given states: hot tracking, active, selected and
		/// expanded appearances first, then the node appearances (node, collection, level, tree),
		/// then the tree's appearance, then the tree's colours and font.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			bool isHotTracking, bool isActive, bool selected, bool expanded )
		{
			Override nodesOverride = this.GetNodesOverride();
			Override levelOverride = null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )
				? this.owningControl.NodeLevelOverrides[ this.level ] : null;
			Override treeOverride = null != this.owningControl && this.owningControl.HasOverride ? this.owningControl.Override : null;
			Override[] overrides = { this.overrideObj, nodesOverride, levelOverride, treeOverride };

			// The style set's TreeNode role goes before or after the tree's own settings as its
			// resolution order says; with ControlOnly the role is left out.
			UltraTreeRole role = null != this.owningControl ? this.owningControl.ComponentRole as UltraTreeRole : null;
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo( role );
			UIRole nodeRole = null != role ? role.GetRole( UltraTreeRoleInfo.ToInteger( UltraTreeApplicationStylingRole.TreeNode ) ) : null;
			RoleState roleState = ( isHotTracking ? RoleState.HotTracked : RoleState.Normal ) | ( isActive ? RoleState.Active : RoleState.Normal ) | ( selected ? RoleState.Selected : RoleState.Normal );
			StyleUtilities.ResolveAppearance( true, order, nodeRole, ref appData, ref requestedProps, roleState );
			if ( !order.UseControlInfo )
				return;

			if ( isHotTracking && this.HotTrackingResolved )
				this.ResolveHotTrackingNodeAppearance( ref appData, ref requestedProps );

			if ( isActive )
			{
				foreach ( Override o in overrides )
					if ( null != o && o.HasActiveNodeAppearance )
						o.ActiveNodeAppearance.MergeData( ref appData, ref requestedProps );
			}

			if ( selected )
			{
				foreach ( Override o in overrides )
					if ( null != o && o.HasSelectedNodeAppearance )
						o.SelectedNodeAppearance.MergeData( ref appData, ref requestedProps );

				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appData.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appData.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( expanded )
				this.ResolveExpandedNodeAppearance( ref appData, ref requestedProps );

			foreach ( Override o in overrides )
				if ( null != o && o.HasNodeAppearance )
					o.NodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl )
			{
				if ( this.owningControl.HasAppearance )
					this.owningControl.Appearance.MergeData( ref appData, ref requestedProps );

				StyleUtilities.ResolveAppearance( false, order, nodeRole, ref appData, ref requestedProps, roleState );

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appData.ForeColor = this.EnabledResolved && this.owningControl.Enabled ? this.owningControl.ForeColor : SystemColors.GrayText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
		}
	}
}
