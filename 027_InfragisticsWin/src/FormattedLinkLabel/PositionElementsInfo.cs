using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The state of laying the nodes of a formatted text out into lines within a rectangle: the
	/// line being filled, the lines done, the fonts and measuring, and the container the section
	/// elements go into.
	/// </summary>
	internal partial class PositionElementsInfo
	{
		public Rectangle layoutRect;
		public LineInfo currLineInfo;
		private List<LineInfo> lines = new List<LineInfo>();
		private PositionElementsCache cache;
		private ContainerElemInfo containerElemInfo;

		public PositionElementsInfo( PositionElementsCache cache, ContainerElemInfo containerElemInfo )
		{
			this.cache = cache;
			this.containerElemInfo = containerElemInfo;
			this.currLineInfo = new LineInfo( 0, 0 );
		}

		/// <summary>Starts laying out into the rectangle, from its top left.</summary>
		public void BeginLayout( Rectangle layoutRect )
		{
			this.layoutRect = layoutRect;
			this.lines.Clear();
			this.currLineInfo = new LineInfo( layoutRect.Top, layoutRect.Left );
		}

		public PositionElementsCache Cache { get { return this.cache; } }

		public ContainerElemInfo ContainerElemInfo { get { return this.containerElemInfo; } }

		public IList<LineInfo> Lines { get { return this.lines; } }

		public bool LineHasContent { get { return this.currLineInfo.Items.Count > 0; } }

		/// <summary>Puts the item at the end of the line, starting a new line when it does not fit.</summary>
		public void AddLineItem( LineItem item )
		{
			if ( this.LineHasContent && this.currLineInfo.Right + item.size.Width > this.layoutRect.Right )
				this.FinishCurrentLine();

			item.location = new Point( this.currLineInfo.Right, this.currLineInfo.Top );
			this.currLineInfo.Items.Add( item );
			this.currLineInfo.Right += item.size.Width;
			this.currLineInfo.Height = Math.Max( this.currLineInfo.Height, item.size.Height );
		}

		/// <summary>Closes the line being filled; the next items go on the line below.</summary>
		public void FinishCurrentLine()
		{
			LineInfo done = this.currLineInfo;
			this.lines.Add( done );
			this.currLineInfo = new LineInfo( done.Top + done.Height, this.layoutRect.Left );
		}

		/// <summary>Adds an empty line one base font line high.</summary>
		public void InsertEmptyLine()
		{
			if ( this.LineHasContent )
				this.FinishCurrentLine();

			this.currLineInfo.Height = this.cache.BaseFont.Height;
			this.FinishCurrentLine();
		}
	}

	/// <summary>A line of laid out items.</summary>
	internal class LineInfo
	{
		public int Top;
		public int Height;
		public int Right;
		public readonly List<LineItem> Items = new List<LineItem>();

		public LineInfo( int top, int left )
		{
			this.Top = top;
			this.Right = left;
		}

		/// <summary>The line's top; items on one line share it.</summary>
		public int TopBaseLine { get { return this.Top; } }

		public LineItem LastItem { get { return this.Items.Count > 0 ? this.Items[this.Items.Count - 1] : null; } }
	}

	/// <summary>How a line item is shifted from the line's baseline.</summary>
	internal enum LineItemOffsetType
	{
		None,
		Subscript,
		Superscript,
	}

	/// <summary>A laid out run of a node: its size, text and place on the line.</summary>
	internal class LineItem
	{
		public readonly NodeBase Node;
		public Size size;
		public readonly string Text;
		/// <summary>Where Text starts in the node's text.</summary>
		public int StartIndex;
		public Point location;
		public int Offset;
		public LineItemOffsetType OffsetType;
		public UIElement Elem;

		public LineItem( NodeBase node, Size size, string text, ref PositionElementsInfo info )
		{
			this.Node = node;
			this.size = size;
			this.Text = text;
		}
	}

	/// <summary>Fonts of the nodes and text measuring.</summary>
	internal partial class PositionElementsCache
	{
		private Font baseFont;

		public PositionElementsCache( Font baseFont )
		{
			this.baseFont = baseFont ?? Control.DefaultFont;
		}

		public Font BaseFont { get { return this.baseFont; } }

		/// <summary>The node's font: the base font with the font settings the node and its ancestors make.</summary>
		public Font GetFont( NodeBase node, out bool disposeFont )
		{
			AppearanceData appData = new AppearanceData();
			ResolveAppearanceContext context = new ResolveAppearanceContext( AppearancePropFlags.FontData );
			node.ResolveAppearance( ref appData, ref context );

			disposeFont = appData.HasFontData;
			return disposeFont ? appData.CreateFont( this.baseFont ) : this.baseFont;
		}

		public SizeF MeasureText( string text, int startIndex, int length, Font font )
		{
			string part = Parser.Substring( text, startIndex, length );
			// A word's trailing space counts (Mono leaves trailing spaces out): measured with a
			// stop after it, less the stop.
			Size size = TextRenderer.MeasureText( part + "|", font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix );
			size.Width -= TextRenderer.MeasureText( "|", font, new Size( int.MaxValue, int.MaxValue ), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix ).Width;
			return size;
		}
	}

	/// <summary>The element the section elements of a layout go into, and its elements from the last layout.</summary>
	internal class ContainerElemInfo
	{
		private UIElement containerElem;
		private ArrayList oldElements;

		public ContainerElemInfo( UIElement containerElem, ArrayList oldElements )
		{
			this.containerElem = containerElem;
			this.oldElements = oldElements;
		}

		public UIElement ContainerElem { get { return this.containerElem; } }

		public UIElement ExtractOldElem( Type type )
		{
			return UIElement.ExtractExistingElement( this.oldElements, type, true );
		}
	}

	/// <summary>The element that shows a line item of a formatted text node.</summary>
	public partial class SectionUIElement : UIElement
	{
		private NodeBase node;

		public SectionUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal NodeBase Node
		{
			get { return this.node; }
		}

		internal void Initialize( NodeBase node )
		{
			this.node = node;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.node )
			{
				ResolveAppearanceContext context = new ResolveAppearanceContext( requestedProps );
				this.node.ResolveAppearance( ref appearance, ref context );
				requestedProps = context.flags;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
