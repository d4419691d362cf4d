using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree
	{
		private bool fullRowSelect;
		private bool showLines = true;
		private bool showRootLines = true;

		/// <summary>True when a node is selected (and hot tracked) across the whole row.</summary>
		public bool FullRowSelect
		{
			get { return this.fullRowSelect; }
			set { this.fullRowSelect = value; this.Invalidate(); }
		}

		/// <summary>Whether lines join the nodes to their parents.</summary>
		public bool ShowLines
		{
			get { return this.showLines; }
			set { this.showLines = value; this.Invalidate(); }
		}

		/// <summary>Whether lines join the root nodes.</summary>
		public bool ShowRootLines
		{
			get { return this.showRootLines; }
			set { this.showRootLines = value; this.Invalidate(); }
		}

		/// <summary>Collapses every node of the tree.</summary>
		public void CollapseAll()
		{
			foreach ( UltraTreeNode node in this.Nodes )
				node.CollapseAll();
		}
	}

	public partial class Override
	{
		private IComparer sortComparer;

		/// <summary>Compares the nodes when they are sorted (null: by their text).</summary>
		public IComparer SortComparer
		{
			get { return this.sortComparer; }
			set { this.sortComparer = value; this.Changed( PropertyIds.Override ); }
		}
	}

	public partial class TreeNodesCollection
	{
		/// <summary>Resets the nodes' own settings.</summary>
		public void ResetOverride()
		{
			if ( this.HasOverride )
				this.overrideObj.Reset();
		}

		// The comparer of the nodes' own settings, else their parent node's.
		private IComparer SortComparerResolved
		{
			get
			{
				if ( this.HasOverride && null != this.overrideObj.SortComparer )
					return this.overrideObj.SortComparer;

				if ( null != this.parentNode && this.parentNode.HasOverride )
					return this.parentNode.Override.SortComparer;

				return null;
			}
		}
	}

	/// <summary>The empty area of the tree below its last node.</summary>
	public class NodeClientAreaUIElement : UIElement
	{
		public NodeClientAreaUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
