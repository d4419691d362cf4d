using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;


namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Shared base for scatter-style series. It adds the axis names, the x and y member paths and
	/// the trend line options.
	/// </summary>
	public abstract class ScatterBaseModel : MarkerSeriesModel
	{
	


		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the name of the x axis this series will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string XAxis
		{
			// The value must match the Name of an axis in the chart's Axes list, because the
			// client resolves the axis by that name.
			get { return GetString("xAxis"); }
			set
			{
				SetString("xAxis", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the name of the y axis this series will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string YAxis
		{
			get { return GetString("yAxis"); }
			set
			{
				SetString("yAxis", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the data item x value to use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string XMemberPath
		{
			// Member path properties are picked up by reflection on any property whose name
			// contains "MemberPath". Renaming one away from that pattern drops its field from the
			// local schema transform.
			get { return GetString("xMemberPath"); }
			set
			{
				SetString("xMemberPath", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the data item y value to use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string YMemberPath
		{
			get { return GetString("yMemberPath"); }
			set
			{
				SetString("yMemberPath", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="TrendLineType"/>&gt; value that determines the <see cref="TrendLineType"/> the series will use for its trend lines.
		/// Valid values are:
		/// None.
		/// Cumulative.
		/// ExponentialMovingAverage.
		/// Linear.
		/// SimpleMovingAverage.
		/// ExponentialFit.
		/// Logarithmic.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="None"/>
		/// </Remarks>
		public TrendLineType? TrendLineType
		{
			get { return this.GetStringEnum<TrendLineType>("trendLineType"); }
			set { this.SetCamelizedStringEnum<TrendLineType>("trendLineType", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the brush the series will use for its trend lines.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string TrendLineBrush
		{
			get { return GetString("trendLineBrush"); }
			set
			{
				SetString("trendLineBrush", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Double"/>&gt; value that determines the thickness of the trend line for this series.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 1
		/// </Remarks>
		public double? TrendLineThickness
		{
			get { return GetDouble("trendLineThickness"); }
			set
			{
				SetDouble("trendLineThickness", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Int32"/>&gt; value that determines the period this series should use for its trend lines if needed.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 2
		/// </Remarks>
		public int? TrendLinePeriod
		{
			// This value is only meaningful for period-based trend line types such as the moving
			// averages.
			get { return GetInt("trendLinePeriod"); }
			set
			{
				SetInt("trendLinePeriod", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="CollisionAvoidanceType"/>&gt; value that determines how markers should avoid collisions at many times zoomed levels or large amounts of data items.
		/// Valid values are:
		/// Stack.
		/// Fade.
		/// None.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Fade"/>
		/// </Remarks>
		public CollisionAvoidanceType? MarkerCollisionAvoidance
		{
			get { return this.GetStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance"); }
			set { this.SetCamelizedStringEnum<CollisionAvoidanceType>("markerCollisionAvoidance", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Int32"/>&gt; value that determines the z-index the trend lines will be on.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 2
		/// </Remarks>
		public int? TrendLineZIndex
		{
			get { return GetInt("trendLineZIndex"); }
			set
			{
				SetInt("trendLineZIndex", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Int32"/>&gt; value that determines the maximum amount of markers this series will draw per category.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 500
		/// </Remarks>
		public int? MaximumMarkers
		{
			get { return GetInt("maximumMarkers"); }
			set
			{
				SetInt("maximumMarkers", value);
			}
		}



	}
}
