using System;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// A constraint that puts its item in one cell of a grid.
	/// </summary>
	public interface IGridPositionLayoutConstraint
	{
		/// <summary>The zero-based column of the item's cell.</summary>
		int Column { get; }

		/// <summary>The zero-based row of the item's cell.</summary>
		int Row { get; }
	}
}
