using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Starts dragging a node's text out of a formula builder tree when the mouse is pressed on
	/// the node and moved beyond the drag distance; <see cref="isDragging"/> is set meanwhile, so the
	/// formula text box knows where the text comes from.
	/// </summary>
	internal abstract class TreeDragHelperBase
	{
		internal bool isDragging;
		private readonly UltraTree tree;
		private UltraTreeNode mouseDownNode;
		private Rectangle dragBox = Rectangle.Empty;

		protected TreeDragHelperBase( UltraTree tree )
		{
			this.tree = tree;
			tree.MouseDown += this.OnTreeMouseDown;
			tree.MouseMove += this.OnTreeMouseMove;
			tree.MouseUp += delegate { this.mouseDownNode = null; };
		}

		/// <summary>The text dragged for the node, or null when the node is not dragged.</summary>
		protected abstract string GetDragText( UltraTreeNode node );

		private void OnTreeMouseDown( object sender, MouseEventArgs e )
		{
			this.mouseDownNode = null;
			if ( e.Button != MouseButtons.Left )
				return;

			UIElement element = this.tree.UIElement.ElementFromPoint( e.Location );
			this.mouseDownNode = null != element ? element.GetContext( typeof( UltraTreeNode ) ) as UltraTreeNode : null;
			Size dragSize = SystemInformation.DragSize;
			this.dragBox = new Rectangle( e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height );
		}

		private void OnTreeMouseMove( object sender, MouseEventArgs e )
		{
			if ( null == this.mouseDownNode || e.Button != MouseButtons.Left || this.dragBox.Contains( e.Location ) )
				return;

			UltraTreeNode node = this.mouseDownNode;
			this.mouseDownNode = null;
			string text = this.GetDragText( node );
			if ( string.IsNullOrEmpty( text ) )
				return;

			this.isDragging = true;
			try
			{
				this.tree.DoDragDrop( text, DragDropEffects.Copy );
			}
			finally
			{
				this.isDragging = false;
			}
		}
	}

	/// <summary>Drags an operand's name out of the operands tree.</summary>
	internal class OperandTreeDragHelper : TreeDragHelperBase
	{
		internal OperandTreeDragHelper( UltraTree tree ) : base( tree )
		{
		}

		protected override string GetDragText( UltraTreeNode node )
		{
			ReferenceTreeNode referenceNode = node as ReferenceTreeNode;
			return null != referenceNode && referenceNode.Enabled ? referenceNode.RelativeName : null;
		}
	}

	/// <summary>Drags a function's name out of the functions tree.</summary>
	internal class FunctionTreeDragHelper : TreeDragHelperBase
	{
		internal FunctionTreeDragHelper( UltraTree tree ) : base( tree )
		{
		}

		protected override string GetDragText( UltraTreeNode node )
		{
			UltraCalcFunction function = node.Tag as UltraCalcFunction;
			return null != function ? function.Name : null;
		}
	}
}
