using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Documents.Parsing;

namespace Infragistics.Documents
{
    /// <summary>
    /// Spans of a document in order of their start, with spans that overlap or touch joined into
    /// one.
    /// </summary>
    public sealed class NormalizedSnapshotSpanCollection : ReadOnlyCollection<SnapshotSpan>
    {
        public NormalizedSnapshotSpanCollection(IEnumerable<SnapshotSpan> spans)
            : base(Normalize(spans))
        {
        }

        private static IList<SnapshotSpan> Normalize(IEnumerable<SnapshotSpan> spans)
        {
            List<SnapshotSpan> normalized = new List<SnapshotSpan>();
            // Sorting by start means a span can only overlap the last span kept, so only that one
            // is checked.
            foreach (SnapshotSpan span in spans.OrderBy(s => s.Span.Start))
            {
                int last = normalized.Count - 1;
                // Touching spans join too: [0,5) and [5,8) become [0,8).
                if (last >= 0 && span.Span.Start <= normalized[last].Span.End)
                {
                    TextSpan previous = normalized[last].Span;
                    // Max keeps a span that holds the next one whole: [0,10) and [2,4) stay
                    // [0,10).
                    int end = System.Math.Max(previous.End, span.Span.End);
                    normalized[last] = new SnapshotSpan(new TextSpan(previous.Start, end - previous.Start));
                    continue;
                }

                normalized.Add(span);
            }

            return normalized;
        }
    }
}
