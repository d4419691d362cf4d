namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A value in a compiled formula: a constant or a reference, pushed when evaluated.
	/// </summary>
	public class UltraCalcValueToken : UltraCalcFormulaToken
	{
		private UltraCalcValue value;

		public UltraCalcValueToken(UltraCalcValue value)
		{
			this.TokenType = UltraCalcFormulaTokenType.eValue;
			this.value = value;
		}

		public UltraCalcValue Value
		{
			get { return this.value; }
		}

		public override string ToString()
		{
			IUltraCalcReference reference = this.value.ToReference();
			return reference != null ? "[" + reference.AbsoluteName + "]" : this.value.ToString();
		}
	}

	/// <summary>
	/// A function or operator in a compiled formula, with the number of arguments it takes from
	/// the stack.
	/// </summary>
	public class UltraCalcFunctionToken : UltraCalcFormulaToken
	{
		private UltraCalcFunction function;
		private int argumentCount;

		public UltraCalcFunctionToken(UltraCalcFunction function, int argumentCount)
		{
			this.TokenType = UltraCalcFormulaTokenType.eFunction;
			this.function = function;
			this.argumentCount = argumentCount;
		}

		public UltraCalcFunction Function
		{
			get { return this.function; }
		}

		public int ArgumentCount
		{
			get { return this.argumentCount; }
		}

		public override string ToString()
		{
			return this.function.Name + "/" + this.argumentCount;
		}
	}
}
