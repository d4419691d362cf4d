using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// A state of the deterministic automaton that matches the terminal symbols of a lexer state.
	/// The states are made from a nondeterministic automaton of the symbols' patterns as the input
	/// asks for them (subset construction), and kept, so the same set of positions is always the
	/// same state object.
	/// </summary>
	internal sealed class FiniteAutomatonState
	{
		private readonly Automaton _automaton;
		private readonly NfaNode[] _nodes;
		private readonly TerminalSymbol[] _symbols;
		/// <summary>
		/// Filled on demand by TransitionOn: one entry per character read from this state.
		/// </summary>
		private readonly Dictionary<char, FiniteAutomatonState> _transitions = new Dictionary<char, FiniteAutomatonState>();
		private readonly bool _hasTransitions;
		private FiniteAutomatonState _endOfStreamState;

		private FiniteAutomatonState(Automaton automaton, NfaNode[] nodes, TerminalSymbol[] symbols)
		{
			_automaton = automaton;
			_nodes = nodes;
			_symbols = symbols;
			// Only character edges count; the nodes are already epsilon-closed.
			_hasTransitions = nodes.Any(n => n.Edges.Count > 0);
		}

		#region Creation

		/// <summary>
		/// Creates the start state of the automaton matching any of the symbols.
		/// </summary>
		internal static FiniteAutomatonState CreateInitialState(IList<TerminalSymbol> symbols)
		{
			Automaton automaton = new Automaton(symbols);
			NfaNode start = new NfaNode();
			foreach (TerminalSymbol symbol in symbols)
			{
				Fragment fragment = symbol.Comparison == TerminalSymbolComparison.RegularExpression
					? new PatternParser(symbol.Value).Parse()
					: Fragment.FromLiteral(symbol.Value, symbol.Comparison == TerminalSymbolComparison.LiteralIgnoreCase);

				// An empty literal gives a fragment whose start is its end, so the start state
				// itself accepts that symbol.
				fragment.End.AcceptedSymbol = symbol;
				start.Epsilons.Add(fragment.Start);
			}

			// Symbols earlier in the list rank first in every state's Symbols.
			return automaton.GetState(Closure(new[] { start }));
		}

		/// <summary>
		/// Creates the start state of the automaton of a symbol's lookahead pattern.
		/// </summary>
		internal static FiniteAutomatonState CreatePatternInitialState(TerminalSymbol symbol, string pattern)
		{
			Automaton automaton = new Automaton(new[] { symbol });
			Fragment fragment = new PatternParser(pattern).Parse();
			fragment.End.AcceptedSymbol = symbol;
			return automaton.GetState(Closure(new[] { fragment.Start }));
		}

		#endregion Creation

		#region Properties

		/// <summary>
		/// Whether any input leads on from this state.
		/// </summary>
		public bool HasTransitions
		{
			get { return _hasTransitions; }
		}

		/// <summary>
		/// Whether the input read up to this state matches a symbol.
		/// </summary>
		public bool IsAcceptor
		{
			get { return _symbols.Length > 0; }
		}

		/// <summary>
		/// Whether this is the dead state: no symbol matches and none can any more.
		/// </summary>
		public bool IsEmpty
		{
			// The end-of-stream state has no nodes but keeps its symbols, so it is not empty.
			get { return _nodes.Length == 0 && _symbols.Length == 0; }
		}

		/// <summary>
		/// The symbols matched at this state, in the order of the lexer state's symbols.
		/// </summary>
		public TerminalSymbol[] Symbols
		{
			get { return _symbols; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// A character that no edge matches gives an empty node list, whose key "" is the Empty
		/// state.
		/// </summary>
		public FiniteAutomatonState TransitionOn(char input)
		{
			FiniteAutomatonState next;
			if (_transitions.TryGetValue(input, out next))
				return next;

			List<NfaNode> targets = new List<NfaNode>();
			foreach (NfaNode node in _nodes)
			{
				foreach (NfaEdge edge in node.Edges)
				{
					if (edge.Matches(input))
						targets.Add(edge.Target);
				}
			}

			next = _automaton.GetState(Closure(targets));
			_transitions[input] = next;
			return next;
		}

		/// <summary>
		/// The state after the end of the input: it accepts what this state accepts and leads
		/// nowhere.
		/// </summary>
		public FiniteAutomatonState TransitionOnEndOfStream()
		{
			if (_endOfStreamState == null)
				_endOfStreamState = _symbols.Length == 0 ? _automaton.Empty : new FiniteAutomatonState(_automaton, new NfaNode[0], _symbols);

			return _endOfStreamState;
		}

		private static List<NfaNode> Closure(IEnumerable<NfaNode> nodes)
		{
			HashSet<NfaNode> seen = new HashSet<NfaNode>();
			// The seen set stops the cycles that * and + add; the given nodes are part of the
			// result.
			Stack<NfaNode> pending = new Stack<NfaNode>(nodes);
			while (pending.Count > 0)
			{
				NfaNode node = pending.Pop();
				if (seen.Add(node) == false)
					continue;

				foreach (NfaNode epsilon in node.Epsilons)
					pending.Push(epsilon);
			}

			return seen.ToList();
		}

		#endregion Methods

		#region Nested Types

		private sealed class Automaton
		{
			private readonly IList<TerminalSymbol> _symbolOrder;
			private readonly Dictionary<string, FiniteAutomatonState> _states = new Dictionary<string, FiniteAutomatonState>();

			public Automaton(IList<TerminalSymbol> symbolOrder)
			{
				_symbolOrder = symbolOrder;
				this.Empty = new FiniteAutomatonState(this, new NfaNode[0], new TerminalSymbol[0]);
				_states[String.Empty] = this.Empty;
			}

			public FiniteAutomatonState Empty { get; private set; }

			public FiniteAutomatonState GetState(List<NfaNode> nodes)
			{
				// Sorting makes the key independent of order: nodes 7 and 3 give the key "3,7"
				// either way.
				nodes.Sort((a, b) => a.Id.CompareTo(b.Id));
				string key = String.Join(",", nodes.Select(n => n.Id.ToString()));

				FiniteAutomatonState state;
				if (_states.TryGetValue(key, out state))
					return state;

				// Ordered by the symbol's position in the list given at creation, not by node Id.
				TerminalSymbol[] symbols = nodes
					.Where(n => n.AcceptedSymbol != null)
					.Select(n => n.AcceptedSymbol)
					.Distinct()
					.OrderBy(s => _symbolOrder.IndexOf(s))
					.ToArray();

				state = new FiniteAutomatonState(this, nodes.ToArray(), symbols);
				_states[key] = state;
				return state;
			}
		}

		private sealed class NfaNode
		{
			private static int _nextId;

			/// <summary>
			/// Ids are unique across threads, and the state keys are built from them.
			/// </summary>
			public readonly int Id = System.Threading.Interlocked.Increment(ref _nextId);
			public readonly List<NfaEdge> Edges = new List<NfaEdge>();
			public readonly List<NfaNode> Epsilons = new List<NfaNode>();
			public TerminalSymbol AcceptedSymbol;
		}

		private sealed class NfaEdge
		{
			public NfaEdge(Func<char, bool> matches, NfaNode target)
			{
				this.Matches = matches;
				this.Target = target;
			}

			public readonly Func<char, bool> Matches;
			public readonly NfaNode Target;
		}

		private struct Fragment
		{
			public NfaNode Start;
			public NfaNode End;

			public static Fragment FromPredicate(Func<char, bool> matches)
			{
				Fragment fragment = new Fragment { Start = new NfaNode(), End = new NfaNode() };
				fragment.Start.Edges.Add(new NfaEdge(matches, fragment.End));
				return fragment;
			}

			public static Fragment Empty()
			{
				NfaNode node = new NfaNode();
				return new Fragment { Start = node, End = node };
			}

			public static Fragment FromLiteral(string text, bool ignoreCase)
			{
				// An empty text gives a single node, a fragment that matches the empty input.
				Fragment result = Empty();
				foreach (char c in text)
				{
					char expected = c;
					Fragment next = ignoreCase
						? FromPredicate(x => Char.ToUpperInvariant(x) == Char.ToUpperInvariant(expected))
						: FromPredicate(x => x == expected);
					result = Concat(result, next);
				}

				return result;
			}

			public static Fragment Concat(Fragment first, Fragment second)
			{
				// Changes first.End, so a fragment must be used in one place only.
				first.End.Epsilons.Add(second.Start);
				return new Fragment { Start = first.Start, End = second.End };
			}
		}

		/// <summary>
		/// Reads a regular expression: literals, escapes (\d \w \s \n \r \t and escaped
		/// metacharacters), '.', character classes with ranges and negation, groups, alternation
		/// and the quantifiers *, + and ?.
		/// </summary>
		private sealed class PatternParser
		{
			private readonly string _pattern;
			private int _position;

			public PatternParser(string pattern)
			{
				_pattern = pattern;
			}

			public Fragment Parse()
			{
				Fragment fragment = this.ParseAlternation();
				// ParseAlternation stops only at the end or at a ')', so anything left over starts
				// with an unmatched ')'.
				if (_position != _pattern.Length)
					throw new ArgumentException("Unexpected ')' in pattern: " + _pattern);

				return fragment;
			}

			private bool AtEnd
			{
				get { return _position >= _pattern.Length; }
			}

			private Fragment ParseAlternation()
			{
				Fragment first = this.ParseSequence();
				if (this.AtEnd || _pattern[_position] != '|')
					return first;

				// New start and end nodes fan out to each branch and join them again; "a|" has an
				// empty branch that matches nothing read.
				Fragment result = new Fragment { Start = new NfaNode(), End = new NfaNode() };
				result.Start.Epsilons.Add(first.Start);
				first.End.Epsilons.Add(result.End);

				while (this.AtEnd == false && _pattern[_position] == '|')
				{
					_position++;
					Fragment next = this.ParseSequence();
					result.Start.Epsilons.Add(next.Start);
					next.End.Epsilons.Add(result.End);
				}

				return result;
			}

			private Fragment ParseSequence()
			{
				Fragment result = Fragment.Empty();
				while (this.AtEnd == false && _pattern[_position] != '|' && _pattern[_position] != ')')
					result = Fragment.Concat(result, this.ParseRepetition());

				return result;
			}

			private Fragment ParseRepetition()
			{
				Fragment atom = this.ParseAtom();
				while (this.AtEnd == false)
				{
					char quantifier = _pattern[_position];
					if (quantifier != '*' && quantifier != '+' && quantifier != '?')
						break;

					_position++;
					// The atom is wrapped in new nodes so its loop stays inside it. '*' adds both
					// the skip and the loop, '+' only the loop, '?' only the skip; a second
					// quantifier such as "a*?" just wraps again.
					Fragment result = new Fragment { Start = new NfaNode(), End = new NfaNode() };
					result.Start.Epsilons.Add(atom.Start);
					atom.End.Epsilons.Add(result.End);

					if (quantifier != '+')
						result.Start.Epsilons.Add(result.End);

					if (quantifier != '?')
						atom.End.Epsilons.Add(atom.Start);

					atom = result;
				}

				return atom;
			}

			private Fragment ParseAtom()
			{
				// Only called with a character left. A quantifier here, as in "*a", is taken as a
				// literal character.
				char c = _pattern[_position++];
				switch (c)
				{
					case '(':
						// "(?:" is read as a plain group.
						if (_position + 1 < _pattern.Length && _pattern[_position] == '?' && _pattern[_position + 1] == ':')
							_position += 2;

						Fragment group = this.ParseAlternation();
						if (this.AtEnd || _pattern[_position] != ')')
							throw new ArgumentException("Missing ')' in pattern: " + _pattern);

						_position++;
						return group;

					case '[':
						return Fragment.FromPredicate(this.ParseClass());

					case '.':
						// Matches '\r' as well; only '\n' is left out.
						return Fragment.FromPredicate(x => x != '\n');

					case '\\':
						return Fragment.FromPredicate(this.ParseEscape());

					default:
						return Fragment.FromPredicate(x => x == c);
				}
			}

			private Func<char, bool> ParseEscape()
			{
				if (this.AtEnd)
					throw new ArgumentException("Pattern ends in '\\': " + _pattern);

				char c = _pattern[_position++];
				switch (c)
				{
					case 'd': return Char.IsDigit;
					case 'D': return x => Char.IsDigit(x) == false;
					case 'w': return x => Char.IsLetterOrDigit(x) || x == '_';
					case 'W': return x => (Char.IsLetterOrDigit(x) || x == '_') == false;
					case 's': return Char.IsWhiteSpace;
					case 'S': return x => Char.IsWhiteSpace(x) == false;
					case 'n': return x => x == '\n';
					case 'r': return x => x == '\r';
					case 't': return x => x == '\t';
					// Any other escaped character stands for itself: "\." matches '.' and "\("
					// matches '('.
					default: return x => x == c;
				}
			}

			private Func<char, bool> ParseClass()
			{
				bool negated = false;
				if (this.AtEnd == false && _pattern[_position] == '^')
				{
					negated = true;
					_position++;
				}

				List<Func<char, bool>> parts = new List<Func<char, bool>>();
				bool first = true;
				while (true)
				{
					if (this.AtEnd)
						throw new ArgumentException("Missing ']' in pattern: " + _pattern);

					char c = _pattern[_position++];
					// A ']' right after "[" or "[^" is a member, not the end: "[]a]" matches ']'
					// or 'a'.
					if (c == ']' && first == false)
						break;

					first = false;
					if (c == '\\')
					{
						parts.Add(this.ParseEscape());
						continue;
					}

					// A '-' before the closing ']' is literal: "[a-]" matches 'a' or '-'. A range
					// whose high end is below its low end matches nothing.
					if (_position + 1 < _pattern.Length && _pattern[_position] == '-' && _pattern[_position + 1] != ']')
					{
						char low = c;
						char high = _pattern[_position + 1];
						_position += 2;
						parts.Add(x => low <= x && x <= high);
						continue;
					}

					parts.Add(x => x == c);
				}

				// With '^' the result of the members is flipped.
				return x => parts.Any(p => p(x)) != negated;
			}
		}

		#endregion Nested Types
	}
}
