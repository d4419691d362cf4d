using System.Collections.Generic;
using System.Text;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// One line of lexed text: its tokens, and how it joins the lines around it when a token
	/// spans lines.
	/// </summary>
	internal sealed class LineInfoInternal : ILineInfo
	{
		private readonly LexerToken[] _tokens;
		private readonly int _length;
		private readonly LineInfoFlags _flags;

		private LineInfoInternal(LexerToken[] tokens, int backupCount, FiniteAutomatonState dfaStartState, LineInfoFlags flags)
		{
			_tokens = tokens;
			_flags = flags;
			this.BackupCount = backupCount;
			this.DfaStartState = dfaStartState;

			foreach (LexerToken token in tokens)
				_length += token.Length;
		}

		/// <summary>
		/// Creates a line whose tokens all start and end on it.
		/// </summary>
		public static LineInfoInternal Create(IList<LexerToken> tokens, int backupCount)
		{
			return new LineInfoInternal(ToArray(tokens), backupCount, null, LineInfoFlags.None);
		}

		/// <summary>
		/// Creates a line that a token spanning lines starts on, ends on or crosses.
		/// </summary>
		public static LineInfoInternal CreateIncompleteLine(IList<LexerToken> tokens, FiniteAutomatonState dfaStartState, bool isEndOfMultiLineToken, bool doesContinueOnPreviousLine, bool isStartOfMultiLineToken, int backupCount)
		{
			LineInfoFlags flags = LineInfoFlags.None;
			if (isEndOfMultiLineToken)
				flags |= LineInfoFlags.IsEndOfMultiLineToken;
			if (doesContinueOnPreviousLine)
				flags |= LineInfoFlags.DoesContinueOnPreviousLine;
			if (isStartOfMultiLineToken)
				flags |= LineInfoFlags.IsStartOfMultiLineToken;

			return new LineInfoInternal(ToArray(tokens), backupCount, dfaStartState, flags);
		}

		#region Properties

		/// <summary>
		/// The number of lines back the lexing of this line has to start.
		/// </summary>
		public int BackupCount { get; private set; }

		/// <summary>
		/// The automaton state the line starts in, when it starts inside a token.
		/// </summary>
		public FiniteAutomatonState DfaStartState { get; private set; }

		public bool DoesContinueOnPreviousLine
		{
			get { return (_flags & LineInfoFlags.DoesContinueOnPreviousLine) != 0; }
		}

		public bool IsEndOfMultiLineToken
		{
			get { return (_flags & LineInfoFlags.IsEndOfMultiLineToken) != 0; }
		}

		public bool IsStartOfMultiLineToken
		{
			get { return (_flags & LineInfoFlags.IsStartOfMultiLineToken) != 0; }
		}

		public int TokenCount
		{
			get { return _tokens.Length; }
		}

		public int TokenCountSplitByLine
		{
			get { return _tokens.Length; }
		}

		public int FullTokenCount
		{
			get
			{
				// the piece of a token continued from the previous line was counted there
				if (this.DoesContinueOnPreviousLine && _tokens.Length > 0 && _tokens[0].IsPartOfMultilineToken)
					return _tokens.Length - 1;

				return _tokens.Length;
			}
		}

		public int Length
		{
			get { return _length; }
		}

		public int ItemCount
		{
			get { return 1; }
		}

		public ILineInfo ItemToUse
		{
			get { return this; }
		}

		#endregion Properties

		#region Methods

		public char GetCharacter(int offset)
		{
			int tokenStart;
			LexerToken token = this.GetTokenAtOffset(offset, out tokenStart, out int tokenIndex);
			return token.Text[offset - tokenStart];
		}

		public LexerToken GetTokenAtIndex(int index)
		{
			return _tokens[index];
		}

		/// <summary>
		/// Gets the token at the index and its offset on the line.
		/// </summary>
		public LexerToken GetTokenAtIndex(int index, out int offset)
		{
			offset = 0;
			for (int i = 0; i < index; i++)
				offset += _tokens[i].Length;

			return _tokens[index];
		}

		public LexerToken GetTokenAtOffset(int offset)
		{
			return this.GetTokenAtOffset(offset, out int tokenStartOffset, out int tokenIndex);
		}

		/// <summary>
		/// Gets the token covering the offset on the line, with its offset and index. An empty
		/// token (the end of the text) covers its own offset.
		/// </summary>
		public LexerToken GetTokenAtOffset(int offset, out int tokenStartOffset, out int tokenIndex)
		{
			int start = 0;
			for (int i = 0; i < _tokens.Length; i++)
			{
				int length = _tokens[i].Length;
				if (offset < start + length || (length == 0 && offset == start))
				{
					tokenStartOffset = start;
					tokenIndex = i;
					return _tokens[i];
				}

				start += length;
			}

			tokenStartOffset = start;
			tokenIndex = _tokens.Length;
			return default(LexerToken);
		}

		public string GetText()
		{
			StringBuilder builder = new StringBuilder(_length);
			foreach (LexerToken token in _tokens)
				builder.Append(token.Text);

			return builder.ToString();
		}

		/// <summary>
		/// The same line with another backup count.
		/// </summary>
		public LineInfoInternal UpdateBackupCount(int backupCount)
		{
			return new LineInfoInternal(_tokens, backupCount, this.DfaStartState, _flags);
		}

		private static LexerToken[] ToArray(IList<LexerToken> tokens)
		{
			LexerToken[] array = new LexerToken[tokens.Count];
			tokens.CopyTo(array, 0);
			return array;
		}

		#endregion Methods
	}
}
