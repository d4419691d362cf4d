using System.Collections.Generic;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// A lexer state: the symbols matched while in it, the state it was entered from, and the
	/// states it enters on some of its symbols.
	/// </summary>
	internal sealed class LexerStatePath
	{
		private readonly Dictionary<TerminalSymbol, LexerStatePath> _childStates = new Dictionary<TerminalSymbol, LexerStatePath>();
		private FiniteAutomatonState _initialState;

		internal LexerStatePath(int id, LexerStatePath parent, LexerStateTerminalSymbolCollection symbols)
		{
			this.Id = id;
			this.Parent = parent;
			this.Symbols = symbols;
		}

		public int Id { get; private set; }

		public LexerStatePath Parent { get; private set; }

		public LexerStateTerminalSymbolCollection Symbols { get; private set; }

		/// <summary>
		/// The start state of the automaton matching the symbols of this lexer state.
		/// </summary>
		public FiniteAutomatonState InitialState
		{
			get
			{
				if (_initialState == null)
					_initialState = FiniteAutomatonState.CreateInitialState(this.Symbols.ToList());

				return _initialState;
			}
		}

		internal void AddChildState(TerminalSymbol entrySymbol, LexerStatePath childState)
		{
			_childStates[entrySymbol] = childState;
		}

		public bool ShouldEnterChildStateOnSymbol(TerminalSymbol symbol, out LexerStatePath childStatePath)
		{
			return _childStates.TryGetValue(symbol, out childStatePath);
		}
	}
}
