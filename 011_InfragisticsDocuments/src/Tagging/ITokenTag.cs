using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is used by taggers to provide a <seealso cref="Token"/> along with a span.
    /// </summary>
    public interface ITokenTag : ITag
    {
        /// <summary>
        /// The <see cref="P:Token"/>.
        /// </summary>
        Token Token { get; }
    }
}
