using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary> 
    /// Represents a series that displays UltimateOscillator based on the closing prices over a specified number of time periods.
    /// </summary>
    /// <typeparam name="T"> Type of the underlying item of the data source.</typeparam>
    public class UltimateOscillatorIndicator<T> : StrategyBasedIndicator<T, UltimateOscillatorIndicatorModel, UltimateOscillatorIndicator<T>>
        where T : class
    {
    }

    /// <summary>
    /// A model for the <code>UltimateOscillatorIndicator</code> object options.
    /// </summary>
    public class UltimateOscillatorIndicatorModel : StrategyBasedIndicatorModel
    {
    }
}
