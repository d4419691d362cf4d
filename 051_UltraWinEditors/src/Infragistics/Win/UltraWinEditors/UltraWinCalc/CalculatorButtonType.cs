namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>What pushing a calculator button does.</summary>
	public enum CalculatorButtonType
	{
		/// <summary>Enters a digit or the decimal point.</summary>
		Numeric,
		/// <summary>A binary operator (+ - * /): the pending calculation is done, the operator waits for its second operand.</summary>
		Operator,
		/// <summary>Acts on the shown value at once (+/-, sqrt, %, 1/x).</summary>
		OperatorImmediateAction,
		/// <summary>Does the pending calculation (=).</summary>
		OperatorPerformPendingCalculations,
		/// <summary>An action on the entry or the memory (C, CE, Backspace, MC, MR, MS, M+) or a custom button.</summary>
		ActionButton,
	}
}
