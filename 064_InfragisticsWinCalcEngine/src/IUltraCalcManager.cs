namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// What the references of a control tell the calculation manager, and what they ask of it.
	/// </summary>
	public interface IUltraCalcManager
	{
		IUltraCalcReference GetReference(string referenceString);
		void AddReference(IUltraCalcReference reference);
		void RemoveReference(IUltraCalcReference reference);
		IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula);
		/// <summary>Compiles the formula for the reference without adding it to the calculations (the formula builder checks its text so).</summary>
		IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula, bool suppressSyntaxErrorEvent);
		void AddFormula(IUltraCalcFormula formula);
		void RemoveFormula(IUltraCalcFormula formula);
		void NotifyValueChanged(IUltraCalcReference reference);
		void AddRowReference(IUltraCalcReference reference);
		void RowsCollectionReferenceSorted(IUltraCalcReference reference);
		void RowsCollectionReferenceResynched(IUltraCalcReference reference);
		void RowsCollectionVisibilityChanged(IUltraCalcReference reference);
	}
}
