/*
 * Stores the field name under "fieldName" in the model's string store.
 */
namespace Infragistics.Web.Mvc.Mobile
{
	public class ListViewDataExpression : MobileModelBase
	{
		public string FieldName
		{
			get { return GetString("fieldName"); }
			set { SetString("fieldName", value); }
		}
	}
}
