namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// A range of characters of a text: its start offset and length.
	/// </summary>
	public struct TextSpan
	{
		private readonly int _offset;
		private readonly int _length;

		public TextSpan(int offset, int length)
		{
			_offset = offset;
			_length = length;
		}

		public int Offset
		{
			get { return _offset; }
		}

		public int Start
		{
			get { return _offset; }
		}

		public int Length
		{
			get { return _length; }
		}

		/// <summary>
		/// The offset just after the span.
		/// </summary>
		public int End
		{
			get { return _offset + _length; }
		}

		/// <summary>
		/// Whether the spans overlap or touch.
		/// </summary>
		public bool IntersectsWith(TextSpan span)
		{
			return span.Start <= this.End && span.End >= this.Start;
		}

		public override string ToString()
		{
			return "[" + this.Start + ".." + this.End + ")";
		}
	}
}
