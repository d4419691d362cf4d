namespace Infragistics.Portable.Components.UI
{
	/// <summary>
	/// The base of the platform-neutral controls.
	/// </summary>
	public abstract class Control
	{
	}
}
