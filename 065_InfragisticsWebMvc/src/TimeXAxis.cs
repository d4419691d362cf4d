using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>Represents definition of axis that is backed by a time data source</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class TimeXAxis<T> : TimeAxisBase<T, TimeXAxisModel, TimeXAxis<T>>
		where T : class
	{ }

	/// <summary>Represents the options for  TimeXAxis class. </summary>
	public class TimeXAxisModel : TimeAxisBaseModel
	{
	}


}
