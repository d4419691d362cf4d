using System.Collections.Generic;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// The symbols of a lexer state, in priority order: when two symbols match the same text, the
	/// one listed first wins.
	/// </summary>
	internal sealed class LexerStateTerminalSymbolCollection
	{
		private readonly List<TerminalSymbol> _symbols;
		private readonly TerminalSymbol _exitSymbol;

		internal LexerStateTerminalSymbolCollection(List<TerminalSymbol> symbols, TerminalSymbol exitSymbol)
		{
			_symbols = symbols;
			_exitSymbol = exitSymbol;
		}

		public int IndexOf(TerminalSymbol symbol)
		{
			return _symbols.IndexOf(symbol);
		}

		/// <summary>
		/// Whether matching the symbol leaves this lexer state for its parent.
		/// </summary>
		public bool IsExitSymbol(TerminalSymbol symbol)
		{
			return _exitSymbol != null && _exitSymbol == symbol;
		}

		internal List<TerminalSymbol> ToList()
		{
			return new List<TerminalSymbol>(_symbols);
		}
	}
}
