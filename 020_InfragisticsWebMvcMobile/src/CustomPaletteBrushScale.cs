/*
 * Fill scale for a custom palette, created by FillScaleBuilder.CustomPalette. BrushSelectionMode
 * writes the mode into the model that FillScale owns and returns this scale for chaining.
 */
using System;
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class CustomPaletteBrushScale : FillScale<CustomPaletteBrushScaleModel>
    {
        public CustomPaletteBrushScale BrushSelectionMode(BrushSelectionMode mode)
        {
            Model.BrushSelectionMode = mode;
            return this;
        }
    }
}
