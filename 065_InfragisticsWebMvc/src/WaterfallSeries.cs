using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {

	/// <summary>
	/// A waterfall chart displays positive, negative, and summary values for an item. This series 
	/// can only step in one direction, so only one axis may make use of it. It uses two markers per item bound. 
	/// The first marker is a simple rectangle. The Xth bound is the anchor value, going in the positive X-axis
	/// direction. The size of everything must be packed into a double, whose upper 16 bits
	/// are the (signed) anchorValue, and whose lower 48 bits are the (signed) inflatedValue
	/// for the same X-value. The second marker is a path with the symmetrical shape of an M around the X axis
	/// so that, in the default case, it will appear at the end of the bar to divide the top and bottom
	/// halves of the bar.
	/// </summary>
	public class WaterfallSeries<T> : HorizontalAnchoredCategorySeries<T, WaterfallSeriesModel, WaterfallSeries<T>>
		where T : class
	{

		/// <summary>
		/// Sets a value to be filled when the data value for a point is negative for the ig waterfall series
		/// </summary>
		public WaterfallSeries<T> NegativeBrush(string negativeBrush)
		{
			// This overload and NegativeBrush(Action<Brush>) both write NegativeBrush, so the last
			// call wins.
			Model.NegativeBrush = negativeBrush;
			return this;
		}

		/// <summary>
		/// Sets a value to be filled when the data value for a point is negative for the ig waterfall series
		/// </summary>
		public WaterfallSeries<T> NegativeBrush(System.Action<Brush> action)
		{
			// A new Brush per call; the action runs once before anything is stored, and a null
			// action throws NullReferenceException.
			Brush brush = new Brush();
			action(brush);
			// Only the JSON text is kept, so later changes to the Brush object have no effect.
			Model.NegativeBrush = brush.Model.ToJson();
			return this;
		}

		/// <summary>
		/// Sets  the  x radius (in pixels) to use for the corners of the inner bar.
		/// </summary>
		public WaterfallSeries<T> RadiusX(double radiusX)
		{
			Model.RadiusX = radiusX;
			return this;
		}

		/// <summary>
		/// Sets  the  y radius (in pixels) to use for the corners of the inner bar.
		/// </summary>
		public WaterfallSeries<T> RadiusY(double radiusY)
		{
			Model.RadiusY = radiusY;
			return this;
		}

		/// <summary>
		/// Sets the brush to be used when outlining negative portions of bars.
		/// </summary>
		public WaterfallSeries<T> NegativeOutline(string negativeOutline)
		{
			// Separate from NegativeBrush: that one fills, this one outlines, and each keeps its
			// own key.
			Model.NegativeOutline = negativeOutline;
			return this;
		}

		/// <summary>
		/// Sets  the  brush to be used when outlining negative portions of bars.
		/// </summary>
		public WaterfallSeries<T> NegativeOutline(System.Action<Brush> action)
		{
			// Same build-then-serialize steps as NegativeBrush(Action<Brush>).
			Brush brush = new Brush();
			action(brush);
			Model.NegativeOutline = brush.Model.ToJson();
			return this;
		}

	}

	/// <summary>
	/// A model for the <code>WaterfallSeries</code> object options.
	/// </summary>
	public class WaterfallSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
		/// <summary>
		/// Gets or sets a value to be filled when the data value for a point is negative.
		/// </summary>
		[JsonProperty("negativeBrush")]
		public string NegativeBrush 
		{
			// Read back through GetJSLiteral while written through SetBrush, the same pairing the
			// other brush options use.
			get { return GetJSLiteral("negativeBrush"); }
			set { SetBrush("negativeBrush", value); }
		}

		/// <summary>
		/// Gets or sets the  x radius (in pixels) to use for the corners of the inner bar.
		/// </summary>
		[JsonProperty("radiusX")]
		public double? RadiusX {
			// Nullable so an unset radius stays distinct from an explicit 0.
			get { return GetDouble("radiusX"); }
			set { SetDouble("radiusX", value); }
		}

		/// <summary>
		/// Gets or sets the  y radius (in pixels) to use for the corners of the inner bar.
		/// </summary>
		[JsonProperty("radiusY")]
		public double? RadiusY
		{
			get { return GetDouble("radiusY"); }
			set { SetDouble("radiusY", value); }
		}

		/// <summary>
		/// Gets or sets the brush to be used when outlining negative portions of bars.
		/// </summary>
		[JsonProperty("negativeOutline")]
		public string NegativeOutline 
		{
			get { return GetJSLiteral("negativeOutline"); }
			set { SetBrush("negativeOutline", value); }

		}
	}

}
