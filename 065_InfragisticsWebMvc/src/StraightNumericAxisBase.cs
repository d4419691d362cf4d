using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
	/// <summary>
	/// Represents definition of axis for specifying numeric data for charts.
	/// </summary>
	public abstract class StraightNumericAxisBase<T, M, A> : NumericAxisBase<T, M, A>
		where T : class
		where M : StraightNumericAxisBaseModel, new()
		where A : StraightNumericAxisBase<T, M, A>
	{

		/// <summary>
		/// Returns the concrete axis type A so chained calls keep access to the derived axis'
		/// methods.
		/// </summary>
		public A ScaleMode(NumericScaleMode scaleMode)
		{
			this.Model.ScaleMode = scaleMode;
			return (A)(object)this;
		}

	}

	/// <summary>
	/// Represents a model for the <code>StraightNumericAxisBase</code> object options.
	/// </summary>
	public abstract class StraightNumericAxisBaseModel : NumericAxisBaseModel
	{
		/// <summary>
		/// Specifies whether the axis values scale will rely on double data or will rely on integer data. This property is emabled only for numeric X axes.
		/// </summary>
		[JsonProperty("scaleMode")]
		public NumericScaleMode? ScaleMode
		{
			// Parsed back by GetStringEnum and written by the camel-casing setter; nullable so an
			// unset mode stays distinct from any enum value.
			get { return this.GetStringEnum<NumericScaleMode>("scaleMode"); }
			set { this.SetCamelizedStringEnum<NumericScaleMode>("scaleMode", value); }
		}
	}

}
