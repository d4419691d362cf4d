namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Event arguments used to format the label of a sparkline point.
	/// </summary>
	public class SparklineFormatLabelEventArgs
	{
		private Infragistics.Controls.Charts.SparklineFormatLabelEventArgs args;

		internal SparklineFormatLabelEventArgs(Infragistics.Controls.Charts.SparklineFormatLabelEventArgs args)
		{
			this.args = args;
		}

		/// <summary>
		/// The value of the point being formatted.
		/// </summary>
		public object Value
		{
			get { return this.args.Value; }
		}

		/// <summary>
		/// The formatted label.
		/// </summary>
		public string Label
		{
			get { return this.args.Label; }
			set { this.args.Label = value; }
		}
	}
}
