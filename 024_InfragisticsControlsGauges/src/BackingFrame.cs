using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The state of the gauge's backing in one frame: a disc of the outer extent of the radius.
	/// </summary>
	internal sealed class BackingFrame
	{
		public double OuterExtent;
		public Brush Brush;
		public Brush Outline;
		public double StrokeThickness;

		public PathGeometry GetPathGeometry(double radius, double centerX, double centerY)
		{
			return GaugeGeometry.CreateCircle(this.OuterExtent * radius, centerX, centerY);
		}

		public void Interpolate(double progress, BackingFrame previous, BackingFrame next)
		{
			this.OuterExtent = GaugeGeometry.Interpolate(progress, previous.OuterExtent, next.OuterExtent);
			this.StrokeThickness = GaugeGeometry.Interpolate(progress, previous.StrokeThickness, next.StrokeThickness);
			this.Brush = next.Brush;
			this.Outline = next.Outline;
		}
	}
}
