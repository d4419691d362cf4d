using System;

namespace Infragistics.Win
{
	/// <summary>
	/// An appearance that depends on a value, such as a grid column's ValueBasedAppearance: it gives
	/// the appearance of a cell from the cell's value.
	/// </summary>
	public interface IValueAppearance : ICloneable
	{
		/// <summary>Merges into the appearance the settings that apply to the value.</summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to resolve; those merged are cleared.</param>
		/// <param name="value">The value (a cell's value).</param>
		/// <param name="contextProvider">Gives the object the value belongs to; may be null.</param>
		void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object value, IConditionContextProvider contextProvider );
	}
}
