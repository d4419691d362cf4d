using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    // The helper and the constructor of the suite (moved here from InfragisticsSuite.FunnelToPivot.cs, which
    // holds widgets that are not all in the build, so that the other parts of the suite build).
    public partial class InfragisticsSuite<TModel>
    {
        internal HtmlHelper<TModel> Helper { get; set; }

        /// <summary>
        /// Every renderer and wrapper built by this helper gets this same HtmlHelper, so it decides
        /// the view context and model type that all widgets render against.
        /// </summary>
        public InfragisticsSuite(HtmlHelper<TModel> helper)
        {
            this.Helper = helper;
        }
    }
}
