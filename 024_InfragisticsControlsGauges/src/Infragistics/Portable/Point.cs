namespace Infragistics.Portable
{
	/// <summary>
	/// A point in device-independent pixels.
	/// </summary>
	public struct Point
	{
		public Point(double x, double y)
			: this()
		{
			this.X = x;
			this.Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public override string ToString()
		{
			return "(" + this.X + ", " + this.Y + ")";
		}
	}
}
