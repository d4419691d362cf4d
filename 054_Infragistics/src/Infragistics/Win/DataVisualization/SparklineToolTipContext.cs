namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The values a sparkline's tooltip shows, as handed to the tooltip content handlers. Setting a
	/// value marks the context Modified, so the tooltip is built again with the new values.
	/// </summary>
	public class SparklineToolTipContext
	{
		private Infragistics.Controls.Charts.SparklineToolTipContext context;

		internal SparklineToolTipContext(Infragistics.Controls.Charts.SparklineToolTipContext context)
		{
			this.context = context;
		}

		/// <summary>
		/// True once a value has been set since the tooltip was last built.
		/// </summary>
		public bool Modified { get; set; }

		/// <summary>
		/// The value of the first point.
		/// </summary>
		public double First
		{
			get { return this.context.First; }
			set { this.context.First = value; this.Modified = true; }
		}

		/// <summary>
		/// The value of the last point.
		/// </summary>
		public double Last
		{
			get { return this.context.Last; }
			set { this.context.Last = value; this.Modified = true; }
		}

		/// <summary>
		/// The highest value.
		/// </summary>
		public double High
		{
			get { return this.context.High; }
			set { this.context.High = value; this.Modified = true; }
		}

		/// <summary>
		/// The lowest value.
		/// </summary>
		public double Low
		{
			get { return this.context.Low; }
			set { this.context.Low = value; this.Modified = true; }
		}
	}
}
