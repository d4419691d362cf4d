using Infragistics.Documents.Lexing;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// Scans the text of a token line buffer as it reads after an edit, from a start offset on:
	/// the original text before the edit, the new text, then the original text after the edited
	/// range. Positions are offsets in the edited text. Past the new text, it tells which original
	/// line or token starts at the position, so re-lexing can stop where the original lexing
	/// goes on unchanged.
	/// </summary>
	internal sealed class TokenScanner : IScanner<char>
	{
		private TokenLineBufferInternal _buffer;
		private int _editOffset;
		private int _editLength;
		private string _newText;
		private int _position;
		private int _firstLineIndex;
		private int _stopLineIndex;

		public TokenScanner(TokenLineBufferInternal buffer, int startOffset, int editOffset, int editLength, string newText)
		{
			this.Update(buffer, startOffset, editOffset, editLength, newText);
		}

		/// <summary>
		/// Prepares the scanner for scanning the buffer with another edit, or from another start.
		/// </summary>
		public void Update(TokenLineBufferInternal buffer, int startOffset, int editOffset, int editLength, string newText)
		{
			_buffer = buffer;
			_editOffset = editOffset;
			_editLength = editLength;
			_newText = newText ?? string.Empty;
			_position = startOffset - 1;
			_firstLineIndex = buffer.GetLineAtOffset(startOffset).LineIndex;
			_stopLineIndex = -1;
		}

		#region IScanner<char>

		public char Current
		{
			get
			{
				if (_position < _editOffset)
					return _buffer.GetCharacter(_position);

				int newTextIndex = _position - _editOffset;
				if (newTextIndex < _newText.Length)
					return _newText[newTextIndex];

				return _buffer.GetCharacter(this.ToOriginalOffset(_position));
			}
		}

		public bool HasCurrent
		{
			get { return 0 <= _position && _position < this.EditedLength; }
		}

		public int Position
		{
			get { return _position; }
		}

		public bool MoveNext()
		{
			if (_position < this.EditedLength)
				_position++;

			return this.HasCurrent;
		}

		public void MoveTo(int position)
		{
			_position = position;
		}

		#endregion IScanner<char>

		#region Existing lines and tokens

		/// <summary>
		/// The original line starting at the position, when the position is past the new text.
		/// </summary>
		public LineInfoInternal NextExistingLineInfoInternal
		{
			get
			{
				int originalOffset;
				if (this.TryGetUneditedOffset(out originalOffset) == false || originalOffset >= _buffer.Length)
					return null;

				LineInfo line = _buffer.GetLineAtOffset(originalOffset);
				return line.OverallOffset == originalOffset ? line.LineInfoInternal : null;
			}
		}

		/// <summary>
		/// The original token starting at the position, when the position is past the new text.
		/// </summary>
		public LexerToken? NextExistingToken
		{
			get
			{
				LineInfo line;
				int tokenIndex;
				if (this.TryGetExistingToken(out line, out tokenIndex) == false)
					return null;

				return line.LineInfoInternal.GetTokenAtIndex(tokenIndex);
			}
		}

		/// <summary>
		/// Adds the original tokens from the position to the end of their line to the lexing
		/// context's next line; that original line is the last one the re-lexing replaces.
		/// </summary>
		public void AddRemainingTokensOnOriginalLine(LexingContext context)
		{
			LineInfo line;
			int tokenIndex;
			if (this.TryGetExistingToken(out line, out tokenIndex) == false)
				return;

			LineInfoInternal lineInfoInternal = line.LineInfoInternal;
			for (int i = tokenIndex; i < lineInfoInternal.TokenCount; i++)
				context.NextLineTokens.Add(lineInfoInternal.GetTokenAtIndex(i));

			_stopLineIndex = line.LineIndex;
		}

		/// <summary>
		/// The number of original lines, from the line the scanning started on, that the
		/// re-lexed lines replace: through the line whose remaining tokens were taken over, or
		/// else through the last line.
		/// </summary>
		public int GetSpannedOriginalLineCount()
		{
			int lastLineIndex = _stopLineIndex >= 0 ? _stopLineIndex : _buffer.LineCount - 1;
			return lastLineIndex - _firstLineIndex + 1;
		}

		private int EditedLength
		{
			get { return _buffer.Length - _editLength + _newText.Length; }
		}

		private int ToOriginalOffset(int position)
		{
			return position - _newText.Length + _editLength;
		}

		private bool TryGetUneditedOffset(out int originalOffset)
		{
			originalOffset = 0;
			if (_position < _editOffset + _newText.Length)
				return false;

			originalOffset = this.ToOriginalOffset(_position);
			return true;
		}

		private bool TryGetExistingToken(out LineInfo line, out int tokenIndex)
		{
			line = default(LineInfo);
			tokenIndex = -1;

			int originalOffset;
			if (this.TryGetUneditedOffset(out originalOffset) == false || originalOffset > _buffer.Length)
				return false;

			if (originalOffset == _buffer.Length)
			{
				LineInfo? lastLine = _buffer.LastLine;
				if (lastLine == null || lastLine.Value.LastToken == null || lastLine.Value.LastToken.Value.LexerToken.IsEndOfStream == false)
					return false;
			}

			line = _buffer.GetLineAtOffset(originalOffset);

			int tokenStartOffset;
			line.LineInfoInternal.GetTokenAtOffset(originalOffset - line.OverallOffset, out tokenStartOffset, out tokenIndex);

			// only a token starting here, not the middle of one or the rest of one from the
			// previous line
			if (tokenStartOffset != originalOffset - line.OverallOffset || tokenIndex >= line.LineInfoInternal.TokenCount)
				return false;

			if (tokenIndex == 0 && line.LineInfoInternal.DoesContinueOnPreviousLine && line.LineInfoInternal.GetTokenAtIndex(0).IsPartOfMultilineToken)
				return false;

			return true;
		}

		#endregion Existing lines and tokens
	}
}
