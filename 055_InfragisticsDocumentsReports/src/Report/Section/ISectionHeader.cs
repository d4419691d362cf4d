using System.Collections.Generic;
using Infragistics.Documents.Reports.Report.Grid;

namespace Infragistics.Documents.Reports.Report.Section
{
    /// <summary>
    /// The header at the top of a section's pages: on the first page only, or on every page when
    /// it repeats.
    /// </summary>
    public interface ISectionHeader
    {
        bool Repeat { get; set; }

        float Height { get; set; }

        IGrid AddGrid( float x, float y );
    }

    internal class SectionHeader : ISectionHeader
    {
        private readonly List<KeyValuePair<System.Drawing.PointF, Element>> _contents = new List<KeyValuePair<System.Drawing.PointF, Element>>();

        public bool Repeat { get; set; } = true;

        public float Height { get; set; }

        /// <summary>
        /// Adds a grid placed x and y points from the header's top left corner.
        /// </summary>
        public IGrid AddGrid( float x, float y )
        {
            Grid.Grid grid = new Grid.Grid();
            _contents.Add( new KeyValuePair<System.Drawing.PointF, Element>( new System.Drawing.PointF( x, y ), grid ) );
            return grid;
        }

        internal void Draw( PageCanvas canvas, float x, float y, float width )
        {
            foreach ( KeyValuePair<System.Drawing.PointF, Element> item in _contents )
                item.Value.Draw( canvas, x + item.Key.X, y + item.Key.Y, width - item.Key.X, Height - item.Key.Y );
        }
    }
}
