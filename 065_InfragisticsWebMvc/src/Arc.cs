/*
 * Adds a chainable end-angle setting to the pie-chart builder and stores it on its ArcModel.
 */
namespace Infragistics.Web.Mvc
{
    public class Arc<T> : PieChartBase<T, ArcModel, Arc<T>> where T : class 
    {
        /// <summary>
        /// End angle in degrees.
        /// </summary>
        public Arc<T> EndAngle(double endAngle)
        {
           this.Model.EndAngle = endAngle;
           return this;
        }
    }
}
