using System;
using System.Collections.Generic;
using Infragistics.Documents.Lexing;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// The terminal symbols of a language, grouped in lexer states. The default lexer state holds
	/// the symbols given at construction; a child state is entered on a symbol of its parent and
	/// left on its exit symbol.
	/// </summary>
	public class Grammar
	{
		private readonly List<LexerStatePath> _lexerStatePaths = new List<LexerStatePath>();
		private readonly List<TerminalSymbol> _symbols = new List<TerminalSymbol>();

		public Grammar(IEnumerable<TerminalSymbol> symbols)
		{
			this.EndOfStreamSymbol = this.AddSymbol(new TerminalSymbol("EndOfStream", false, true));
			this.UnrecognizedSymbol = this.AddSymbol(new TerminalSymbol("Unrecognized", true, false));
			this.DefaultLexerStatePath = this.CreateLexerStatePath(null, symbols, null);
		}

		public TerminalSymbol EndOfStreamSymbol { get; private set; }

		public TerminalSymbol UnrecognizedSymbol { get; private set; }

		internal LexerStatePath DefaultLexerStatePath { get; private set; }

		/// <summary>
		/// Adds a lexer state, entered from the parent state on the entry symbol (a symbol of the
		/// parent state) and left on the exit symbol.
		/// </summary>
		internal LexerStatePath AddLexerState(LexerStatePath parent, TerminalSymbol entrySymbol, IEnumerable<TerminalSymbol> symbols, TerminalSymbol exitSymbol)
		{
			LexerStatePath path = this.CreateLexerStatePath(parent, symbols, exitSymbol);
			parent.AddChildState(entrySymbol, path);
			return path;
		}

		internal LexerStatePath LexerStatePathFromId(int id)
		{
			return _lexerStatePaths[id];
		}

		public TerminalSymbol SymbolFromId(int id)
		{
			return _symbols[id];
		}

		private LexerStatePath CreateLexerStatePath(LexerStatePath parent, IEnumerable<TerminalSymbol> symbols, TerminalSymbol exitSymbol)
		{
			List<TerminalSymbol> stateSymbols = new List<TerminalSymbol>();
			foreach (TerminalSymbol symbol in symbols)
				stateSymbols.Add(this.AddSymbol(symbol));

			if (exitSymbol != null && stateSymbols.Contains(exitSymbol) == false)
				stateSymbols.Add(this.AddSymbol(exitSymbol));

			LexerStatePath path = new LexerStatePath(_lexerStatePaths.Count, parent, new LexerStateTerminalSymbolCollection(stateSymbols, exitSymbol));
			_lexerStatePaths.Add(path);
			return path;
		}

		private TerminalSymbol AddSymbol(TerminalSymbol symbol)
		{
			if (_symbols.Contains(symbol))
				return symbol;

			symbol.Id = _symbols.Count;
			_symbols.Add(symbol);
			return symbol;
		}
	}
}
