using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is used by taggers to provide information about diagnostics.
    /// </summary>
    public interface IDiagnosticTag : ITag
    {
        /// <summary>
        /// The <see cref="NodeDiagnostic"/>.
        /// </summary>
        NodeDiagnostic Diagnostic { get; }
    }
}
