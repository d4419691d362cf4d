/*
 * Stores a Key and a Logic string through the base model's string getters and setters.
 */
namespace Infragistics.Web.Mvc
{
	public class DataExpression : ModelBase
	{
		public string Key
		{
			get { return GetString("key"); }
			set { SetString("key", value); }
		}

		public string Logic
		{
			get { return GetString("logic"); }
			set { SetString("logic", value); }
		}
	}
}
