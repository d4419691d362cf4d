using System;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is used to create instances of <see cref="P:ITagger{T}"/> objects. The intended work of the provider is
    /// to find and possibly to attach to the <see cref="P:TextDocument"/> object for the TextDocument an <see cref="P:ITagger`1"/>. 
    /// Once created in the <see cref="M:CreateTagger(TextDocument)"/> method, the provider then relinquishes control of the lifetime of
    /// the object.
    /// </summary>
    public interface ITaggerProvider
    {
        /// <summary>
        /// Creates an object that implements the <see cref="P:ITagger{T}"/> interface, attaching it
        /// to the <see cref="P:TextDocument" /> object for the given <see cref="P:TextDocument"/>.
        /// </summary>
        /// <typeparam name="T">The type of <see cref="P:ITag"/> that the resulting tagger is expected to produce.</typeparam>
        /// <param name="document">The <see cref="P:TextDocument"/>.</param>
        /// <returns>The instance of <see cref="P:ITagger{T}"/>. If a tagger cannot be produced, a null reference is returned.</returns>
        ITagger<T> CreateTagger<T>(TextDocument document) where T : ITag;

        /// <summary>
        /// Gets the <see cref="P:System.Type"/> of the type of <see cref="P:ITag"/> that instances
        /// of <see cref="P:ITagger`1"/> produced by this provider provide.
        /// </summary>
        Type SupportedTagType { get; }
    }
}
