/*
 * A Preset that adds a data field name and a filter condition, stored under "fieldName" and
 * "condition" in the inherited storage.
 */
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc.Mobile
{
	public class SearchBarField : Preset
	{
		/// <summary>Constructs a SearchBarField with default states</summary>
		public SearchBarField()
		{
		}

		public string FieldName
		{
			get { return GetString("fieldName"); }
			set { SetString("fieldName", value); }
		}

		public string FilterCondition
		{
			get { return GetString("condition"); }
			set { SetString("condition", value); }
		}
	}
}
