using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that supports a single indicator using a user-defined strategy.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public abstract class StrategyBasedIndicator<T, M, A> : FinancialIndicator<T, M, A>
        where T : class
        where M : StrategyBasedIndicatorModel, new()
        where A : StrategyBasedIndicator<T, M, A>
    {
    }

    /// <summary>
    /// A model for the <code>StrategyBasedIndicator</code> object options.
    /// </summary>
    public abstract class StrategyBasedIndicatorModel : FinancialIndicatorModel
    {
    }
}
