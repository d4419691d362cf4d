using System;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>A column that edits its cells' values as values of a type.</summary>
	public interface IEditType
	{
		/// <summary>The type the cells' values are edited as.</summary>
		Type EditType { get; }
	}
}
