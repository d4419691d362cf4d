using System;
using Infragistics.Documents.Lexing;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// A symbol of the grammar that the lexer matches in the text: a literal, compared with or
	/// without case, or a regular expression. A symbol may carry a lookahead pattern that the text
	/// after the match must (or, when negative, must not) satisfy.
	/// </summary>
	public class TerminalSymbol
	{
		private FiniteAutomatonState _lookaheadPatternInitialState;

		public TerminalSymbol(string name, string value, TerminalSymbolComparison comparison = TerminalSymbolComparison.Literal)
			: this(name, value, comparison, null, false)
		{
		}

		public TerminalSymbol(string name, string value, TerminalSymbolComparison comparison, string lookaheadPattern, bool isLookaheadNegative)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			this.Name = name;
			this.Value = value;
			this.Comparison = comparison;
			this.LookaheadPattern = lookaheadPattern;
			this.IsLookaheadNegative = isLookaheadNegative;
		}

		internal TerminalSymbol(string name, bool isUnrecognized, bool isEndOfStream)
		{
			this.Name = name;
			this.Value = String.Empty;
			this.Comparison = TerminalSymbolComparison.RegularExpression;
			this.IsUnrecognized = isUnrecognized;
			this.IsEndOfStream = isEndOfStream;
		}

		/// <summary>
		/// The identifier of the symbol within its grammar.
		/// </summary>
		public int Id { get; internal set; }

		public string Name { get; private set; }

		/// <summary>
		/// The literal text, or the pattern of a regular expression symbol.
		/// </summary>
		public string Value { get; private set; }

		public TerminalSymbolComparison Comparison { get; private set; }

		public string LookaheadPattern { get; private set; }

		public bool IsLookaheadNegative { get; private set; }

		/// <summary>
		/// Whether this is the grammar's symbol for text no other symbol matches.
		/// </summary>
		public bool IsUnrecognized { get; private set; }

		/// <summary>
		/// Whether this is the grammar's symbol for the end of the text.
		/// </summary>
		public bool IsEndOfStream { get; private set; }

		/// <summary>
		/// The start state of the automaton of the lookahead pattern, or null without one.
		/// </summary>
		internal FiniteAutomatonState LookaheadPatternInitialState
		{
			get
			{
				if (this._lookaheadPatternInitialState == null && this.LookaheadPattern != null)
					this._lookaheadPatternInitialState = FiniteAutomatonState.CreatePatternInitialState(this, this.LookaheadPattern);

				return this._lookaheadPatternInitialState;
			}
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
