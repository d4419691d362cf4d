using System;

namespace Infragistics.Win.Misc
{
	/// <summary>When a control's value is validated.</summary>
	public enum ValidationTrigger
	{
		/// <summary>Resolved to the validator's trigger (OnValidating).</summary>
		Default,
		/// <summary>When the control raises Validating, as the focus leaves it.</summary>
		OnValidating,
		/// <summary>Only when the program calls <see cref="UltraValidator.Validate()"/>.</summary>
		Programmatic
	}

	/// <summary>How a failed validation is shown.</summary>
	public enum NotificationAction
	{
		/// <summary>Not shown.</summary>
		None,
		/// <summary>The error image beside the control.</summary>
		Image,
		/// <summary>A message box.</summary>
		MessageBox
	}

	/// <summary>Whether the error image blinks.</summary>
	public enum ErrorImageBlinkStyle
	{
		/// <summary>It never blinks.</summary>
		Never,
		/// <summary>It always blinks.</summary>
		Always
	}

	/// <summary>When the error appearance is merged into an invalid editor's appearance.</summary>
	public enum MergeErrorAppearanceCriteria
	{
		/// <summary>Always.</summary>
		Always,
		/// <summary>Never.</summary>
		Never,
		/// <summary>While the editor is not in edit mode.</summary>
		NotInEditMode
	}

	/// <summary>Which values count as empty for a required control.</summary>
	public enum EmptyValueCriteria
	{
		/// <summary>Only null.</summary>
		None,
		/// <summary>Null or DBNull.</summary>
		Null,
		/// <summary>Null, DBNull or an empty string.</summary>
		NullOrEmptyString,
		/// <summary>Null, DBNull, an empty string or its type's MinValue.</summary>
		NullOrMinValue
	}

	/// <summary>The properties of the validator and its settings whose changes are passed on.</summary>
	public enum ValidatorPropertyIds
	{
		ErrorAppearance,
		ErrorImageAlignment,
		ErrorImageBlinkRate,
		ErrorImageBlinkStyle,
		ErrorImagePadding,
		ErrorImageSize,
		ErrorImageTransparentColor,
		MessageBoxIcon,
		NotificationSettings,
		ValidationTrigger,
		ValidationPropertyName,
		ValidationGroupAdded,
		ValidationGroupRemoved,
		ValidationGroupsCollectionCleared,
		ValidateHiddenControls,
		Enabled,
		IsRequired,
		EmptyValueCriteria,
		Condition,
		RetainFocusOnError,
		ValidationGroup,
		Action,
		Caption,
		Text,
		Image
	}
}
