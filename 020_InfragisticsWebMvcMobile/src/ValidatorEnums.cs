/*
 * Declares the option sets for validator alignment, focus keeping and error-message conditions,
 * plus an internal pairing of an optional condition with message text.
 */
using System;
namespace Infragistics.Web.Mvc.Mobile
{
	internal class ValidatorErrorMessage
	{
		/// <summary>
		/// Nullable, so a message can exist with no condition set.
		/// </summary>
		public ValidatorErrorMessageCondition? Condition { get; set; }
		public string Message { get; set; }
	}
	public enum ValidatorAlignment
	{
		Bottom,
		Left,
		Right
	}
	public enum ValidatorErrorMessageCondition
	{
		Default,
		Select,
		MinSelect,
		MaxSelect,
		RangeSelect,
		MinLength,
		MaxLength,
		RangeLength,
		Required,
		Range,
		MinValue,
		MaxValue
	}
	public enum ValidatorKeepFocus
	{
		Always,
		Once,
		Never
	}
}
