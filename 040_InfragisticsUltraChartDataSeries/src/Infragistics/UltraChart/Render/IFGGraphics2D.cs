using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Render
{
	/// <summary>Draws primitives on a Graphics: filled and stroked as their paint elements say.</summary>
	public class IFGGraphics2D
	{
		private Graphics g;

		public Graphics G
		{
			get { return this.g; }
			set { this.g = value; }
		}

		public void Draw( Primitive primitive )
		{
			Box box = primitive as Box;
			Rectangle rect = null != box ? box.rect : Rectangle.Empty;
			using ( GraphicsPath path = primitive.GetPath() )
			using ( Brush brush = primitive.PE.CreateBrush( rect ) )
			{
				SmoothingMode old = this.g.SmoothingMode;
				this.g.SmoothingMode = SmoothingMode.AntiAlias;
				this.g.FillPath( brush, path );
				if ( primitive.PE.StrokeWidth > 0 )
					using ( Pen pen = new Pen( primitive.PE.Stroke, primitive.PE.StrokeWidth ) )
						this.g.DrawPath( pen, path );
				this.g.SmoothingMode = old;
			}
		}
	}
}
