using System;

namespace Infragistics.Win
{
	/// <summary>
	/// A condition that a value matches or not, such as the conditions of 077's ConditionTypes
	/// (OperatorCondition, FormulaCondition, ComplementCondition).
	/// </summary>
	public interface ICondition : ICloneable
	{
		/// <summary>True when the value matches the condition.</summary>
		/// <param name="value">The value to test.</param>
		/// <param name="contextProvider">Gives the object the value belongs to (a cell, a row); may be null.</param>
		bool Matches( object value, IConditionContextProvider contextProvider );

		/// <summary>Raised when a setting of the condition changes.</summary>
		event EventHandler PropertyChanged;
	}

	/// <summary>
	/// Gives a condition the object that the tested value belongs to.
	/// </summary>
	public interface IConditionContextProvider
	{
		/// <summary>The object the value belongs to.</summary>
		object Context { get; }
	}

	/// <summary>
	/// The comparison an <see cref="OperatorCondition"/> makes between the tested value and its
	/// compare value.
	/// </summary>
	public enum ConditionOperator
	{
		/// <summary>The value equals the compare value.</summary>
		Equals,
		/// <summary>The value does not equal the compare value.</summary>
		NotEquals,
		/// <summary>The value is greater than the compare value.</summary>
		GreaterThan,
		/// <summary>The value is greater than or equal to the compare value.</summary>
		GreaterThanOrEqualTo,
		/// <summary>The value is less than the compare value.</summary>
		LessThan,
		/// <summary>The value is less than or equal to the compare value.</summary>
		LessThanOrEqualTo,
		/// <summary>The value's text contains the compare value's text.</summary>
		Contains,
		/// <summary>The value's text does not contain the compare value's text.</summary>
		DoesNotContain,
		/// <summary>The value's text matches the compare value's wildcard pattern.</summary>
		Like,
		/// <summary>The value's text does not match the compare value's wildcard pattern.</summary>
		NotLike,
		/// <summary>The value's text matches the compare value's regular expression.</summary>
		Match,
		/// <summary>The value's text does not match the compare value's regular expression.</summary>
		DoesNotMatch,
		/// <summary>The value's text starts with the compare value's text.</summary>
		StartsWith,
		/// <summary>The value's text does not start with the compare value's text.</summary>
		DoesNotStartWith,
		/// <summary>The value's text ends with the compare value's text.</summary>
		EndsWith,
		/// <summary>The value's text does not end with the compare value's text.</summary>
		DoesNotEndWith,
		/// <summary>The value is null, DBNull or an empty string.</summary>
		IsNullOrEmpty,
	}
}
