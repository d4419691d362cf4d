using System;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The Positive Volume Index indicator is very similar in definition to the Negative Volume Index but uses the inverse conditions. The Positive Volume Index indicator measures the percent difference from the previous period to the current period. The step change is applied to the previous period value when the volume increases over the previous period value otherwise no step change is applied to the indicator value. This means that the step change is applied when the volume increases over the previous period value.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source of this indicator.
    /// </typeparam>
    public class PositiveVolumeIndexIndicator<T> : StrategyBasedIndicator<T, PositiveVolumeIndexIndicatorModel, PositiveVolumeIndexIndicator<T>>
        where T : class
    {



    }
}
