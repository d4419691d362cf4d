using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Infragistics.Shared;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the base for series of vertical anchored category data.
	/// </summary>
	public abstract class VerticalAnchoredCategorySeriesModel : AnchoredCategorySeriesModel
	{
		/// <summary>
		/// Gets or sets the name of the x-axis.
		/// </summary>
		/// <value>
		/// The name of the x-axis.
		/// </value>
		public string XAxis
		{
			get
			{
				return (string)this.GetString("xAxis");
			}
			set
			{
				// Stores the axis name under "xAxis"; the vertical and horizontal models use the
				// same key names.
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
	}
}
