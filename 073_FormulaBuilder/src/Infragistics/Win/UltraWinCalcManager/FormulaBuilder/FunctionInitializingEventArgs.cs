using System.ComponentModel;

using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Provides data for events that occur when altering the state of the <see cref="UltraCalcFunction"/>
	/// </summary>
	public class FunctionInitializingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Handlers receive the same function instance that was passed in, so changes they make to
		/// it are visible to the raiser.
		/// </summary>
		private UltraCalcFunction function;
		private IFormulaProvider formulaProvider;

		/// <summary>
		/// Initializes a new instance of the FunctionInitializingEventArgs class
		/// </summary>
		/// <param name="function">The UltraCalcFunction instance being edited</param>
		/// <param name="formulaProvider">The UltraCalcFormulaProvider in the context of which the function is being edited</param>
		public FunctionInitializingEventArgs(UltraCalcFunction function, IFormulaProvider formulaProvider)
		{
			// No null checks; a null function or provider reaches handlers unchanged.
			this.function		= function;
			this.formulaProvider = formulaProvider;
		}

		/// <summary>
		/// The UltraCalcFunction being customized
		/// </summary>
		public UltraCalcFunction Function
		{
			get
			{
				return this.function;
			}
		}

		/// <summary>
		/// The UltraCalcFormulaProvider providing formula calculation in the context of which the UltraCalcFunction is being edited
		/// </summary>
		public IFormulaProvider FormulaProvider
		{
			// Inherited Cancel starts false; a handler sets it to true to ask the raiser to stop
			// setting up this function.
			get
			{
				return this.formulaProvider;
			}
		}
	}
}
