using System;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// How an item fills the cell a grid-bag layout gives it.
	/// </summary>
	public enum FillType
	{
		/// <summary>The item keeps its preferred size, centred in the cell.</summary>
		None,

		/// <summary>The item takes the cell's width.</summary>
		Horizontal,

		/// <summary>The item takes the cell's height.</summary>
		Vertical,

		/// <summary>The item takes the whole cell.</summary>
		Both
	}
}
