using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	/// <summary>
	/// The world transform of a Graphics, kept before its device context is taken: native drawing
	/// on the device context ignores the transform, so rectangles are transformed by hand.
	/// </summary>
	internal class GraphicsTransform : IDisposable
	{
		private Matrix matrix;

		private GraphicsTransform( Matrix matrix )
		{
			this.matrix = matrix;
		}

		internal static GraphicsTransform CacheGraphicsTransform( Graphics graphics )
		{
			return new GraphicsTransform( null != graphics ? graphics.Transform : null );
		}

		/// <summary>The rectangle's bounds after the transform.</summary>
		internal void TransformRectangle( ref Rectangle rect )
		{
			if ( null == this.matrix || this.matrix.IsIdentity )
				return;

			Point[] points = new Point[] { new Point( rect.Left, rect.Top ), new Point( rect.Right, rect.Bottom ) };
			this.matrix.TransformPoints( points );
			rect = Rectangle.FromLTRB( Math.Min( points[0].X, points[1].X ), Math.Min( points[0].Y, points[1].Y ),
				Math.Max( points[0].X, points[1].X ), Math.Max( points[0].Y, points[1].Y ) );
		}

		public void Dispose()
		{
			if ( null != this.matrix )
			{
				this.matrix.Dispose();
				this.matrix = null;
			}
		}
	}
}
