using Infragistics.Win.CalcEngine;
using Xunit;

namespace Win.Tests
{
	public class CalcEngineTests
	{
		/// <summary>
		/// The expected values fix ^ above * above + (1 + 2 * 9 = 19), round(2.5) as 3, trunc(-2.7)
		/// as -2, and case-blind string equality.
		/// </summary>
		[Theory]
		[InlineData("1 + 2 * 3 ^ 2", 19.0)]
		[InlineData("-(4 - 6) / 4", 0.5)]
		[InlineData("if(2 >= 3, 1, 7)", 7.0)]
		[InlineData("round(2.5) + trunc(-2.7)", 1.0)]
		[InlineData("len(\"ab\" & 12)", 4.0)]
		[InlineData("if(\"ABC\" = \"abc\", 1, 0)", 1.0)]
		public void FormulaCompilesToTokensAndEvaluates(string formula, double expected)
		{
			UltraCalcFormula compiled = new UltraCalcFormula(null, formula, new UltraCalcFunctionFactory());

			Assert.False(compiled.HasSyntaxError, compiled.SyntaxError);
			Assert.Equal(expected, compiled.Evaluate(null).ToDouble(), 9);
		}
	}
}
