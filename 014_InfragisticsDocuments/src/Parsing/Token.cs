using Infragistics.Documents.Lexing;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// A token of a text, with its place in the text.
	/// </summary>
	public struct Token
	{
		private readonly LexerToken _lexerToken;
		private readonly int _overallOffset;
		private readonly int _length;

		internal Token(LexerToken lexerToken, int overallOffset, int length)
		{
			_lexerToken = lexerToken;
			_overallOffset = overallOffset;
			_length = length;
		}

		internal LexerToken LexerToken
		{
			get { return _lexerToken; }
		}

		public TerminalSymbol Symbol
		{
			get { return _lexerToken.Symbol; }
		}

		public string Text
		{
			get { return _lexerToken.Text; }
		}

		/// <summary>
		/// The offset of the token from the start of the text.
		/// </summary>
		public int OverallOffset
		{
			get { return _overallOffset; }
		}

		public TextSpan Span
		{
			get { return new TextSpan(_overallOffset, _length); }
		}

		public override string ToString()
		{
			return _lexerToken.ToString();
		}
	}
}
