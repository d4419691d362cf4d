using System.Collections.Generic;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is provided by taggers, functors that accept a group of spans
    /// and return an enumeration of <see cref="P:ITagSpan{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type of tag this tagger provides.</typeparam>
    public interface ITagger<out T> where T : ITag
    {
        /// <summary>
        /// Gets the tag spans that intersect the specified spans.
        /// </summary>
        /// <param name="spans">The spans for which tags are needed.</param>
        /// <returns>The tag spans that intersect the specified spans.</returns>
        IEnumerable<ITagSpan<T>> GetTags(NormalizedSnapshotSpanCollection spans); 
    }
}
