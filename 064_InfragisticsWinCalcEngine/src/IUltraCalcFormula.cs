namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A compiled formula: its text, the reference it belongs to, the references it reads and
	/// its syntax error, if any.
	/// </summary>
	public interface IUltraCalcFormula
	{
		IUltraCalcReference BaseReference { get; }
		string FormulaString { get; }
		bool HasSyntaxError { get; }
		string SyntaxError { get; }
		IUltraCalcReference[] References { get; }
		UltraCalcValue Evaluate(IUltraCalcReference reference);
	}
}
