using System;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// This enum is used to define the behavior of matching query.
	/// </summary>
	/// <remarks>
	/// <p class='body'>The Settings allows you to determine whether the query matching is performed at any position, at the beginning or whether it is not needed all.
	/// </p>
	/// </remarks>
	public enum ComboRenderMatchItemsCondition { Multi, StartsWith, Contains, None }
	
	/// <summary>
	/// Denotes the data type of the item object in the list, so proper data operators will be applied.
	/// </summary>
	public enum ComboDataType { String, Number, Bool, Date, Auto }

	/// <summary>
	/// Defines whether multiple selections are allowed by default.
	/// </summary>
	/// <remarks>
	/// <p class='body'>The Multi-Select functionality can be switched on or off via the AllowMultipleSelections configuration option.
	/// </p>
	/// </remarks>
	public enum ComboMultiSelection { Off, On, OnWithCheckboxes }
}
