using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The appearance properties still to resolve while walking up from a node, and the owner
	/// that resolves what the nodes leave (with the font the text starts from).
	/// </summary>
	internal partial struct ResolveAppearanceContext
	{
		public AppearancePropFlags flags;
		private IFormattedLinkLabelOwner owner;
		private Font baseFont;

		public ResolveAppearanceContext( AppearancePropFlags flags )
		{
			this.flags = flags;
			this.owner = null;
			this.baseFont = null;
		}

		public ResolveAppearanceContext( IFormattedLinkLabelOwner owner ) : this( owner, null )
		{
		}

		public ResolveAppearanceContext( IFormattedLinkLabelOwner owner, Font baseFont )
		{
			this.flags = 0;
			this.owner = owner;
			this.baseFont = baseFont;
		}

		public IFormattedLinkLabelOwner Owner
		{
			get { return this.owner; }
		}

		/// <summary>The font given to the context, else the owner's.</summary>
		public Font BaseFont
		{
			get { return null != this.baseFont || null == this.owner ? this.baseFont : this.owner.BaseFont; }
		}
	}

	/// <summary>The margins of a block node.</summary>
	public partial class Margins
	{
		public int Left, Top, Right, Bottom;
		public bool IsPercentage;

		public Margins( int left, int top, int right, int bottom, bool isPercentage )
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
			this.IsPercentage = isPercentage;
		}

		public Margins Clone()
		{
			return (Margins)this.MemberwiseClone();
		}
	}

	/// <summary>The editing state an editor keeps on the root of the value it edits.</summary>
	internal class EditInfo
	{
	}

	/// <summary>
	/// A node of the parsed formatted text: an element (with its attributes) or a run of text, with
	/// its child nodes in document order.
	/// </summary>
	internal partial class NodeBase
	{
		private NodeBase parent;
		private List<NodeBase> childNodes;

		internal NodeBase()
		{
		}

		#region Tree

		public NodeBase Parent
		{
			get { return this.parent; }
		}

		internal virtual NodeRoot Root
		{
			get { return null != this.parent ? this.parent.Root : null; }
		}

		public int ChildNodeCount
		{
			get { return null != this.childNodes ? this.childNodes.Count : 0; }
		}

		/// <summary>The child nodes in document order (none: an empty list).</summary>
		public IList<NodeBase> ChildNodes
		{
			get { return null != this.childNodes ? (IList<NodeBase>)this.childNodes.AsReadOnly() : new NodeBase[0]; }
		}

		public NodeBase GetChildNode( int index )
		{
			return this.childNodes[index];
		}

		public NodeBase FirstChildNode
		{
			get { return this.ChildNodeCount > 0 ? this.childNodes[0] : null; }
		}

		public NodeBase LastChildNode
		{
			get { return this.ChildNodeCount > 0 ? this.childNodes[this.childNodes.Count - 1] : null; }
		}

		public void AddChildNode( NodeBase node )
		{
			if ( null == node )
				throw new ArgumentNullException( "node" );

			if ( null != node.parent )
				node.parent.RemoveChildNode( node );

			if ( null == this.childNodes )
				this.childNodes = new List<NodeBase>();

			node.parent = this;
			this.childNodes.Add( node );
		}

		public void RemoveChildNode( NodeBase node )
		{
			if ( null != this.childNodes && this.childNodes.Remove( node ) )
				node.parent = null;
		}

		/// <summary>The node after this one in document order (first child, else next sibling up the tree).</summary>
		public NodeBase GetSuccessor()
		{
			if ( this.ChildNodeCount > 0 )
				return this.childNodes[0];

			for ( NodeBase node = this; null != node.parent; node = node.parent )
			{
				List<NodeBase> siblings = node.parent.childNodes;
				int index = siblings.IndexOf( node );
				if ( index + 1 < siblings.Count )
					return siblings[index + 1];
			}

			return null;
		}

		/// <summary>The node before this one in document order.</summary>
		public NodeBase GetPredecessor()
		{
			if ( null == this.parent )
				return null;

			List<NodeBase> siblings = this.parent.childNodes;
			int index = siblings.IndexOf( this );
			if ( index == 0 )
				return this.parent;

			NodeBase node = siblings[index - 1];
			while ( node.ChildNodeCount > 0 )
				node = node.LastChildNode;

			return node;
		}

		#endregion Tree

		#region Markup

		/// <summary>The element name the node is written as; null for nodes written without one.</summary>
		public virtual string XmlElementName
		{
			get { return null; }
		}

		/// <summary>The text of the node: its markup, or with withoutFormatting only the text it shows.</summary>
		public string GetText( bool withoutFormatting )
		{
			StringBuilder sb = new StringBuilder();

			if ( this is NodeRoot )
				this.GetInnerText( sb, withoutFormatting );
			else
				this.GetOuterText( sb, withoutFormatting );

			return sb.ToString();
		}

		/// <summary>Appends what is inside the node: its children's text.</summary>
		public virtual void GetInnerText( StringBuilder appendStringBuilder, bool raw )
		{
			if ( null == this.childNodes )
				return;

			foreach ( NodeBase child in this.childNodes )
				child.GetOuterText( appendStringBuilder, raw );
		}

		/// <summary>Appends the node with its element tags and attributes (only the inner text when raw).</summary>
		internal virtual void GetOuterText( StringBuilder sb, bool raw )
		{
			string name = this.XmlElementName;

			if ( raw || null == name )
			{
				this.GetInnerText( sb, raw );
				return;
			}

			sb.Append( '<' ).Append( name );
			this.GetAttributes( sb );

			if ( 0 == this.ChildNodeCount )
			{
				sb.Append( "/>" );
				return;
			}

			sb.Append( '>' );
			this.GetInnerText( sb, raw );
			sb.Append( "</" ).Append( name ).Append( '>' );
		}

		/// <summary>Appends the node's attributes (each with a leading space).</summary>
		public virtual void GetAttributes( StringBuilder sb )
		{
		}

		/// <summary>Reads the attributes of the element the reader is on.</summary>
		public void ReadAttributes( XmlTextReader reader )
		{
			for ( int i = 0; i < reader.AttributeCount; i++ )
			{
				reader.MoveToAttribute( i );
				this.ReadAttribute( reader.Name, reader.Value );
			}
		}

		/// <summary>Takes an attribute; true when the node knows it.</summary>
		public virtual bool ReadAttribute( string attributeName, string attributeValue )
		{
			return false;
		}

		#endregion Markup

		#region Clone

		/// <summary>A copy of the node without its children.</summary>
		internal virtual NodeBase CloneSelf()
		{
			NodeBase clone = (NodeBase)this.MemberwiseClone();
			clone.parent = null;
			clone.childNodes = null;
			return clone;
		}

		/// <summary>A deep copy of the node and its children.</summary>
		internal NodeBase Clone()
		{
			NodeBase clone = this.CloneSelf();

			if ( null != this.childNodes )
			{
				foreach ( NodeBase child in this.childNodes )
					clone.AddChildNode( child.Clone() );
			}

			return clone;
		}

		#endregion Clone

		#region Appearance

		/// <summary>Resolves the node's appearance: its own settings first, then its ancestors'.</summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			for ( NodeBase node = this; null != node && 0 != info.flags; node = node.parent )
				node.ResolveSelfAppearance( ref appData, ref info );
		}

		/// <summary>Merges what this node sets into the appearance.</summary>
		protected virtual void ResolveSelfAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
		}

		/// <summary>The node's style (size, float ...); null for nodes without one.</summary>
		internal virtual StyleInfo Style
		{
			get { return null; }
		}

		/// <summary>The node's own line alignment; Default takes the enclosing node's.</summary>
		internal LineAlignment LineAlignment;

		/// <summary>The line alignment set on the node or the nearest ancestor; Default when none sets one.</summary>
		internal LineAlignment LineAlignmentResolved
		{
			get
			{
				for ( NodeBase node = this; null != node; node = node.parent )
				{
					if ( LineAlignment.Default != node.LineAlignment )
						return node.LineAlignment;
				}

				return LineAlignment.Default;
			}
		}

		/// <summary>The node's own vertical alignment; Default takes the enclosing node's.</summary>
		internal VerticalAlignment VerticalAlignment;

		/// <summary>The vertical alignment set on the node or the nearest ancestor; Default when none sets one.</summary>
		internal VerticalAlignment VerticalAlignmentResolved
		{
			get
			{
				for ( NodeBase node = this; null != node; node = node.parent )
				{
					if ( VerticalAlignment.Default != node.VerticalAlignment )
						return node.VerticalAlignment;
				}

				return VerticalAlignment.Default;
			}
		}

		/// <summary>The title (tooltip) of the link the node is in, or null.</summary>
		internal string TitleResolved
		{
			get
			{
				for ( NodeBase node = this; null != node; node = node.parent )
				{
					NodeAnchor anchor = node as NodeAnchor;
					if ( null != anchor && null != anchor.Title )
						return anchor.Title;
				}

				return null;
			}
		}

		#endregion Appearance

		#region Layout

		/// <summary>Lays out the node and then its children into lines.</summary>
		internal void PositionElements( ref PositionElementsInfo info )
		{
			this.PositionSelf( ref info );
			this.PositionChildNodes( ref info );
		}

		protected virtual void PositionSelf( ref PositionElementsInfo info )
		{
		}

		protected virtual void PositionChildNodes( ref PositionElementsInfo info )
		{
			if ( null == this.childNodes )
				return;

			foreach ( NodeBase child in this.childNodes.ToArray() )
				child.PositionElements( ref info );
		}

		/// <summary>A line item for a run of the node's text.</summary>
		internal LineItem CreateLineItem( ref PositionElementsInfo info, Font font, string text, int startIndex, int length, SizeF size )
		{
			LineItem item = new LineItem( this, Size.Ceiling( size ), Parser.Substring( text, startIndex, length ), ref info );
			item.StartIndex = startIndex;
			return item;
		}

		/// <summary>Creates the element that shows a line item of the node.</summary>
		public virtual void CreateUIElement( ref PositionElementsInfo info, LineItem item )
		{
			SectionUIElement elem = (SectionUIElement)info.ContainerElemInfo.ExtractOldElem( typeof( SectionUIElement ) );

			if ( elem == null )
				elem = new SectionUIElement( info.ContainerElemInfo.ContainerElem );

			elem.Initialize( this );
			elem.Rect = new Rectangle( Point.Empty, item.size );
			item.Elem = elem;
		}

		#endregion Layout
	}

	/// <summary>A run of text.</summary>
	internal partial class NodeText : NodeBase
	{
		private string text = string.Empty;

		internal NodeText()
		{
		}

		internal NodeText( string text )
		{
			this.text = text ?? string.Empty;
		}

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}

		internal override void GetOuterText( StringBuilder sb, bool raw )
		{
			sb.Append( raw ? this.text : Parser.EscapeText( this.text ) );
		}

		/// <summary>Lays the text out word by word, so a line breaks between words.</summary>
		protected override void PositionSelf( ref PositionElementsInfo info )
		{
			if ( this.text.Length == 0 )
				return;

			bool disposeFont;
			Font font = info.Cache.GetFont( this, out disposeFont );
			try
			{
				int start = 0;
				while ( start < this.text.Length )
				{
					int end = start;
					while ( end < this.text.Length && !Parser.IsWhiteSpace( this.text[end] ) )
						end++;
					while ( end < this.text.Length && Parser.IsWhiteSpace( this.text[end] ) )
						end++;

					SizeF size = info.Cache.MeasureText( this.text, start, end - start, font );
					info.AddLineItem( this.CreateLineItem( ref info, font, this.text, start, end - start, size ) );
					start = end;
				}
			}
			finally
			{
				if ( disposeFont )
					font.Dispose();
			}
		}
	}

	/// <summary>A node laid out as a block of its own (the root, a paragraph).</summary>
	internal class NodeBlock : NodeBase
	{
		private Margins margins;
		private LineAlignment lineAlignment;

		internal NodeBlock()
		{
		}

		public Margins Margins
		{
			get { return this.margins; }
			set { this.margins = value; }
		}

		/// <summary>The alignment of the block's lines its align attribute sets (Default when none).</summary>
		public LineAlignment LineAlignment
		{
			get { return this.lineAlignment; }
			set { this.lineAlignment = value; }
		}

		/// <summary>The block's own line alignment, else the nearest enclosing block's, else Left.</summary>
		public LineAlignment LineAlignmentResolved
		{
			get
			{
				for ( NodeBase node = this; null != node; node = node.Parent )
				{
					NodeBlock block = node as NodeBlock;
					if ( null != block && LineAlignment.Default != block.lineAlignment )
						return block.lineAlignment;
				}

				return LineAlignment.Left;
			}
		}

		public override bool ReadAttribute( string attributeName, string attributeValue )
		{
			if ( Parser.StringEquals( "align", attributeName, true ) )
			{
				switch ( ( attributeValue ?? string.Empty ).Trim().ToLowerInvariant() )
				{
					case "left": this.lineAlignment = LineAlignment.Left; return true;
					case "center": this.lineAlignment = LineAlignment.Center; return true;
					case "right": this.lineAlignment = LineAlignment.Right; return true;
					case "justify": this.lineAlignment = LineAlignment.Justify; return true;
				}

				return false;
			}

			return base.ReadAttribute( attributeName, attributeValue );
		}

		public override void GetAttributes( StringBuilder sb )
		{
			base.GetAttributes( sb );

			if ( LineAlignment.Default != this.lineAlignment )
				Parser.AppendAttribute( sb, "align", "\"" + this.lineAlignment.ToString().ToLowerInvariant() + "\"" );
		}

		internal override NodeBase CloneSelf()
		{
			NodeBlock clone = (NodeBlock)base.CloneSelf();
			if ( null != this.margins )
				clone.margins = this.margins.Clone();
			return clone;
		}
	}

	/// <summary>A node laid out within the line (bold, a span, a link ...).</summary>
	internal class NodeInline : NodeBase
	{
		internal NodeInline()
		{
		}
	}
}
