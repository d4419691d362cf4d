namespace Infragistics.Portable.Graphics.Media
{
	/// <summary>
	/// How an area or an outline is painted.
	/// </summary>
	public class Brush
	{
	}
}
