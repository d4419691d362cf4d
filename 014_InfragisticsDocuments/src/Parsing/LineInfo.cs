using System.Text;
using Infragistics.Documents.Lexing;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// A line of a token line buffer, with its index and its offset in the text.
	/// </summary>
	internal struct LineInfo
	{
		private readonly LineInfoInternal _lineInfoInternal;
		private readonly TokenLineBufferInternal _buffer;
		private readonly int _overallOffset;
		private readonly int _lineIndex;

		internal LineInfo(LineInfoInternal lineInfoInternal, TokenLineBufferInternal buffer, int overallOffset, int lineIndex)
		{
			_lineInfoInternal = lineInfoInternal;
			_buffer = buffer;
			_overallOffset = overallOffset;
			_lineIndex = lineIndex;
		}

		#region Properties

		public LineInfoInternal LineInfoInternal
		{
			get { return _lineInfoInternal; }
		}

		public int LineIndex
		{
			get { return _lineIndex; }
		}

		/// <summary>
		/// The offset of the line's first character from the start of the text.
		/// </summary>
		public int OverallOffset
		{
			get { return _overallOffset; }
		}

		public int Length
		{
			get { return _lineInfoInternal.Length; }
		}

		public int BackupCount
		{
			get { return _lineInfoInternal.BackupCount; }
		}

		public int TokenCountSplitByLine
		{
			get { return _lineInfoInternal.TokenCountSplitByLine; }
		}

		/// <summary>
		/// The last token on the line, or null for a line without tokens.
		/// </summary>
		public Token? LastToken
		{
			get
			{
				int count = _lineInfoInternal.TokenCount;
				if (count == 0)
					return null;

				int offset;
				LexerToken token = _lineInfoInternal.GetTokenAtIndex(count - 1, out offset);
				return new Token(token, _overallOffset + offset, token.Length);
			}
		}

		#endregion Properties

		#region Methods

		public char GetCharacter(int offset)
		{
			return _lineInfoInternal.GetCharacter(offset);
		}

		/// <summary>
		/// Gets the text of the line, with or without its line break.
		/// </summary>
		public string GetText(bool includeLineBreak)
		{
			string text = _lineInfoInternal.GetText();
			if (includeLineBreak)
				return text;

			return text.TrimEnd('\r', '\n');
		}

		public void GetText(StringBuilder builder)
		{
			builder.Append(_lineInfoInternal.GetText());
		}

		/// <summary>
		/// The number of spaces and tabs the line starts with.
		/// </summary>
		public int GetLeadingWhitespaceLength()
		{
			string text = _lineInfoInternal.GetText();
			int length = 0;
			while (length < text.Length && (text[length] == ' ' || text[length] == '\t'))
				length++;

			return length;
		}

		/// <summary>
		/// Gets the token covering the offset on the line.
		/// </summary>
		public Token GetTokenAtOffset(int offset, bool splitMultilineTokensByLine)
		{
			int tokenStartOffset, tokenIndex;
			_lineInfoInternal.GetTokenAtOffset(offset, out tokenStartOffset, out tokenIndex);

			int startLineIndex, endLineIndex, tokenStart, tokenEnd;
			return this.GetTokenAtIndex(tokenIndex, splitMultilineTokensByLine, out startLineIndex, out endLineIndex, out tokenStart, out tokenEnd);
		}

		/// <summary>
		/// Gets the token at the index on the line. Unless the token is to be split by line, a
		/// token spanning lines is given whole, with the lines it starts and ends on and its
		/// index on each of them.
		/// </summary>
		public Token GetTokenAtIndex(int index, bool splitMultilineTokensByLine, out int startLineIndex, out int endLineIndex, out int tokenStart, out int tokenEnd)
		{
			int offset;
			LexerToken piece = _lineInfoInternal.GetTokenAtIndex(index, out offset);

			startLineIndex = endLineIndex = _lineIndex;
			tokenStart = tokenEnd = index;

			if (splitMultilineTokensByLine || piece.IsPartOfMultilineToken == false)
				return new Token(piece, _overallOffset + offset, piece.Length);

			// walk back over the lines the token started on
			LineInfo startLine = this;
			int startOffset = _overallOffset + offset;
			StringBuilder text = new StringBuilder(piece.Text);
			while (tokenStart == 0 && startLine.LineInfoInternal.DoesContinueOnPreviousLine && startLine.LineIndex > 0)
			{
				startLine = _buffer.GetLineAtIndex(startLine.LineIndex - 1);
				tokenStart = startLine.LineInfoInternal.TokenCount - 1;

				int previousOffset;
				LexerToken previous = startLine.LineInfoInternal.GetTokenAtIndex(tokenStart, out previousOffset);
				text.Insert(0, previous.Text);
				startOffset = startLine.OverallOffset + previousOffset;
			}

			// and on over the lines it goes on to
			LineInfo endLine = this;
			while (tokenEnd == endLine.LineInfoInternal.TokenCount - 1 && endLine.LineInfoInternal.IsStartOfMultiLineToken && endLine.LineIndex + 1 < _buffer.LineCount)
			{
				endLine = _buffer.GetLineAtIndex(endLine.LineIndex + 1);
				tokenEnd = 0;
				text.Append(endLine.LineInfoInternal.GetTokenAtIndex(0).Text);
			}

			startLineIndex = startLine.LineIndex;
			endLineIndex = endLine.LineIndex;

			LexerToken whole = LexerToken.CreateToken(text.ToString(), piece.Symbol, piece.LexerStatePathId, true);
			return new Token(whole, startOffset, text.Length);
		}

		/// <summary>
		/// The index on this line of the token (or piece of a token) starting where the token
		/// does, or -1.
		/// </summary>
		public int IndexOf(Token token)
		{
			int offset = _overallOffset;
			for (int i = 0, count = _lineInfoInternal.TokenCount; i < count; i++)
			{
				if (offset == token.OverallOffset)
					return i;

				offset += _lineInfoInternal.GetTokenAtIndex(i).Length;
			}

			return -1;
		}

		#endregion Methods
	}
}
