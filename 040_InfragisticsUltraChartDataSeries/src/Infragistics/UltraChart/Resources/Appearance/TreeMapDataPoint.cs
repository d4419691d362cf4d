namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A data point of a tree map; its SizeValue orders the points of a TreeMapDataPointCollection.
	/// </summary>
	public class TreeMapDataPoint : DataPointBase
	{
		private double _SizeValue;

		/// <summary>
		/// The value that sizes the point's box in the tree map.
		/// </summary>
		public double SizeValue
		{
			get { return this._SizeValue; }
			set { this._SizeValue = value; }
		}

		/// <summary>
		/// A copy of this point.
		/// </summary>
		public TreeMapDataPoint Clone()
		{
			return (TreeMapDataPoint)((System.ICloneable)this).Clone();
		}
	}
}
