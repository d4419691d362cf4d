using Infragistics.Documents.Parsing;

namespace Infragistics.Documents
{
    /// <summary>
    /// A span of the text of a document.
    /// </summary>
    public struct SnapshotSpan
    {
        public SnapshotSpan(TextSpan span)
            : this()
        {
            this.Span = span;
        }

        public TextSpan Span { get; private set; }
    }
}
