using System.Web;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A factory used to return an initialized instance of a specified GridFeature.
    /// To return any "custom" grid features (GridFeature instances that are not defined in this namespace)
    /// derive a new class from this type and implement an override of the CreateGridFeatureInstance method
    /// which can return any types derived from GridFeature itself.
    /// </summary>
    public abstract class BaseGridFeatureFactory
    {
        public abstract GridFeature CreateGridFeatureInstance(string featureName);
    }

    public class GridFeatureFactory : BaseGridFeatureFactory 
    {
        /// <summary>
        /// Names are matched case-sensitively in lowercase, and "groupby" creates GridGroupBy. An
        /// unknown name returns null rather than throwing, so callers must check the result.
        /// </summary>
        public override GridFeature CreateGridFeatureInstance(string featureName)
        {
            GridFeature retVal = null;
            
            switch (featureName)
            {
                case "paging":
                    retVal = new GridPaging();
                    break;
                case "sorting":
                    retVal = new GridSorting();
                    break;
                case "summaries":
                    retVal = new GridSummaries();
                    break;
                case "filtering":
                    retVal = new GridFiltering();
                    break;
                case "groupby":
                    retVal = new GridGroupBy();
                    break;
            }
            return retVal;
        }
    }
}
