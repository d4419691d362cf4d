/*
 * Key store for high-density scatter settings. Axes and member paths are strings; brute force,
 * progressive load and mouse-over are nullable booleans. The heat range is a pair of nullable
 * doubles and the point extent a nullable int, each under its camelCase key.
 */
namespace Infragistics.Web.Mvc
{

    public class HighDensityScatterSeriesModel : SeriesModel
    {
		public string XAxis
		{
			get
			{
				return GetString("xAxis");
			}
			set
			{
				SetString("xAxis", value);
			}
		}
		public string YAxis
		{
			get
			{
				return GetString("yAxis");
			}
			set
			{
				SetString("yAxis", value);
			}
		}
		/// <summary>
		/// Stored as plain strings under "xMemberPath" and "yMemberPath"; nothing here ties them to
		/// properties of the data type.
		/// </summary>
		public string XMemberPath
		{
			get
			{
				return GetString("xMemberPath");
			}
			set
			{
				SetString("xMemberPath", value);
			}
		}
		public string YMemberPath
		{
			get
			{
				return GetString("yMemberPath");
			}
			set
			{
				SetString("yMemberPath", value);
			}
		}
		/// <summary>
		/// The three flags are independent nullable booleans, and each setter writes only its own
		/// key.
		/// </summary>
		public bool? UseBruteForce
		{
			get
			{
				return GetBool("useBruteForce");
			}
			set
			{
				SetBool("useBruteForce", value);
			}
		}
		public bool? ProgressiveLoad
		{
			get
			{
				return GetBool("progressiveLoad");
			}
			set
			{
				SetBool("progressiveLoad", value);
			}
		}
		public bool? MouseOverEnabled
		{
			get
			{
				return GetBool("mouseOverEnabled");
			}
			set
			{
				SetBool("mouseOverEnabled", value);
			}
		}
		/// <summary>
		/// The heat bounds use separate keys, so setting one leaves the other as it was.
		/// </summary>
		public double? HeatMinimum
		{
			get
			{
				return GetDouble("heatMinimum");
			}
			set
			{
				SetDouble("heatMinimum", value);
			}
		}
		public double? HeatMaximum
		{
			get
			{
				return GetDouble("heatMaximum");
			}
			set
			{
				SetDouble("heatMaximum", value);
			}
		}
		public int? PointExtent
		{
			get
			{
				return GetInt("pointExtent");
			}
			set
			{
				SetInt("pointExtent", value);
			}
		}
    }
}
