using System.Collections.Generic;

namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// A sequence of terminal symbols of a grammar.
	/// </summary>
	public class Sentence : List<TerminalSymbol>
	{
		public Sentence(IEnumerable<TerminalSymbol> symbols)
			: base(symbols)
		{
		}
	}
}
