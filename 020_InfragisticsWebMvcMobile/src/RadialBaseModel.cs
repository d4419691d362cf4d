/*
 * Abstract base for radial series models over MarkerSeriesModel. AngleAxis and ValueAxis are
 * strings stored under "angleAxis" and "valueAxis", and ClipSeriesToBounds is a nullable flag
 * under "clipSeriesToBounds". AnchoredRadialSeriesModel builds on it with the value path and
 * trend-line options.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class RadialBaseModel : MarkerSeriesModel
    {
        public string AngleAxis
        {
            get
            {
                return GetString("angleAxis");
            }
            set
            {
                SetString("angleAxis", value);
            }
        }
        public string ValueAxis
        {
            get
            {
                return GetString("valueAxis");
            }
            set
            {
                SetString("valueAxis", value);
            }
        }
        public bool? ClipSeriesToBounds
        {
            get
            {
                return GetBool("clipSeriesToBounds");
            }
            set
            {
                SetBool("clipSeriesToBounds", value);
            }
        }
    }
}
