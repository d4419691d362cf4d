using System.ComponentModel;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Provides data for events that occur when altering the state of the <see cref="UltraCalcOperand"/>
	/// </summary>
	public class OperandInitializingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// All three fields are set only in the constructor and never reassigned, so the event data
		/// is read-only apart from Cancel.
		/// </summary>
		private string operandName;
		private object operandContext;
		private IFormulaProvider formulaProvider;

		/// <summary>
		/// Initializes a new instance of the OperandInitializingEventArgs class
		/// </summary>
		/// <param name="operandName">The name of the operand property being edited</param>
		/// <param name="operandContext">The operand context</param>
		/// <param name="formulaProvider">The formula provider in the context of which the operand is being edited</param>
		public OperandInitializingEventArgs(string operandName, object operandContext, IFormulaProvider formulaProvider)
		{
			// Arguments are stored as given with no null checks, so handlers must allow for null
			// name, context or provider.
			this.operandName	 = operandName;
			this.operandContext	 = operandContext;
			this.formulaProvider = formulaProvider;
		}

		/// <summary>
		/// The name of the UltraCalcOperand property being edited
		/// </summary>
		public string OperandName
		{
			// Returns the name passed to the constructor, not one read from an operand.
			get
			{
				return this.operandName;
			}
		}

		/// <summary>
		/// The context associated with the UltraCalcOperand that is being edited
		/// </summary>
		public object OperandContext
		{
			get
			{
				// Typed as object, so handlers must cast it themselves to the kind of context they
				// expect.
				return this.operandContext;
			}
		}

		/// <summary>
		/// The UltraCalcFormulaProvider providing formula calculation in the context of which the UltraCalcOperand is being edited
		/// </summary>
		public IFormulaProvider FormulaProvider
		{
			get
			{
				return this.formulaProvider;
			}
		}
	}
}
