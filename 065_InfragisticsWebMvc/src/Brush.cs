using System;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Builds a BrushModel by invoking the relevant Brush methods for each property of the BrushModel.
	/// </summary>
	[Serializable]
	public class Brush
	{

		/// <summary>
		/// The Model which the Brush class is wrapping.
		/// </summary>
		public Infragistics.Web.Mvc.BrushModel Model
		{
			get
			{
				return this._model;
			}
		}

		
        /// <summary>
		/// Set the property Type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public Infragistics.Web.Mvc.Brush Type(Infragistics.Web.Mvc.BrushType? type)
		{ 
			Model.Type = type;
            // Each setter returns this so that calls can be chained.
            return this;
		}

        /// <summary>
		/// Set the property ColorStops
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public Infragistics.Web.Mvc.Brush ColorStops(System.Action<Infragistics.Web.Mvc.ColorStopsBuilder> builder)
		{ 
			ColorStopsBuilder stBuilder = new ColorStopsBuilder();
            // The caller's delegate runs immediately to fill the builder. Its ColorStops then
            // replace any previous value rather than being appended.
            builder(stBuilder);
            Model.ColorStops = stBuilder.ColorStops;
            return this;
		}

        /// <summary>
		/// Set the property StartPoint
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public Infragistics.Web.Mvc.Brush StartPoint(double x, double y)
		{ 
			// A new PointModel is created on each call, so calling this again replaces the start
			// point.
			PointModel pt = new PointModel(x, y);
            Model.StartPoint = pt;
            return this;
		}
	
        /// <summary>
		/// Set the property EndPoint
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public Infragistics.Web.Mvc.Brush EndPoint(double x, double y)
		{ 
			PointModel pt = new PointModel(x, y);
            Model.EndPoint = pt;
            return this;
		}
	
		/// <summary>
		/// The model is created at construction, so Model is never null and every builder method
		/// writes into this one instance.
		/// </summary>
		private BrushModel _model = new BrushModel();
	}
}
