using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinCarousel
{
	/// <summary>
	/// The path the carousel's items sit on: <see cref="ItemSlots"/> places spread evenly along it,
	/// the items at each place scaled and faded by the <see cref="ScalingStops"/> and
	/// <see cref="OpacityStops"/> at its offset. With no <see cref="PathData"/> it is an ellipse
	/// that starts and ends at its top (the back) and passes its bottom (the front) half way.
	/// </summary>
	public class CarouselPath
	{
		private UltraCarousel carousel;
		private string name;
		private int itemSlots = 7;
		private CarouselPathData pathData;
		private CarouselPathStopsCollection opacityStops;
		private CarouselPathStopsCollection scalingStops;

		internal CarouselPath( UltraCarousel carousel )
		{
			this.carousel = carousel;
		}

		/// <summary>The name of the path.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>How many items the path shows at once.</summary>
		public int ItemSlots
		{
			get { return this.itemSlots; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );
				this.itemSlots = value;
				this.OnChanged();
			}
		}

		/// <summary>The figure of the path.</summary>
		public CarouselPathData PathData
		{
			get
			{
				if ( null == this.pathData )
					this.pathData = new CarouselPathData( this );
				return this.pathData;
			}
		}

		/// <summary>The opacity of the items along the path (1 all along when empty).</summary>
		public CarouselPathStopsCollection OpacityStops
		{
			get
			{
				if ( null == this.opacityStops )
					this.opacityStops = new CarouselPathStopsCollection( this );
				return this.opacityStops;
			}
		}

		/// <summary>The scale of the items along the path (1 all along when empty).</summary>
		public CarouselPathStopsCollection ScalingStops
		{
			get
			{
				if ( null == this.scalingStops )
					this.scalingStops = new CarouselPathStopsCollection( this );
				return this.scalingStops;
			}
		}

		/// <summary>Removes the opacity stops.</summary>
		public void ResetOpacityStops()
		{
			this.OpacityStops.Clear();
		}

		/// <summary>Removes the scaling stops.</summary>
		public void ResetScalingStops()
		{
			this.ScalingStops.Clear();
		}

		internal void OnChanged()
		{
			this.carousel.OnLayoutChanged();
		}

		/// <summary>The path as a closed or open polyline fitted into the area.</summary>
		internal PointF[] GetPolyline( RectangleF area, out bool closed )
		{
			PointF[] points;
			PointF[] data = null != this.pathData ? this.pathData.Points : null;
			byte[] types = null != this.pathData ? this.pathData.Types : null;

			if ( null != data && null != types && data.Length > 1 && data.Length == types.Length )
			{
				using ( GraphicsPath path = new GraphicsPath( data, types ) )
				{
					path.Flatten();
					points = path.PathPoints;
				}
				closed = 0 != ( types[ types.Length - 1 ] & (byte)PathPointType.CloseSubpath );

				// Fitted into the area by its bounds.
				float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
				foreach ( PointF p in points )
				{
					minX = Math.Min( minX, p.X ); maxX = Math.Max( maxX, p.X );
					minY = Math.Min( minY, p.Y ); maxY = Math.Max( maxY, p.Y );
				}
				float sx = maxX > minX ? area.Width / ( maxX - minX ) : 0;
				float sy = maxY > minY ? area.Height / ( maxY - minY ) : 0;
				for ( int i = 0; i < points.Length; i++ )
					points[ i ] = new PointF( area.Left + ( points[ i ].X - minX ) * sx, area.Top + ( points[ i ].Y - minY ) * sy );
				return points;
			}

			const int Steps = 72;
			points = new PointF[ Steps ];
			float a = area.Width / 2, b = area.Height / 2, cx = area.Left + a, cy = area.Top + b;
			for ( int i = 0; i < Steps; i++ )
			{
				double phi = 2 * Math.PI * i / Steps;
				points[ i ] = new PointF( cx - a * (float)Math.Sin( phi ), cy - b * (float)Math.Cos( phi ) );
			}
			closed = true;
			return points;
		}

		/// <summary>The point at the offset (0 to 1) along the polyline's length.</summary>
		internal static PointF PointAt( PointF[] points, bool closed, float offset )
		{
			int segments = closed ? points.Length : points.Length - 1;
			float total = 0;
			for ( int i = 0; i < segments; i++ )
				total += Distance( points[ i ], points[ ( i + 1 ) % points.Length ] );

			float wanted = total * offset;
			for ( int i = 0; i < segments; i++ )
			{
				PointF from = points[ i ], to = points[ ( i + 1 ) % points.Length ];
				float length = Distance( from, to );
				if ( wanted <= length && length > 0 )
				{
					float f = wanted / length;
					return new PointF( from.X + ( to.X - from.X ) * f, from.Y + ( to.Y - from.Y ) * f );
				}
				wanted -= length;
			}
			return points[ closed ? 0 : points.Length - 1 ];
		}

		private static float Distance( PointF a, PointF b )
		{
			float dx = b.X - a.X, dy = b.Y - a.Y;
			return (float)Math.Sqrt( dx * dx + dy * dy );
		}
	}
}
