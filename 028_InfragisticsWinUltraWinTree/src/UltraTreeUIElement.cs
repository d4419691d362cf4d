using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The element of the tree: the tree's back colour and border, and an element for each node
	/// shown, from the top node down as far as the view goes.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		/// <summary>Creates the element of the tree.</summary>
		public UltraTreeUIElement( UltraTree tree )
			: base( tree, tree )
		{
		}

		private UltraTree Tree { get { return (UltraTree)this.Control; } }

		/// <summary>The tree's border style.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle style = this.Tree.BorderStyle;
				return style == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : style;
			}
		}

		/// <summary>The tree's appearance, on the window colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTree tree = this.Tree;
			if ( tree.HasAppearance )
				tree.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The tree's key mappings.</summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.Tree.KeyActionMappings; }
		}

		/// <summary>The state of the tree's active node.</summary>
		protected override long CurrentState
		{
			get { return (long)this.Tree.CurrentState; }
		}

		/// <summary>Runs the tree action of a key.</summary>
		protected override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.Tree.PerformAction( (UltraTreeAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>Lays out an element for each node shown.</summary>
		protected override void PositionChildElements()
		{
			UltraTree tree = this.Tree;
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			tree.VerifyScrollBar();

			Rectangle area = tree.ViewableArea;
			List<UltraTreeNode> shown = tree.VisibleNodesManager.VisibleNodes;
			int y = area.Top;

			// The outlook-express view heads the nodes' cells with the root nodes' columns; its
			// nodes' cells line up under them, the levels shown inside the first column.
			bool alignColumns = tree.IsViewStyleOutlookExpress && tree.Nodes.Count > 0 && tree.Nodes[ 0 ].ShowColumnsResolved;
			if ( alignColumns )
			{
				int headerHeight = tree.Font.Height + 6;
				int x = area.Left;
				int[] widths = tree.ColumnSettings.GetDisplayWidths( tree.Nodes[ 0 ].DisplayColumnSetResolved.Columns, area.Width );
				int c = 0;
				foreach ( UltraTreeNodeColumn column in tree.Nodes[ 0 ].DisplayColumnSetResolved.Columns )
				{
					UltraTreeColumnHeaderUIElement header = (UltraTreeColumnHeaderUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraTreeColumnHeaderUIElement ), true )
						?? new UltraTreeColumnHeaderUIElement( this );
					header.Initialize( column );
					header.Rect = new Rectangle( x, y, widths[ c ], headerHeight );
					this.ChildElements.Add( header );
					x += widths[ c++ ];
				}
				y += headerHeight;
			}

			for ( int i = tree.GetScrollPosition( ScrollBarType.vertical ); i < shown.Count && y < area.Bottom; i++ )
			{
				UltraTreeNode node = shown[ i ];
				Size size = node.Size;

				UltraTreeNodeUIElement element = (UltraTreeNodeUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraTreeNodeUIElement ), true )
					?? new UltraTreeNodeUIElement( this );
				element.Initialize( node );
				int left = alignColumns && node.ShowColumnsResolved ? 0 : node.OverallLeft;
				element.Rect = new Rectangle( area.Left + left, y, Math.Max( size.Width, area.Right - area.Left - left ), size.Height );
				this.ChildElements.Add( element );
				y += size.Height;
			}

			// The empty area below the last node (a drop there goes after the last node).
			if ( y < area.Bottom )
			{
				NodeClientAreaUIElement clientArea = (NodeClientAreaUIElement)UIElement.ExtractExistingElement( existing, typeof( NodeClientAreaUIElement ), true )
					?? new NodeClientAreaUIElement( this );
				clientArea.Rect = new Rectangle( area.Left, y, area.Width, area.Bottom - y );
				this.ChildElements.Add( clientArea );
			}

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}

	/// <summary>The element of a node: its expansion indicator, its check box and its text, or its cells when it shows a column set.</summary>
	public class UltraTreeNodeUIElement : UIElement
	{
		private UltraTreeNode node;

		/// <summary>Creates the element of a node.</summary>
		public UltraTreeNodeUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraTreeNode node )
		{
			this.node = node;
			this.DirtyChildElements( false );
		}

		/// <summary>The node.</summary>
		public UltraTreeNode Node { get { return this.node; } }

		/// <summary>The node is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.node ) )
				return this.node;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The node's appearance in its states.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.node.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The expansion indicator in the indent, then the check box, then the text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			UltraTree tree = this.node.Control;
			Rectangle rect = this.Rect;
			int indent = this.node.IsRootLevelNode && !tree.ShouldIndentRootLevel ? 0 : tree.IndentResolved;

			if ( this.node.ShowColumnsResolved )
			{
				this.PositionCells( existing, tree, rect, indent );
				Infragistics.Win.Notifications.NotificationBadgeUIElement.AddBadge( this, existing, this.node.NotificationBadgeText, rect, tree.Font );
				foreach ( UIElement unused in existing )
					unused.Dispose();
				return;
			}

			if ( indent > 0 && this.node.HasExpansionIndicator )
			{
				Size size = tree.ExpansionIndicatorSizeResolved;
				ExpansionIndicatorUIElement indicator = (ExpansionIndicatorUIElement)UIElement.ExtractExistingElement( existing, typeof( ExpansionIndicatorUIElement ), true )
					?? new ExpansionIndicatorUIElement( this );
				indicator.Rect = new Rectangle( rect.Left + ( indent - size.Width ) / 2, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				this.ChildElements.Add( indicator );
			}

			if ( this.node.IsStyleCheckBox || this.node.IsStyleOptionButton )
			{
				Size size = UIElementDrawParams.GetGlyphSize( this.node.IsStyleOptionButton ? GlyphType.OptionButton : GlyphType.CheckBox, null, null, tree.UIElement );
				NodeCheckBoxUIElement check = (NodeCheckBoxUIElement)UIElement.ExtractExistingElement( existing, typeof( NodeCheckBoxUIElement ), true )
					?? new NodeCheckBoxUIElement( this );
				check.Rect = new Rectangle( rect.Left + indent, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				this.ChildElements.Add( check );
			}

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			text.Text = this.node.Text;
			text.TextHAlign = HAlign.Left;
			text.TextVAlign = VAlign.Middle;
			int left = rect.Left + this.node.TextOffset;
			text.Rect = new Rectangle( left, rect.Top, Math.Max( 0, rect.Right - left ), rect.Height );
			this.node.TextRectangle = text.Rect;
			this.ChildElements.Add( text );
			Infragistics.Win.Notifications.NotificationBadgeUIElement.AddBadge( this, existing, this.node.NotificationBadgeText, rect, tree.Font );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}

		/// <summary>
		/// The node's cells side by side, one for each column of its column set, after the indent;
		/// in the outlook-express view the cells start at the left, and the level's indent and the
		/// expansion indicator are inside the first cell.
		/// </summary>
		private void PositionCells( ArrayList existing, UltraTree tree, Rectangle rect, int indent )
		{
			bool outlookExpress = tree.IsViewStyleOutlookExpress;
			int indicatorLeft = outlookExpress ? rect.Left + this.node.Level * tree.IndentResolved : rect.Left;
			int indicatorWidth = outlookExpress ? tree.IndentResolved : indent;
			int x = outlookExpress ? rect.Left : rect.Left + indent;
			int firstCellPadding = outlookExpress ? indicatorLeft + indicatorWidth - rect.Left : 0;

			bool first = true;
			int[] widths = tree.ColumnSettings.GetDisplayWidths( this.node.DisplayColumnSetResolved.Columns, rect.Right - x );
			int c = 0;
			foreach ( UltraTreeNodeColumn column in this.node.DisplayColumnSetResolved.Columns )
			{
				UltraTreeNodeCellUIElement cell = (UltraTreeNodeCellUIElement)UIElement.ExtractExistingElement( existing, typeof( UltraTreeNodeCellUIElement ), true )
					?? new UltraTreeNodeCellUIElement( this );
				cell.Initialize( this.node.Cells[ column ], first ? firstCellPadding : 0 );
				cell.Rect = new Rectangle( x, rect.Top, widths[ c ], rect.Height );
				this.ChildElements.Add( cell );
				x += widths[ c++ ];
				first = false;
			}

			if ( indicatorWidth > 0 && this.node.HasExpansionIndicator )
			{
				Size size = tree.ExpansionIndicatorSizeResolved;
				ExpansionIndicatorUIElement indicator = (ExpansionIndicatorUIElement)UIElement.ExtractExistingElement( existing, typeof( ExpansionIndicatorUIElement ), true )
					?? new ExpansionIndicatorUIElement( this );
				indicator.Rect = new Rectangle( indicatorLeft + ( indicatorWidth - size.Width ) / 2, rect.Top + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
				this.ChildElements.Add( indicator );
			}
		}

		/// <summary>A click makes the node active and selects it.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button == MouseButtons.Left && this.node.EnabledResolved )
			{
				this.node.Control.ActiveNode = this.node;
				this.node.Selected = true;
				return true;
			}
			return false;
		}

		/// <summary>A double click expands or collapses the node when the tree says so.</summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			if ( this.node.NodeDoubleClickActionResolved == NodeDoubleClickAction.ToggleExpansion && this.node.HasNodes )
				this.node.Toggle();
		}

		/// <summary>The node under the mouse is hot tracked.</summary>
		protected override void OnMouseEnter()
		{
			this.node.Control.SetHotTrackingNode( this.node );
		}

		/// <summary>The mouse left the node.</summary>
		protected override void OnMouseLeave()
		{
			if ( this.node.Control.HotTrackingNode == this.node )
				this.node.Control.SetHotTrackingNode( null );
		}
	}

	/// <summary>A node's cell in a column: the value's text, with a line right and below.</summary>
	public class UltraTreeNodeCellUIElement : UIElement
	{
		private UltraTreeNodeCell cell;
		private int textPadding;

		/// <summary>Creates a cell element in a node element.</summary>
		public UltraTreeNodeCellUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraTreeNodeCell cell, int textPadding )
		{
			this.cell = cell;
			this.textPadding = textPadding;
			this.DirtyChildElements( false );
		}

		/// <summary>The cell.</summary>
		public UltraTreeNodeCell Cell { get { return this.cell; } }

		/// <summary>The cell is the element's context.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.cell ) )
				return this.cell;
			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>A solid line.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>The line is on the right and at the bottom, so cells side by side share it.</summary>
		public override Border3DSide BorderSides { get { return Border3DSide.Right | Border3DSide.Bottom; } }

		/// <summary>A light line; the node's appearance otherwise.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = SystemColors.ControlLight;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The value's text, after the padding.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			int left = rect.Left + this.textPadding + 2;
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			text.Text = this.cell.Text;
			text.TextHAlign = HAlign.Left;
			text.TextVAlign = VAlign.Middle;
			text.Rect = new Rectangle( left, rect.Top, Math.Max( 0, rect.Right - left ), rect.Height );
			this.ChildElements.Add( text );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}

	/// <summary>The header of a column above the nodes' cells: the column's text.</summary>
	public class UltraTreeColumnHeaderUIElement : UIElement
	{
		private UltraTreeNodeColumn column;

		/// <summary>Creates a column header element.</summary>
		public UltraTreeColumnHeaderUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( UltraTreeNodeColumn column )
		{
			this.column = column;
			this.DirtyChildElements( false );
		}

		/// <summary>The column.</summary>
		public UltraTreeNodeColumn Column { get { return this.column; } }

		/// <summary>A raised button's border.</summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.RaisedSoft; } }

		/// <summary>The control colour.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>The column's text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = new ArrayList( this.ChildElements.ToArray() );
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( existing, typeof( TextUIElement ), true )
				?? new TextUIElement( this, string.Empty );
			text.Text = this.column.Text;
			text.TextHAlign = HAlign.Left;
			text.TextVAlign = VAlign.Middle;
			text.Rect = new Rectangle( rect.Left + 3, rect.Top, Math.Max( 0, rect.Width - 3 ), rect.Height );
			this.ChildElements.Add( text );

			foreach ( UIElement unused in existing )
				unused.Dispose();
		}
	}

	/// <summary>The check box or option button of a node: the glyph of the node's check state; a click changes it.</summary>
	public class NodeCheckBoxUIElement : UIElement
	{
		/// <summary>Creates the check box in a node element.</summary>
		public NodeCheckBoxUIElement( UIElement parent )
			: base( parent )
		{
		}

		private UltraTreeNode Node { get { return ( (UltraTreeNodeUIElement)this.Parent ).Node; } }

		/// <summary>A left button down is taken, so the click comes to the check box.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return e.Button == MouseButtons.Left;
		}

		/// <summary>A click moves a check box to its next check state and checks an option button.</summary>
		protected internal override void OnClick()
		{
			UltraTreeNode node = this.Node;
			if ( node.EnabledResolved )
				node.CheckedState = node.IsStyleOptionButton ? CheckState.Checked : node.NewCheckValue;
		}

		/// <summary>Draws the glyph of the node's check state.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;
			UIElementButtonState state = node.EnabledResolved ? UIElementButtonState.Normal : UIElementButtonState.Inactive;
			if ( CheckState.Checked == node.CheckedState )
				state |= UIElementButtonState.StateButtonDown;
			else if ( CheckState.Indeterminate == node.CheckedState )
				state |= UIElementButtonState.Indeterminate;

			GlyphInfoBase glyph = node.IsStyleOptionButton ? UIElementDrawParams.StandardRadioButtonGlyphInfo : UIElementDrawParams.StandardCheckBoxGlyphInfo;
			glyph.DrawGlyph( drawParams.Graphics, this.Rect, state );
		}
	}

	/// <summary>The expansion indicator of a node: the tree's image for its state, or a box with a plus or minus.</summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		/// <summary>Creates the indicator in a node element.</summary>
		public ExpansionIndicatorUIElement( UIElement parent )
			: base( parent )
		{
		}

		private UltraTreeNode Node { get { return ( (UltraTreeNodeUIElement)this.Parent ).Node; } }

		/// <summary>A click expands or collapses the node.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			this.Node.Toggle();
			return true;
		}

		/// <summary>Draws the image or the box.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = node.Control;
			Image image = node.Expanded ? tree.ExpansionIndicatorImageExpanded : tree.ExpansionIndicatorImageCollapsed;
			Rectangle rect = this.Rect;

			if ( null != image )
			{
				drawParams.Graphics.DrawImage( image, rect );
				return;
			}

			Color color = tree.NodeConnectorColor.IsEmpty ? SystemColors.ControlDark : tree.NodeConnectorColor;
			using ( Pen pen = new Pen( color ) )
			{
				drawParams.Graphics.DrawRectangle( pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
				int midY = rect.Y + rect.Height / 2;
				int midX = rect.X + rect.Width / 2;
				drawParams.Graphics.DrawLine( Pens.Black, rect.X + 2, midY, rect.Right - 3, midY );
				if ( !node.Expanded )
					drawParams.Graphics.DrawLine( Pens.Black, midX, rect.Y + 2, midX, rect.Bottom - 3 );
			}
		}
	}
}
