/*
 * Fluent builder for bubble series that adds radius, fill and label settings to the scatter
 * builder; each call writes to the shared model and returns the same builder.
 */
using System;
using System.Web.UI.WebControls;

namespace Infragistics.Web.Mvc
{
	public class BubbleSeries<T> : ScatterBase<T, BubbleSeriesModel, BubbleSeries<T>>
		where T : class
	{

		/// <summary>
		/// Runs the caller's action on a fresh FillScaleBuilder and copies its result into the
		/// model, so a second call replaces the first scale.
		/// </summary>
		public BubbleSeries<T> FillScale(Action<FillScaleBuilder> builder)
		{
			FillScaleBuilder fillScale = new FillScaleBuilder();
			builder.Invoke(fillScale);
			this.Model.FillScale = fillScale.FillScale;
			return this;
		}

		public BubbleSeries<T> RadiusScale(Action<SizeScale> builder)
		{
			SizeScale sizeScale = new SizeScale();
			builder.Invoke(sizeScale);
			this.Model.RadiusScale = sizeScale.Model;
			return this;
		}
		public BubbleSeries<T> RadiusMemberPath(string radiusMemberPath)
		{
			this.Model.RadiusMemberPath = radiusMemberPath;
			return this;
		}
		public BubbleSeries<T> LabelMemberPath(string labelMemberPath)
		{
			this.Model.LabelMemberPath = labelMemberPath;
			return this;
		}
		public BubbleSeries<T> FillMemberPath(string fillMemberPath)
		{
			this.Model.FillMemberPath = fillMemberPath;
			return this;
		}
	}
}
