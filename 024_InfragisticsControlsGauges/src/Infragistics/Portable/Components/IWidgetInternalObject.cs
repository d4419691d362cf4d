namespace Infragistics.Portable.Components
{
	/// <summary>
	/// Marks the objects behind a widget of a platform.
	/// </summary>
	public interface IWidgetInternalObject
	{
	}
}
