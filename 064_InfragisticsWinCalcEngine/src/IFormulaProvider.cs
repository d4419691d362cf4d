namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// An object whose formula is calculated by a calculation manager.
	/// </summary>
	public interface IFormulaProvider
	{
		IUltraCalcReference Reference { get; }
		IUltraCalcParticipant Participant { get; }
		IUltraCalcManager CalcManager { get; }

		/// <summary>The formula's text (null or empty for none).</summary>
		string Formula { get; }
	}

	/// <summary>
	/// A formula provider that can give the reference standing for the context of a value (for
	/// example the row of a cell being evaluated).
	/// </summary>
	public interface IFormulaProviderEx : IFormulaProvider
	{
		IUltraCalcReference GetReferenceFromContext(object context);

		/// <summary>The node the formula builder lists first among the operands, or null.</summary>
		object FormulaDialogReferenceNode { get; }
	}

	/// <summary>
	/// A control that takes part in calculations.
	/// </summary>
	public interface IUltraCalcParticipant
	{
	}

	/// <summary>
	/// Converts between the values of a data source and the values formulas work with.
	/// </summary>
	public interface IFormulaValueConverter
	{
		UltraCalcValue ConvertToUltraCalcValue(object value, object context);
		object ConvertFromUltraCalcValue(UltraCalcValue value, object context);
	}
}
