using System.Drawing;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Where a header or result cell sits: its place and span in the header or cell grid, and its
	/// bounds in pixels from the origin of its area.
	/// </summary>
	internal class CellPosition
	{
		internal CellPosition( int gridX, int gridY, int spanX, int spanY, Rectangle bounds )
		{
			this.GridX = gridX;
			this.GridY = gridY;
			this.SpanX = spanX;
			this.SpanY = spanY;
			this.Bounds = bounds;
		}

		internal int GridX { get; private set; }
		internal int GridY { get; private set; }
		internal int SpanX { get; private set; }
		internal int SpanY { get; private set; }
		internal Rectangle Bounds { get; private set; }
	}
}
