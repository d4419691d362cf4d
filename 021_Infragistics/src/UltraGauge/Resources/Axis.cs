namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The scale axis of a gauge, handed out by an IHaveAxis object.
	/// </summary>
	public abstract class Axis
	{
	}
}
