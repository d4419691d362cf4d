namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The kind of a condition in the conditions dialog: a comparison with an operator and a value,
	/// a formula, or a group of conditions.
	/// </summary>
	internal enum ConditionType
	{
		/// <summary>An <see cref="OperatorCondition"/>: the value compared with a compare value.</summary>
		Operator,
		/// <summary>A <see cref="FormulaCondition"/>: a formula evaluated by the calc manager.</summary>
		Formula,
		/// <summary>A group whose child conditions are joined with And or Or.</summary>
		ConditionGroup,
	}

	/// <summary>The control of a condition row that takes the focus.</summary>
	internal enum ControlToFocus
	{
		/// <summary>The value (or formula) editor.</summary>
		Editor,
		/// <summary>The button that adds a condition.</summary>
		NewConditionButton,
	}

	/// <summary>The images the dialog draws in the colour of the control showing them.</summary>
	internal enum ColorizedImage
	{
		/// <summary>An arrow pointing up.</summary>
		UpArrow,
		/// <summary>An arrow pointing down.</summary>
		DownArrow,
	}
}
