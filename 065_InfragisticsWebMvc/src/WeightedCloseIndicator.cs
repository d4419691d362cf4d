using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays WeightedClose for each item, or every item within a group (dependent on IndicatorItemWindow).
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class WeightedCloseIndicator<T> : ItemwiseStrategyBasedIndicator<T, WeightedCloseIndicatorModel, WeightedCloseIndicator<T>>
        where T : class
    {
    }

    /// <summary>
    /// A model for the <code>WeightedCloseIndicator</code> object options.
    /// </summary>
    public class WeightedCloseIndicatorModel : ItemwiseStrategyBasedIndicatorModel
    {
    }
}
