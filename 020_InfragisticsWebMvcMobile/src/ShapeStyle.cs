/*
 * Fluent wrapper and model for shape drawing style. Stroke, fill, thickness and opacity are
 * written to the model's store, and each setter returns the wrapper. Unlike the other models in
 * these files, the model derives from ModelBase rather than MobileModelBase.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ShapeStyle
    {
        private ShapeStyleModel _model = new ShapeStyleModel();
        public ShapeStyleModel Model { get { return _model; } }

        public ShapeStyle Stroke(string stroke)
        {
            Model.Stroke = stroke;
            return this;
        }

        public ShapeStyle Fill(string fill)
        {
            Model.Fill = fill;
            return this;
        }

        public ShapeStyle Thickness(double thickness)
        {
            Model.Thickness = thickness;
            return this;
        }

        /// <summary>
        /// Any double is passed on; no range such as 0 to 1 is checked.
        /// </summary>
        public ShapeStyle Opacity(double opacity)
        {
            Model.Opacity = opacity;
            return this;
        }
    }

	public class ShapeStyleModel : ModelBase
    {
		public String Stroke
        {
            get { return GetString("stroke"); }
            set { SetString("stroke", value); }
        }


		public String Fill
        {
            get { return GetString("fill"); }
            set { SetString("fill", value); }
        }


		/// <summary>
		/// Thickness and Opacity are nullable and returned without .Value, so no unwrap of an unset
		/// value happens here.
		/// </summary>
		public Double? Thickness
        {
            get { return GetDouble("thickness"); }
            set { SetDouble("thickness", value); }
        }


		public Double? Opacity
        {
            get { return GetDouble("opacity"); }
            set { SetDouble("opacity", value); }
        }
    }
}
