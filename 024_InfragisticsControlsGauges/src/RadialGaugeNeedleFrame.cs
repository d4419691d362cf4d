using Infragistics.Portable;
using Infragistics.Portable.Graphics;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The state of a needle in one frame: its angle (radians), its extents and widths relative to
	/// the radius, and its paint and that of its pivot cap.
	/// </summary>
	internal sealed class RadialGaugeNeedleFrame
	{
		public double NeedleAngle = double.NaN;
		public double NeedleStartExtent;
		public double NeedleEndExtent;
		public double NeedleStartWidthRatio;
		public double NeedleEndWidthRatio;
		public double NeedlePivotWidthRatio;
		public Brush NeedleBrush;
		public Brush NeedleOutline;
		public double NeedleStrokeThickness;
		public Brush CapBrush;
		public Brush CapOutline;
		public double CapStrokeThickness;

		/// <summary>
		/// The widest part of the needle, relative to the radius.
		/// </summary>
		public double NeedleWidth
		{
			get { return System.Math.Max(this.NeedleStartWidthRatio, this.NeedleEndWidthRatio); }
		}

		/// <summary>
		/// The needle laid along the positive x axis from the centre; the view rotates it to its
		/// angle.
		/// </summary>
		public PathGeometry GetPathGeometry(double radius, double centerX, double centerY)
		{
			double startX = centerX + this.NeedleStartExtent * radius;
			double endX = centerX + this.NeedleEndExtent * radius;
			double startHalfWidth = this.NeedleStartWidthRatio * radius / 2;
			double endHalfWidth = this.NeedleEndWidthRatio * radius / 2;

			return GaugeGeometry.CreatePolygon(
				new Point(startX, centerY - startHalfWidth),
				new Point(endX, centerY - endHalfWidth),
				new Point(endX, centerY + endHalfWidth),
				new Point(startX, centerY + startHalfWidth));
		}

		/// <summary>
		/// The pivot cap drawn under the needle.
		/// </summary>
		public PathGeometry GetUnderlayPathGeometry(double radius, double centerX, double centerY)
		{
			return GaugeGeometry.CreateCircle(this.NeedlePivotWidthRatio * radius / 2, centerX, centerY);
		}

		/// <summary>
		/// The pivot cap drawn over the needle: the same circle, so the needle's base is covered.
		/// </summary>
		public PathGeometry GetOverlayPathGeometry(double radius, double centerX, double centerY)
		{
			return GaugeGeometry.CreateCircle(this.NeedlePivotWidthRatio * radius / 2, centerX, centerY);
		}

		public void Interpolate(double progress, RadialGaugeNeedleFrame previous, RadialGaugeNeedleFrame next)
		{
			this.NeedleAngle = GaugeGeometry.Interpolate(progress, previous.NeedleAngle, next.NeedleAngle);
			this.NeedleStartExtent = GaugeGeometry.Interpolate(progress, previous.NeedleStartExtent, next.NeedleStartExtent);
			this.NeedleEndExtent = GaugeGeometry.Interpolate(progress, previous.NeedleEndExtent, next.NeedleEndExtent);
			this.NeedleStartWidthRatio = GaugeGeometry.Interpolate(progress, previous.NeedleStartWidthRatio, next.NeedleStartWidthRatio);
			this.NeedleEndWidthRatio = GaugeGeometry.Interpolate(progress, previous.NeedleEndWidthRatio, next.NeedleEndWidthRatio);
			this.NeedlePivotWidthRatio = GaugeGeometry.Interpolate(progress, previous.NeedlePivotWidthRatio, next.NeedlePivotWidthRatio);
			this.NeedleStrokeThickness = GaugeGeometry.Interpolate(progress, previous.NeedleStrokeThickness, next.NeedleStrokeThickness);
			this.CapStrokeThickness = GaugeGeometry.Interpolate(progress, previous.CapStrokeThickness, next.CapStrokeThickness);
			this.NeedleBrush = next.NeedleBrush;
			this.NeedleOutline = next.NeedleOutline;
			this.CapBrush = next.CapBrush;
			this.CapOutline = next.CapOutline;
		}
	}
}
