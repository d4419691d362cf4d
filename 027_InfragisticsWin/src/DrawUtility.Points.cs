namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		#region PixelsToPoints / PointsToPixels
		/// <summary>
		/// Converts screen pixels to points (72 a inch), by the screen's horizontal or vertical DPI.
		/// </summary>
		public static float PixelsToPoints( float pixels, bool horizontal )
		{
			float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
			return pixels * 72f / dpi;
		}

		/// <summary>
		/// Converts points (72 a inch) to screen pixels, by the screen's horizontal or vertical DPI.
		/// </summary>
		public static float PointsToPixels( float points, bool horizontal )
		{
			float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
			return points * dpi / 72f;
		}
		#endregion //PixelsToPoints / PointsToPixels
	}
}
