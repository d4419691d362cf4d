using System.Collections.Generic;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// An interface for a tag aggregator.
    /// </summary>
    /// <typeparam name="T">The type of the tag to aggregate. The type must implement the <see cref="P:ITag"/> interface.</typeparam>
    internal interface ITagAggregator<T> where T : ITag
    {
        /// <summary>
        /// Gets the tag spans that intersect the specified spans.
        /// </summary>
        /// <param name="spans">The spans for which tags are needed.</param>
        /// <returns>The tag spans that intersect the specified spans.</returns>
        IEnumerable<ITagSpan<T>> GetTags(NormalizedSnapshotSpanCollection spans);
    }
}
