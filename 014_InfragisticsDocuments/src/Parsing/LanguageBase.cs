namespace Infragistics.Documents.Parsing
{
	/// <summary>
	/// The base of the languages a text is lexed in: a language gives its grammar.
	/// </summary>
	public abstract class LanguageBase
	{
		private readonly Grammar _grammar;

		protected LanguageBase(Grammar grammar)
		{
			_grammar = grammar;
		}

		public Grammar Grammar
		{
			get { return _grammar; }
		}
	}
}
