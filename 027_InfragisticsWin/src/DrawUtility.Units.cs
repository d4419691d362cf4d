namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>Pixels at the screen's resolution (horizontal or vertical) in points.</summary>
		public static float PixelsToPoints( float pixels, bool horizontal )
		{
			return pixels * 72f / ( horizontal ? ScreenDpi.Width : ScreenDpi.Height );
		}
	}
}
