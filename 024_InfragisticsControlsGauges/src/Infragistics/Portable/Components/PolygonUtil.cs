using System.Collections.Generic;

namespace Infragistics.Portable.Components
{
	public static class PolygonUtil
	{
		/// <summary>
		/// Whether the point lies inside the polygon (even-odd rule).
		/// </summary>
		public static bool PolygonContainsPoint(List<Point> polygon, Point point)
		{
			bool inside = false;
			for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
			{
				Point a = polygon[i];
				Point b = polygon[j];
				if ((a.Y > point.Y) != (b.Y > point.Y) &&
					point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
				{
					inside = !inside;
				}
			}

			return inside;
		}
	}
}
