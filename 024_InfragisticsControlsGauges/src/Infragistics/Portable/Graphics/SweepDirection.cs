namespace Infragistics.Portable.Graphics
{
	/// <summary>
	/// The direction an arc or a scale runs in, on a screen whose y axis points down.
	/// </summary>
	public enum SweepDirection
	{
		Counterclockwise,
		Clockwise
	}
}
