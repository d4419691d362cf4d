using System;
using Infragistics.Portable;
using Infragistics.Portable.Graphics;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Builds the geometries the radial gauge frames draw.
	/// </summary>
	internal static class GaugeGeometry
	{
		/// <summary>
		/// An arc given by its end point cannot end on its own start, so the circle is two half
		/// arcs meeting at the opposite point.
		/// </summary>
		public static PathGeometry CreateCircle(double radius, double centerX, double centerY)
		{
			PathFigure figure = new PathFigure { StartPoint = new Point(centerX + radius, centerY), IsClosed = true };
			figure.Segments.Add(new ArcSegment { Point = new Point(centerX - radius, centerY), Size = new Size(radius, radius), SweepDirection = SweepDirection.Clockwise });
			figure.Segments.Add(new ArcSegment { Point = new Point(centerX + radius, centerY), Size = new Size(radius, radius), SweepDirection = SweepDirection.Clockwise });

			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}

		public static PathGeometry CreatePolygon(params Point[] points)
		{
			// points needs at least one point; an empty array throws here.
			PathFigure figure = new PathFigure { StartPoint = points[0], IsClosed = true };
			for (int i = 1; i < points.Length; i++)
				figure.Segments.Add(new LineSegment { Point = points[i] });

			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}

		/// <summary>
		/// A band between two radii, from one angle to another (radians, clockwise on screen).
		/// </summary>
		public static PathGeometry CreateArcBand(double innerRadius, double outerRadius, double startAngle, double endAngle, double centerX, double centerY)
		{
			// The large-arc flag picks the longer arc between the end points: from 0 to 3π/2 the
			// sweep is 1.5π, over π, so the large arc is taken.
			bool isLargeArc = Math.Abs(endAngle - startAngle) > Math.PI;
			SweepDirection direction = endAngle >= startAngle ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
			// The inner arc runs from the end angle back to the start, so it turns the other way
			// and the band does not cross itself.
			SweepDirection back = direction == SweepDirection.Clockwise ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;

			PathFigure figure = new PathFigure { StartPoint = PointOnCircle(outerRadius, startAngle, centerX, centerY), IsClosed = true };
			figure.Segments.Add(new ArcSegment { Point = PointOnCircle(outerRadius, endAngle, centerX, centerY), Size = new Size(outerRadius, outerRadius), IsLargeArc = isLargeArc, SweepDirection = direction });
			figure.Segments.Add(new LineSegment { Point = PointOnCircle(innerRadius, endAngle, centerX, centerY) });
			figure.Segments.Add(new ArcSegment { Point = PointOnCircle(innerRadius, startAngle, centerX, centerY), Size = new Size(innerRadius, innerRadius), IsLargeArc = isLargeArc, SweepDirection = back });

			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}

		public static double Interpolate(double progress, double from, double to)
		{
			// A NaN start jumps straight to the target instead of giving NaN.
			if (double.IsNaN(from))
				return to;

			// Progress 0.25 from 10 to 30 gives 10 + 20 × 0.25 = 15.
			return from + (to - from) * progress;
		}

		private static Point PointOnCircle(double radius, double angle, double centerX, double centerY)
		{
			// y grows downward, so growing angles turn clockwise on screen: angle π/2 at radius 10
			// lands 10 below the centre.
			return new Point(centerX + radius * Math.Cos(angle), centerY + radius * Math.Sin(angle));
		}
	}
}
