using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>What the design-time node editor (NodePropertyEditor) asks of the tree.</summary>
	public partial class UltraTree
	{
		private bool isOnNodePropertyEditor;
		private bool hideSelection = true;
		private SelectionBehavior selectionBehavior = SelectionBehavior.Default;
		private Control editorControlContainer;
		private bool doNotClearStoredComponentNames;
		private bool internalDesignerChangeNotificationsDisabled;
		private Point selectionDragOrigin;
		private bool selectionDragPossible;

		/// <summary>Raised after another node became the active node.</summary>
		public event AfterNodeChangedEventHandler AfterActivate;

		/// <summary>Raised when the mouse is dragged (further than the system's drag size) from a selected node.</summary>
		public event EventHandler SelectionDragStart;

		/// <summary>Whether the selection is hidden while the tree does not have the focus.</summary>
		public bool HideSelection
		{
			get { return this.hideSelection; }
			set
			{
				this.hideSelection = value;
				this.Invalidate();
			}
		}

		/// <summary>How the tree shows its selection.</summary>
		public SelectionBehavior SelectionBehavior
		{
			get { return this.selectionBehavior; }
			set
			{
				this.selectionBehavior = value;
				this.Invalidate();
			}
		}

		/// <summary>The control whose controls the nodes' cells edit with.</summary>
		public Control EditorControlContainer
		{
			get { return this.editorControlContainer; }
			set { this.editorControlContainer = value; }
		}

		/// <summary>Whether the names of the components the nodes' editors name are kept when the nodes are loaded.</summary>
		internal bool DoNotClearStoredComponentNames
		{
			get { return this.doNotClearStoredComponentNames; }
			set { this.doNotClearStoredComponentNames = value; }
		}

		/// <summary>While true, the tree's changes are not announced to the designer (the node editor swaps whole node trees).</summary>
		internal bool InternalDesignerChangeNotificationsDisabled
		{
			get { return this.internalDesignerChangeNotificationsDisabled; }
			set { this.internalDesignerChangeNotificationsDisabled = value; }
		}

		/// <summary>The nodes of the tree by key.</summary>
		internal Dictionary<string, UltraTreeNode> TreeNodeKeys
		{
			get { return this.nodeKeys; }
		}

		/// <summary>The visible node whose row is at the client point; null where there is none.</summary>
		public UltraTreeNode GetNodeFromPoint( Point point )
		{
			this.UIElement.VerifyChildElements( true );
			foreach ( UltraTreeNode node in this.VisibleNodesArray )
			{
				Rectangle bounds = node.Bounds;
				if ( point.Y >= bounds.Top && point.Y < bounds.Bottom )
					return node;
			}
			return null;
		}

		/// <summary>Raises <see cref="AfterActivate"/>.</summary>
		protected virtual void OnAfterActivate( UltraTreeNode node )
		{
			if ( null != this.AfterActivate )
				this.AfterActivate( this, new NodeEventArgs( node ) );
		}

		/// <summary>A left button down on a selected node may start dragging the selection.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			UltraTreeNode node = MouseButtons.Left == e.Button ? this.GetNodeFromPoint( e.Location ) : null;
			this.selectionDragPossible = null != node && node.Selected;
			this.selectionDragOrigin = e.Location;
		}

		/// <summary>Dragged far enough from a selected node, the mouse starts dragging the selection.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			if ( !this.selectionDragPossible || MouseButtons.Left != e.Button )
				return;

			Size dragSize = SystemInformation.DragSize;
			if ( Math.Abs( e.X - this.selectionDragOrigin.X ) > dragSize.Width / 2 || Math.Abs( e.Y - this.selectionDragOrigin.Y ) > dragSize.Height / 2 )
			{
				this.selectionDragPossible = false;
				if ( null != this.SelectionDragStart )
					this.SelectionDragStart( this, EventArgs.Empty );
			}
		}

		/// <summary>The mouse went up: no selection drag starts.</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			this.selectionDragPossible = false;
			base.OnMouseUp( e );
		}

		private const int BinaryFormatVersion = 1;

		/// <summary>Writes the nodes (key, text, expanded and check state, and their child nodes) to the stream.</summary>
		public void SaveAsBinary( Stream stream )
		{
			BinaryWriter writer = new BinaryWriter( stream );
			writer.Write( "UltraTree" );
			writer.Write( BinaryFormatVersion );
			WriteNodes( writer, this.Nodes );
			writer.Flush();
		}

		private static void WriteNodes( BinaryWriter writer, TreeNodesCollection nodes )
		{
			writer.Write( nodes.Count );
			for ( int i = 0; i < nodes.Count; i++ )
			{
				UltraTreeNode node = nodes[ i ];
				writer.Write( null != node.Key );
				writer.Write( node.Key ?? string.Empty );
				writer.Write( node.Text ?? string.Empty );
				writer.Write( node.Expanded );
				writer.Write( (int)node.CheckedState );
				WriteNodes( writer, node.Nodes );
			}
		}

		/// <summary>Replaces the nodes with the ones written by <see cref="SaveAsBinary"/>.</summary>
		public void LoadFromBinary( Stream stream )
		{
			BinaryReader reader = new BinaryReader( stream );
			if ( "UltraTree" != reader.ReadString() || BinaryFormatVersion != reader.ReadInt32() )
				throw new InvalidDataException( "The stream holds no nodes saved by an UltraTree." );

			this.Nodes.Clear();
			ReadNodes( reader, this.Nodes );
		}

		private static void ReadNodes( BinaryReader reader, TreeNodesCollection nodes )
		{
			int count = reader.ReadInt32();
			for ( int i = 0; i < count; i++ )
			{
				bool hasKey = reader.ReadBoolean();
				string key = reader.ReadString();
				string text = reader.ReadString();
				UltraTreeNode node = nodes.Add( hasKey ? key : null, text );
				bool expanded = reader.ReadBoolean();
				CheckState checkedState = (CheckState)reader.ReadInt32();
				if ( checkedState != node.CheckedState )
					node.CheckedState = checkedState;
				ReadNodes( reader, node.Nodes );
				node.Expanded = expanded;
			}
		}
	}
}
