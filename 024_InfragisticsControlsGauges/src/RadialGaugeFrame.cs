using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// Everything the radial gauge draws, in one frame of a transition. A transition blends the
	/// previous frame into the next one.
	/// </summary>
	internal sealed class RadialGaugeFrame
	{
		public readonly BackingFrame BackingFrame = new BackingFrame();
		public readonly RadialGaugeNeedleFrame NeedleFrame = new RadialGaugeNeedleFrame();
		public readonly RadialGaugeNeedleFrame HighlightNeedleFrame = new RadialGaugeNeedleFrame();
		public double RadiusMultiplier = double.NaN;

		// the scale: a band between two extents of the radius, from the start to the end angle
		// (radians)
		public double ScaleStartAngle = double.NaN;
		public double ScaleEndAngle = double.NaN;
		public double ScaleStartExtent;
		public double ScaleEndExtent;
		public Brush ScaleBrush;

		public PathGeometry GetScalePathGeometry(double radius, double centerX, double centerY)
		{
			return GaugeGeometry.CreateArcBand(this.ScaleStartExtent * radius, this.ScaleEndExtent * radius, this.ScaleStartAngle, this.ScaleEndAngle, centerX, centerY);
		}

		public void Interpolate(double progress, RadialGaugeFrame previous, RadialGaugeFrame next)
		{
			this.RadiusMultiplier = GaugeGeometry.Interpolate(progress, previous.RadiusMultiplier, next.RadiusMultiplier);
			this.ScaleStartAngle = GaugeGeometry.Interpolate(progress, previous.ScaleStartAngle, next.ScaleStartAngle);
			this.ScaleEndAngle = GaugeGeometry.Interpolate(progress, previous.ScaleEndAngle, next.ScaleEndAngle);
			this.ScaleStartExtent = GaugeGeometry.Interpolate(progress, previous.ScaleStartExtent, next.ScaleStartExtent);
			this.ScaleEndExtent = GaugeGeometry.Interpolate(progress, previous.ScaleEndExtent, next.ScaleEndExtent);
			this.ScaleBrush = next.ScaleBrush;

			this.BackingFrame.Interpolate(progress, previous.BackingFrame, next.BackingFrame);
			this.NeedleFrame.Interpolate(progress, previous.NeedleFrame, next.NeedleFrame);
			this.HighlightNeedleFrame.Interpolate(progress, previous.HighlightNeedleFrame, next.HighlightNeedleFrame);
		}
	}
}
