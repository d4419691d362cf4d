using System;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The editing state of a formatted text value: the caret and the selection, as positions in
	/// the value's text (the text of its text nodes in document order).
	/// </summary>
	internal class FormattedTextEditInfo
	{
		private ParsedFormattedTextValue value;
		private IFormattedLinkLabelOwner owner;
		private Range selectionRange;
		private int caretPosition;

		internal FormattedTextEditInfo( ParsedFormattedTextValue value, IFormattedLinkLabelOwner owner )
		{
			this.value = value;
			this.owner = owner;
		}

		internal ParsedFormattedTextValue Value
		{
			get { return this.value; }
		}

		internal Range SelectionRange
		{
			get { return this.selectionRange; }
			set { this.selectionRange = value; }
		}

		internal int CaretPosition
		{
			get { return this.caretPosition; }
			set { this.caretPosition = value; }
		}

		/// <summary>The caret position before the node's first character: the text length of the text nodes before it.</summary>
		internal int GetNodeCaretStartPosition( NodeBase node )
		{
			int position = 0;
			if ( null != this.value && null != node )
				GetNodeCaretStartPosition( this.value.RootNode, node, ref position );

			return position;
		}

		private static bool GetNodeCaretStartPosition( NodeBase current, NodeBase node, ref int position )
		{
			if ( current == node )
				return true;

			NodeText text = current as NodeText;
			if ( null != text )
				position += text.Text.Length;

			foreach ( NodeBase child in current.ChildNodes )
			{
				if ( GetNodeCaretStartPosition( child, node, ref position ) )
					return true;
			}

			return false;
		}

		/// <summary>A cache for measuring the value with the owner's font; the caller disposes it.</summary>
		internal PositionElementsCache CreatePositionElementsCache( out bool isCacheOwner )
		{
			PositionElementsCache cache = new PositionElementsCache( null != this.owner ? this.owner.BaseFont : null );
			cache.EditInfo = this;
			isCacheOwner = true;
			return cache;
		}

		/// <summary>A run of caret positions: Start and Length characters after it.</summary>
		internal struct Range
		{
			public int Start;
			public int Length;

			public Range( int start, int length )
			{
				this.Start = start;
				this.Length = length;
			}

			public int End
			{
				get { return this.Start + this.Length; }
			}

			public bool IsEmpty
			{
				get { return this.Length <= 0; }
			}

			public void Offset( int delta )
			{
				this.Start += delta;
			}

			public bool Contains( Range range )
			{
				return range.Start >= this.Start && range.End <= this.End;
			}

			/// <summary>True when the position is in the range; the end counts when includeEnd is true.</summary>
			public bool Contains( int position, bool includeEnd )
			{
				return position >= this.Start && ( includeEnd ? position <= this.End : position < this.End );
			}

			public static Range Intersect( Range a, Range b )
			{
				int start = Math.Max( a.Start, b.Start );
				int end = Math.Min( a.End, b.End );
				return end > start ? new Range( start, end - start ) : new Range( start, 0 );
			}
		}
	}
}
