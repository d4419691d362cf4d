/*
 * Fluent value-based fill scale, created by FillScaleBuilder.Value. The four setters write the
 * minimum, maximum, logarithmic flag and logarithm base into the model FillScale creates, and
 * return this ValueBrushScale, so they chain with each other; the inherited Brushes returns the
 * base type.
 */
using System;
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class ValueBrushScale : FillScale<ValueBrushScaleModel>
    {
        public ValueBrushScale MinimumValue(double minimumValue)
        {
            Model.MinimumValue = minimumValue;
            return this;
        }
        public ValueBrushScale MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }
        public ValueBrushScale IsLogarithmic(bool isLogarithmic)
        {
            Model.IsLogarithmic = isLogarithmic;
            return this;
        }
        public ValueBrushScale LogarithmBase(int logarithmBase)
        {
            Model.LogarithmBase = logarithmBase;
            return this;
        }
    }
}
