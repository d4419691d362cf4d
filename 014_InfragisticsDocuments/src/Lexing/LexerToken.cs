using System;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// A token made by the lexer: the symbol matched, the text (kept only where the symbol's value
	/// does not give it), and the lexer state it was matched in.
	/// </summary>
	internal struct LexerToken
	{
		private readonly string _content;
		private readonly TerminalSymbol _symbol;
		private readonly int _lexerStatePathId;
		private readonly bool _isPartOfMultilineToken;

		private LexerToken(string content, TerminalSymbol symbol, int lexerStatePathId, bool isPartOfMultilineToken)
		{
			_content = content;
			_symbol = symbol;
			_lexerStatePathId = lexerStatePathId;
			_isPartOfMultilineToken = isPartOfMultilineToken;
		}

		public static LexerToken CreateToken(string content, TerminalSymbol symbol, int lexerStatePathId, bool isPartOfMultilineToken)
		{
			return new LexerToken(content, symbol, lexerStatePathId, isPartOfMultilineToken);
		}

		public static LexerToken CreateToken(string content, TerminalSymbol symbol, LexerStatePath lexerStatePath, bool isPartOfMultilineToken = false)
		{
			return new LexerToken(content, symbol, lexerStatePath.Id, isPartOfMultilineToken);
		}

		public static LexerToken CreateEndOfStreamToken(Grammar grammar)
		{
			return new LexerToken(String.Empty, grammar.EndOfStreamSymbol, grammar.DefaultLexerStatePath.Id, false);
		}

		public TerminalSymbol Symbol
		{
			get { return _symbol; }
		}

		public int TerminalSymbolId
		{
			get { return _symbol.Id; }
		}

		public int LexerStatePathId
		{
			get { return _lexerStatePathId; }
		}

		/// <summary>
		/// Whether this is one line's piece of a token that spans lines.
		/// </summary>
		public bool IsPartOfMultilineToken
		{
			get { return _isPartOfMultilineToken; }
		}

		public bool IsEndOfStream
		{
			get { return _symbol != null && _symbol.IsEndOfStream; }
		}

		/// <summary>
		/// The text of the token: its content, or for a literal symbol, the symbol's value.
		/// </summary>
		public string Text
		{
			get { return _content ?? (_symbol == null ? String.Empty : _symbol.Value); }
		}

		public int Length
		{
			get { return this.Text.Length; }
		}

		public override string ToString()
		{
			return _symbol + ": " + this.Text;
		}
	}
}
