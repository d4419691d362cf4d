using System;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The place of an item in a <see cref="GridBagLayoutManager"/>: each item takes the cell after
	/// the previous item's; the weights share out the room left over between the cells, and
	/// <see cref="Fill"/> says how much of its cell the item takes.
	/// </summary>
	[Serializable]
	public class GridBagConstraint
	{
		private FillType fill = FillType.None;
		private float weightX;
		private float weightY;

		/// <summary>How the item fills its cell.</summary>
		public FillType Fill
		{
			get { return this.fill; }
			set { this.fill = value; }
		}

		/// <summary>The cell's share of the extra width.</summary>
		public float WeightX
		{
			get { return this.weightX; }
			set { this.weightX = value; }
		}

		/// <summary>The cell's share of the extra height.</summary>
		public float WeightY
		{
			get { return this.weightY; }
			set { this.weightY = value; }
		}
	}
}
