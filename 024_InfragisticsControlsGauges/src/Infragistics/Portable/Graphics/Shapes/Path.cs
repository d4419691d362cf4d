using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Portable.Graphics.Shapes
{
	/// <summary>
	/// A shape the view draws: its geometry, paint and transform.
	/// </summary>
	public class Path
	{
		public PathGeometry Data { get; set; }

		public Brush Fill { get; set; }

		public Brush Stroke { get; set; }

		public double StrokeThickness { get; set; }

		public Transform RenderTransform { get; set; }
	}
}
