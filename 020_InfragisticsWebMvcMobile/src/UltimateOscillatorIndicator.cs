using System.Linq.Expressions;
using System.Web.Mvc;
using Infragistics.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents an Indicator that can be rendered inside of FinancialChart.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class UltimateOscillatorIndicator<T> : StrategyBasedIndicator<T, UltimateOscillatorIndicatorModel, UltimateOscillatorIndicator<T>>
    where T: class 
    {

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltimateOscillatorIndicator&lt;T&gt;"/> class.
        /// </summary>
        public UltimateOscillatorIndicator() : base() 
        {
        }
        #endregion

    }
}
