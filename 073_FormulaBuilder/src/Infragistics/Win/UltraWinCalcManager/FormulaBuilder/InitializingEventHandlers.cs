namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>Handles the formula builder's OperandInitializing event: a handler can leave an operand out.</summary>
	public delegate void OperandInitializingEventHandler( object sender, OperandInitializingEventArgs e );

	/// <summary>Handles the formula builder's FunctionInitializing event: a handler can leave a function out.</summary>
	public delegate void FunctionInitializingEventHandler( object sender, FunctionInitializingEventArgs e );
}
