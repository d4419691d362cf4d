using System;

namespace Infragistics.Web.Mvc.Mobile
{
	//What the HTML looks like:
	//<li data-ig-filterexpressions="[{key: 'Name', logic: 'input == value'}, {key: 'Name2', logic: 'input != value'}]">...
	public class ListViewFilterExpression : FilterExpression
	{
		/// <summary>
		/// Used to determine whether a paren should preceeed or be followed by this expression.
		/// </summary>
		public ParenLogic Paren { get; set; }
		/// <summary>
		/// Nullable: null means no date value is attached to this expression.
		/// </summary>
		public DateTime? DateValue { get; set; }
	}
}
