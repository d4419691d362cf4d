namespace Infragistics.Documents.Lexing
{
	/// <summary>
	/// A line of tokens, or a container of lines, in the token line buffer.
	/// </summary>
	internal interface ILineInfo : IHierarchicalArrayItem<ILineInfo>
	{
		/// <summary>
		/// The number of tokens, counting a token that spans lines once.
		/// </summary>
		int FullTokenCount { get; }

		/// <summary>
		/// The number of tokens, counting a token that spans lines once for each line.
		/// </summary>
		int TokenCountSplitByLine { get; }

		char GetCharacter(int offset);

		LexerToken GetTokenAtIndex(int index);

		LexerToken GetTokenAtOffset(int offset);
	}
}
