/*
 * Holds one point whose X and Y go through GetDouble/SetDouble under the keys "x" and "y", the
 * same names used when serialized to JSON.
 */
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    public class PointModel : ModelBase 
    {
        public PointModel(double x, double y) {
            X = x;
            Y = y;
        }
        public PointModel() { }

        [JsonProperty("x")]
        public double? X {
            get { return this.GetDouble("x"); }
            set { this.SetDouble("x", value); }
        }
        [JsonProperty("y")]
        public double? Y {
            get { return this.GetDouble("y"); }
            set { this.SetDouble("y", value); }
        }

    }
}
