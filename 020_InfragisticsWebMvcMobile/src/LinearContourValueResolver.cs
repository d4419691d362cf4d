/*
 * Linear contour value resolver; the wrapper sets ValueCount, a double kept in the model's store.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class LinearContourValueResolver : ContourValueResolver<LinearContourValueResolverModel>
    {
        public LinearContourValueResolver ValueCount(double valueCount)
        {
            Model.ValueCount = valueCount;
            return this;
        }
    }

    public class LinearContourValueResolverModel : ContourValueResolverModel
    {
        public double ValueCount
        {
            // .Value is taken, so reading before ValueCount is set throws if GetDouble returns
            // null.
            get { return GetDouble("valueCount").Value; }
            set { SetDouble("valueCount", value); }
        }
    }
}
