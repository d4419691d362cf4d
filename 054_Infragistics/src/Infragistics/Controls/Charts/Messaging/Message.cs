namespace Infragistics.Controls.Charts.Messaging
{
	/// <summary>
	/// A message passed between a chart and the view that shows it.
	/// </summary>
	internal class Message
	{
	}
}
