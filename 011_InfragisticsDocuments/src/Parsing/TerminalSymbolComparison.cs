namespace Infragistics.Documents.Parsing
{
    /// <summary>
    /// Identifies the type of text matching that should be done by a <see cref="TerminalSymbol"/>.
    /// </summary>
    public enum TerminalSymbolComparison
    {
        /// <summary>
        /// Identifies that the terminal symbol should match the text using a case-sensitive comparison.
        /// </summary>
        Literal,

        /// <summary>
        /// Identifies that the terminal symbol should match the text using a case-insensitive comparison.
        /// </summary>
        LiteralIgnoreCase,

        /// <summary>
        /// Identifies that the terminal symbol should match the text using a regular expression.
        /// </summary>
        RegularExpression
    }
}
