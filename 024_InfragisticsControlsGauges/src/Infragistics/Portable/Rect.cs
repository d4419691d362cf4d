namespace Infragistics.Portable
{
	/// <summary>
	/// A rectangle: its top left corner and its size.
	/// </summary>
	public struct Rect
	{
		public Rect(double left, double top, double width, double height)
			: this()
		{
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
		}

		public double Left { get; set; }

		public double Top { get; set; }

		public double Width { get; set; }

		public double Height { get; set; }

		/// <summary>
		/// Whether the rectangle covers no area.
		/// </summary>
		public bool IsEmpty
		{
			get { return !(this.Width > 0) || !(this.Height > 0); }
		}
	}
}
