/*
 * Abstract base for formula tokens: TokenType starts as eNull until a subclass sets it, and Type()
 * reports it.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Base token
	/// </summary>
	public abstract class UltraCalcFormulaToken
	{
		protected UltraCalcFormulaTokenType TokenType;

		protected UltraCalcFormulaToken()
		{
			TokenType = UltraCalcFormulaTokenType.eNull;
		}

		public UltraCalcFormulaTokenType Type()
		{
			return TokenType;
		}
	}
}
