using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public static class HtmlHelperExtensions
    {        
        /// <summary>
        /// Wrapper function that creates an instance of the InfragisticsSuite class.
        /// </summary>
        public static InfragisticsSuite<TModel> Infragistics<TModel>(
            this HtmlHelper<TModel> helper)
        {                        
            // Each call builds a new InfragisticsSuite bound to this helper, and nothing is shared
            // between calls.
            return new InfragisticsSuite<TModel>(helper);
        }

    }
}
