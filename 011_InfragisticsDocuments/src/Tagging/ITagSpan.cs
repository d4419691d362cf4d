using System;

namespace Infragistics.Documents.Tagging
{
    /// <summary>
    /// This interface is the pairing together of tags and the spans to which they apply.
    /// </summary>
    /// <typeparam name="T">The type of tag.</typeparam>
    public interface ITagSpan<out T> where T : ITag
    {
        /// <summary>
        /// The <see cref="P:SnapshotSpan"/> that that the <see cref="P:Tag"/> applies to.
        /// </summary>
        SnapshotSpan Span { get; }

        /// <summary>
        /// The tag.
        /// </summary>
        T Tag { get; }
    }
}
