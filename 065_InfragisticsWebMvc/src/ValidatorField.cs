using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
	#region ValidatorField

	
	/// <summary>
	/// One entry of ValidatorModel.Fields. It carries the rule options plus the selector that picks
	/// its element.
	/// </summary>
	public class ValidatorField : ValidatorOptionsBase
	{
		#region FieldSelector
		/// <summary>
		/// jQuery selector that selects the field based on value. 
		/// </summary>
		public string FieldSelector
		{
			get { return GetString("selector"); }
			set { SetString("selector", value); }
		}
		#endregion // FieldSelector

	}
	#endregion // ValidatorField


}
