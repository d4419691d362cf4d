using System;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	#region ValidatorOptionsBase
	/// <summary>
	/// Base options shared by the validator models.
	/// </summary>
	[Serializable]
	public class ValidatorOptionsBase : LocalizationBaseModel
	{

		#region Threshold
		/// <summary>
		/// Number of characters/digits that should be entered before the validator is verified.
		/// </summary>
		public int? Threshold { get { return GetInt("threshold"); } set { SetInt("threshold", value); } }
		#endregion // Threshold

		#region ValueRange
		/// <summary>
		/// Value range rule.
		/// </summary>
		public ValueRangeValidatorRule ValueRange { get { return this.GetModel<ValueRangeValidatorRule>("valueRange"); } set { this.SetModel<ValueRangeValidatorRule>("valueRange", value); } }
		#endregion // ValueRange

		#region LengthRange
		/// <summary>
		/// Length range rule.
		/// </summary>
		public LengthRangeValidatorRule LengthRange { get { return this.GetModel<LengthRangeValidatorRule>("lengthRange"); } set { this.SetModel<LengthRangeValidatorRule>("lengthRange", value); } }
		#endregion // LengthRange

		#region Required
		/// <summary>
		/// Required rule.
		/// </summary>
		public ValidatorRule Required { get { return this.GetModel<ValidatorRule>("required"); } set { this.SetModel<ValidatorRule>("required", value); } }
		#endregion // Required

		#region EqualTo
		/// <summary>
		/// Rule that compares the value against another field.
		/// </summary>
		public EqualToValidatorRule EqualTo { get { return this.GetModel<EqualToValidatorRule>("equalTo"); } set { this.SetModel<EqualToValidatorRule>("equalTo", value); } }
		#endregion // EqualTo

		#region Custom
		/// <summary>
		/// Custom validation rule.
		/// </summary>
		public CustomValidatorRule Custom { get { return this.GetModel<CustomValidatorRule>("custom"); } set { this.SetModel<CustomValidatorRule>("custom", value); } }
		#endregion // Custom

		#region ErrorMessage
		/// <summary>
		/// Error message.
		/// </summary>
		public string ErrorMessage { get { return GetStringWithEscapeFilter("errorMessage"); } set { SetStringWithEscapeFilter("errorMessage", value); } }
		#endregion // ErrorMessage

		#region SuccessMessage
		/// <summary>
		/// Message shown when validation succeeds.
		/// </summary>
		public string SuccessMessage { get { return GetStringWithEscapeFilter("successMessage"); } set { SetStringWithEscapeFilter("successMessage", value); } }
		#endregion // SuccessMessage

		#region Pattern
		/// <summary>
		/// Regular expression rule.
		/// </summary>
		public PatternValidatorRule Pattern { get { return this.GetModel<PatternValidatorRule>("pattern"); } set { this.SetModel<PatternValidatorRule>("pattern", value); } }
		#endregion // Pattern

		#region Date
		/// <summary>
		/// Date rule.
		/// </summary>
		public ValidatorRule Date { get { return this.GetModel<ValidatorRule>("date"); } set { this.SetModel<ValidatorRule>("date", value); } }
		#endregion // Date

		#region Email
		/// <summary>
		/// Email rule.
		/// </summary>
		public ValidatorRule Email { get { return this.GetModel<ValidatorRule>("email"); } set { this.SetModel<ValidatorRule>("email", value); } }
		#endregion // Email

		#region Number
		/// <summary>
		/// Number rule.
		/// </summary>
		public NumberValidatorRule Number { get { return this.GetModel<NumberValidatorRule>("number"); } set { this.SetModel<NumberValidatorRule>("number", value); } }
		#endregion // Number

		#region CreditCard
		/// <summary>
		/// Credit card rule.
		/// </summary>
		public ValidatorRule CreditCard { get { return this.GetModel<ValidatorRule>("creditCard"); } set { this.SetModel<ValidatorRule>("creditCard", value); } }
		#endregion // CreditCard

		#region MessageTarget
		/// <summary>
		/// Target where the messages are posted.
		/// </summary>
		public string MessageTarget { get { return GetString("messageTarget"); } set { SetString("messageTarget", value); } }
		#endregion // MessageTarget

		#region ExecuteAllRules
		/// <summary>
		/// Whether all rules are executed.
		/// </summary>
		public bool? ExecuteAllRules { get { return GetBool("executeAllRules"); } set { SetBool("executeAllRules", value); } }
		#endregion // ExecuteAllRules

		#region OnBlur
		/// <summary>
		/// Whether validation runs on blur.
		/// </summary>
		public bool? OnBlur { get { return GetBool("onblur"); } set { SetBool("onblur", value); } }
		#endregion // OnBlur

		#region OnChange
		/// <summary>
		/// Whether validation runs on change.
		/// </summary>
		public bool? OnChange { get { return GetBool("onchange"); } set { SetBool("onchange", value); } }
		#endregion // OnChange

		#region OnSubmit
		/// <summary>
		/// Whether validation runs on submit.
		/// </summary>
		public bool? OnSubmit { get { return GetBool("onsubmit"); } set { SetBool("onsubmit", value); } }
		#endregion // OnSubmit

		#region NotificationOptions
		/// <summary>
		/// Options for the notifications.
		/// </summary>
		public NotifierModel NotificationOptions { get { return this.GetModel<NotifierModel>("notificationOptions"); } set { this.SetModel<NotifierModel>("notificationOptions", value); } }
		#endregion // NotificationOptions

	}
	#endregion // ValidatorOptionsBase
}
