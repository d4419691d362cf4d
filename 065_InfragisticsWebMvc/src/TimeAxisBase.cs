using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
	/// <summary>
	/// Represents definition of axis for specifying category data for charts.
	/// </summary>
	public abstract class TimeAxisBase<T, M, A> : CategoryAxisBase<T, M, A>
		where T : class
		where M : TimeAxisBaseModel, new()
		where A : TimeAxisBase<T, M, A>
	{

		/// <summary>
		/// The member path is kept as plain text and is not checked against the properties of T
		/// here.
		/// </summary>
		public A DateTimeMemberPath(string dateTimeMemberPath)
		{
			this.Model.DateTimeMemberPath = dateTimeMemberPath;
			return (A)(object)this;
		}

		/// <summary>
		/// Only stores the flag; nothing in this class sorts or inspects the data.
		/// </summary>
		public A IsDataPreSorted(bool isDataPreSorted)
		{
			this.Model.IsDataPreSorted = isDataPreSorted;
			return (A)(object)this;
		}

	}

	/// <summary>
	/// Represents a model for the <code>TimeAxisBase</code> object options.
	/// </summary>
	public abstract class TimeAxisBaseModel : CategoryAxisBaseModel
	{
		[JsonProperty("dateTimeMemberPath")]
		public string DateTimeMemberPath

		{
			get { return GetString("dateTimeMemberPath"); }
			set { SetString("dateTimeMemberPath", value); }
		}

		[JsonProperty("isDataPreSorted")]
		public bool? IsDataPreSorted

		{
			get { return GetBool("isDataPreSorted"); }
			set { SetBool("isDataPreSorted", value); }
		}


	}

}
