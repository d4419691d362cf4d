using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A draw filter that shows where dragged nodes would drop: a line above or below the node under the
	/// mouse, or the node highlighted for a drop on it. Which of these a node allows its owner answers in
	/// <see cref="QueryStateAllowedForNode"/>; within <see cref="EdgeSensitivity"/> pixels of its top or
	/// bottom edge the line is drawn, between them the node itself is the target.
	/// </summary>
	internal class UltraTree_DropHightLight_DrawFilter_Class : IUIElementDrawFilter
	{
		private UltraTreeNode dropHighLightNode;
		private DropLinePositionEnum dropLinePosition = DropLinePositionEnum.None;
		private int edgeSensitivity;

		/// <summary>Raised when what is shown changed, so the tree is drawn again.</summary>
		public event EventHandler Invalidate;

		/// <summary>Asks which drop positions a node allows.</summary>
		public event QueryStateAllowedForNodeEventHandler QueryStateAllowedForNode;

		/// <summary>Handles <see cref="QueryStateAllowedForNode"/>.</summary>
		public delegate void QueryStateAllowedForNodeEventHandler( object sender, QueryStateAllowedForNodeEventArgs e );

		/// <summary>The node asked about and the positions it allows (all unless a handler says otherwise).</summary>
		public class QueryStateAllowedForNodeEventArgs : EventArgs
		{
			private UltraTreeNode node;
			private DropLinePositionEnum statesAllowed = DropLinePositionEnum.All;

			internal QueryStateAllowedForNodeEventArgs( UltraTreeNode node )
			{
				this.node = node;
			}

			/// <summary>The node under the mouse.</summary>
			public UltraTreeNode Node { get { return this.node; } }

			/// <summary>The drop positions the node allows.</summary>
			public DropLinePositionEnum StatesAllowed
			{
				get { return this.statesAllowed; }
				set { this.statesAllowed = value; }
			}
		}

		/// <summary>The node the drop would go to; null when there is none.</summary>
		public UltraTreeNode DropHightLightNode { get { return this.dropHighLightNode; } }

		/// <summary>Where, relative to DropHightLightNode, the drop would go.</summary>
		public DropLinePositionEnum DropLinePosition { get { return this.dropLinePosition; } }

		/// <summary>How many pixels from a node's top or bottom edge mean a drop above or below it.</summary>
		public int EdgeSensitivity
		{
			get { return this.edgeSensitivity; }
			set { this.edgeSensitivity = value; }
		}

		/// <summary>Shows the drop position for the mouse at the point (client coordinates) over the node.</summary>
		public void SetDropHighlightNode( UltraTreeNode node, Point point )
		{
			QueryStateAllowedForNodeEventArgs args = new QueryStateAllowedForNodeEventArgs( node );
			if ( null != this.QueryStateAllowedForNode )
				this.QueryStateAllowedForNode( this, args );

			DropLinePositionEnum allowed = args.StatesAllowed;
			Rectangle bounds = node.Bounds;
			DropLinePositionEnum position;
			if ( point.Y < bounds.Top + this.edgeSensitivity && 0 != ( allowed & DropLinePositionEnum.AboveNode ) )
				position = DropLinePositionEnum.AboveNode;
			else if ( point.Y >= bounds.Bottom - this.edgeSensitivity && 0 != ( allowed & DropLinePositionEnum.BelowNode ) )
				position = DropLinePositionEnum.BelowNode;
			else if ( 0 != ( allowed & DropLinePositionEnum.OnNode ) )
				position = DropLinePositionEnum.OnNode;
			else if ( 0 != ( allowed & ( DropLinePositionEnum.AboveNode | DropLinePositionEnum.BelowNode ) ) )
				position = point.Y < bounds.Top + bounds.Height / 2 && 0 != ( allowed & DropLinePositionEnum.AboveNode ) || 0 == ( allowed & DropLinePositionEnum.BelowNode )
					? DropLinePositionEnum.AboveNode : DropLinePositionEnum.BelowNode;
			else
				position = DropLinePositionEnum.None;

			this.SetDropHighlight( DropLinePositionEnum.None == position ? null : node, position );
		}

		/// <summary>Shows no drop position.</summary>
		public void ClearDropHighlight()
		{
			this.SetDropHighlight( null, DropLinePositionEnum.None );
		}

		private void SetDropHighlight( UltraTreeNode node, DropLinePositionEnum position )
		{
			if ( node == this.dropHighLightNode && position == this.dropLinePosition )
				return;

			this.dropHighLightNode = node;
			this.dropLinePosition = position;
			if ( null != this.Invalidate )
				this.Invalidate( this, EventArgs.Empty );
		}

		DrawPhase IUIElementDrawFilter.GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			UltraTreeNodeUIElement element = drawParams.Element as UltraTreeNodeUIElement;
			return null != element && null != this.dropHighLightNode && element.Node == this.dropHighLightNode
				? DrawPhase.AfterDrawElement : DrawPhase.None;
		}

		bool IUIElementDrawFilter.DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			Rectangle rect = drawParams.Element.Rect;
			Graphics graphics = drawParams.Graphics;
			switch ( this.dropLinePosition )
			{
				case DropLinePositionEnum.OnNode:
					using ( Pen pen = new Pen( SystemColors.Highlight, 2 ) )
						graphics.DrawRectangle( pen, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2 );
					break;
				case DropLinePositionEnum.AboveNode:
					graphics.FillRectangle( SystemBrushes.Highlight, rect.X, rect.Y, rect.Width, 2 );
					break;
				case DropLinePositionEnum.BelowNode:
					graphics.FillRectangle( SystemBrushes.Highlight, rect.X, rect.Bottom - 2, rect.Width, 2 );
					break;
			}
			return false;
		}
	}
}
