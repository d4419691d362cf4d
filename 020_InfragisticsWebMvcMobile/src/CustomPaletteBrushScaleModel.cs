/*
 * Custom palette scale model adding the "brushSelectionMode" enum key. Its "type" key is set by
 * FillScaleBaseModel's constructor from this class name with "BrushScaleModel" removed.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    public class CustomPaletteBrushScaleModel : FillScaleBaseModel
    {
        public BrushSelectionMode? BrushSelectionMode
        {
            get
            {
                return GetStringEnum<BrushSelectionMode>("brushSelectionMode");
            }
            set
            {
                SetCamelizedStringEnum<BrushSelectionMode>("brushSelectionMode", value);
            }
        }
    }
}
