using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents a vertical category data series, a common app chart.
	/// </summary>
	public class HorizontalAnchoredCategorySeriesModel : AnchoredCategorySeriesModel
	{

		#region Properties

        #region Public

		/// <summary>
		/// Gets or sets the name of the x-axis.
		/// </summary>
		public string XAxis
		{
			get
			{
				return (string)this.GetString("xAxis");
			}
			set
			{
				this.SetString("xAxis", value);
			}
		}

		/// <summary>
		/// Gets or sets the name of the y-axis.
		/// </summary>
		public string YAxis
		{
			get
			{
				return (string)this.GetString("yAxis");
			}
			set
			{
				this.SetString("yAxis", value);
			}
		}

        #endregion
        #endregion
    }
}
