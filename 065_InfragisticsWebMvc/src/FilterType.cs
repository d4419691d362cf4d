namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Enumerates the allowed values for the filter types of a grid column.
	/// </summary>
	public enum FilterType
	{
		/// <summary>
		/// Allows text operators.
		/// </summary>
		Text,

		/// <summary>
		/// Allows numeric operators
		/// </summary>
		Numeric,

		/// <summary>
		/// Allows date operators
		/// </summary>
		Date,

		/// <summary>
		/// Allows boolean operators
		/// </summary>
		Bool,

		/// <summary>
		/// The Grid will decide on its own which operators to use for the column.
		/// </summary>
		Automatic
	}
}
