using System.Collections.Generic;

namespace Infragistics.Portable.Graphics
{
	/// <summary>
	/// A shape made of figures.
	/// </summary>
	public class PathGeometry
	{
		private readonly List<PathFigure> _figures = new List<PathFigure>();

		public List<PathFigure> Figures
		{
			get { return _figures; }
		}
	}

	/// <summary>
	/// A connected run of segments from a start point, closed or open.
	/// </summary>
	public class PathFigure
	{
		private readonly List<PathSegment> _segments = new List<PathSegment>();

		public Point StartPoint { get; set; }

		public bool IsClosed { get; set; }

		public List<PathSegment> Segments
		{
			get { return _segments; }
		}
	}

	/// <summary>
	/// A segment of a figure, from the end of the previous one to its point.
	/// </summary>
	public abstract class PathSegment
	{
		public Point Point { get; set; }
	}

	public class LineSegment : PathSegment
	{
	}

	/// <summary>
	/// An elliptical arc to the point.
	/// </summary>
	public class ArcSegment : PathSegment
	{
		public Size Size { get; set; }

		public bool IsLargeArc { get; set; }

		public SweepDirection SweepDirection { get; set; }
	}
}
