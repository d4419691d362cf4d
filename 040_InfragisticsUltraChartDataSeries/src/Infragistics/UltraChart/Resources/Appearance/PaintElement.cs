using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>How a primitive is filled and stroked: a solid fill or a gradient between two colours.</summary>
	public class PaintElement
	{
		private Color fill = Color.Transparent;
		private Color fillStopColor = Color.Transparent;
		private byte fillOpacity = 255, fillStopOpacity = 255;
		private GradientStyle fillGradientStyle = GradientStyle.None;
		private PaintElementType elementType = PaintElementType.SolidFill;
		private Color stroke = Color.Black;
		private int strokeWidth = 1;

		public Color Fill { get { return this.fill; } set { this.fill = value; } }
		public Color FillStopColor { get { return this.fillStopColor; } set { this.fillStopColor = value; } }
		public byte FillOpacity { get { return this.fillOpacity; } set { this.fillOpacity = value; } }
		public byte FillStopOpacity { get { return this.fillStopOpacity; } set { this.fillStopOpacity = value; } }
		public GradientStyle FillGradientStyle { get { return this.fillGradientStyle; } set { this.fillGradientStyle = value; } }
		public PaintElementType ElementType { get { return this.elementType; } set { this.elementType = value; } }
		public Color Stroke { get { return this.stroke; } set { this.stroke = value; } }
		public int StrokeWidth { get { return this.strokeWidth; } set { this.strokeWidth = value; } }

		/// <summary>The brush filling rect as this element says.</summary>
		internal Brush CreateBrush( Rectangle rect )
		{
			Color from = Color.FromArgb( this.fillOpacity, this.fill );
			if ( this.elementType != PaintElementType.Gradient || rect.Width <= 0 || rect.Height <= 0 )
				return new SolidBrush( from );

			Color to = Color.FromArgb( this.fillStopOpacity, this.fillStopColor );
			System.Drawing.Drawing2D.LinearGradientMode mode;
			switch ( this.fillGradientStyle )
			{
				case GradientStyle.Horizontal: mode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal; break;
				case GradientStyle.BackwardDiagonal: mode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal; break;
				case GradientStyle.ForwardDiagonal: mode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal; break;
				default: mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical; break;
			}
			return new System.Drawing.Drawing2D.LinearGradientBrush( rect, from, to, mode );
		}
	}
}
