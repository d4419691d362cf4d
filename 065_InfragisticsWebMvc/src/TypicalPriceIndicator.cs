using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays TypicalPrice based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class TypicalPriceIndicator<T> : StrategyBasedIndicator<T, TypicalPriceIndicatorModel, TypicalPriceIndicator<T>>
        where T : class
    {
    }

    /// <summary>
    /// A model for the <code>TypicalPriceIndicator</code> object options.
    /// </summary>
    public class TypicalPriceIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
