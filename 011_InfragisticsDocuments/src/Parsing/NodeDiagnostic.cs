namespace Infragistics.Documents.Parsing
{
    /// <summary>
    /// A problem found in the text of a syntax node: its message and the span it applies to.
    /// </summary>
    public class NodeDiagnostic
    {
        public NodeDiagnostic(string message, TextSpan span)
        {
            this.Message = message;
            this.Span = span;
        }

        public string Message { get; private set; }

        public TextSpan Span { get; private set; }
    }
}
