using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// The figure of a carousel's path as a GraphicsPath holds it: its points and their point
	/// types; the carousel scales it into its area. With no points the path is an ellipse.
	/// </summary>
	public class CarouselPathData
	{
		private CarouselPath path;
		private PointF[] points;
		private byte[] types;

		internal CarouselPathData( CarouselPath path )
		{
			this.path = path;
		}

		/// <summary>The points of the figure.</summary>
		public PointF[] Points
		{
			get { return this.points; }
			set
			{
				this.points = value;
				this.path.OnChanged();
			}
		}

		/// <summary>The type of each point (start, line, Bézier, with the close-figure flag).</summary>
		public byte[] Types
		{
			get { return this.types; }
			set
			{
				this.types = value;
				this.path.OnChanged();
			}
		}
	}
}
