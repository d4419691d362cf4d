namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// The base series model for the range category series.
	/// </summary>
	public abstract class RangeCategorySeriesModel : CategorySeriesModel
	{
		/// <summary>
		/// Gets or sets the name of the function or property path that provides the low data member for the series.
		/// </summary>
		public string LowMemberPath
		{
			// Low and high paths are independent; nothing enforces that the low member really
			// holds the smaller value.
			get { return this.GetString("lowMemberPath"); }
			set { this.SetString("lowMemberPath", value); }
		}


		/// <summary>
		/// Gets or sets the name of the function or property path that provides the high data member for the series.
		/// </summary>
		public string HighMemberPath
		{
			get { return this.GetString("highMemberPath"); }
			set { this.SetString("highMemberPath", value); }
		}
	}
}
