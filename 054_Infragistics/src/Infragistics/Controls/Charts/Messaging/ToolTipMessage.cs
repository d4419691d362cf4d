namespace Infragistics.Controls.Charts.Messaging
{
	/// <summary>
	/// A message asking the view to show a tooltip for the given data context.
	/// </summary>
	internal class ToolTipMessage : Message
	{
		/// <summary>
		/// The data the tooltip shows (a SparklineToolTipContext for a sparkline).
		/// </summary>
		public object Context { get; set; }
	}
}
