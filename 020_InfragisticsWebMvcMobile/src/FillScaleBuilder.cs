/*
 * Chooses which fill scale to build. Value and CustomPalette each create a new scale, keep a
 * reference to its model in FillScale, and return the scale, so later setter calls change the same
 * model the builder holds.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    public class FillScaleBuilder
    {
        /// <summary>
        /// Null until Value or CustomPalette is called. Each call replaces it, so only the last
        /// chosen scale is kept.
        /// </summary>
        private FillScaleBaseModel _fillScale;

        public FillScaleBaseModel FillScale
        {
            get
            {
                return _fillScale;
            }
        }

        public ValueBrushScale Value()
        {
            ValueBrushScale brushScale = new ValueBrushScale();
            _fillScale = brushScale.Model;
            return brushScale;
        }

        public CustomPaletteBrushScale CustomPalette()
        {
            CustomPaletteBrushScale brushScale = new CustomPaletteBrushScale();

            _fillScale = brushScale.Model;

            return brushScale;
        }
    }
}
