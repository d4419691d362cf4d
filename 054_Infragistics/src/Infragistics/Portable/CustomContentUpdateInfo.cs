namespace Infragistics.Portable
{
	/// <summary>
	/// What is known about an update of custom content (a tooltip); passed through to the handlers
	/// that build the content.
	/// </summary>
	public class CustomContentUpdateInfo
	{
	}
}
