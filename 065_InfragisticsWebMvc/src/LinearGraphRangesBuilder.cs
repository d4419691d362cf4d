using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Collects the ranges of a linear gauge or bullet graph: each Range() call adds one range
    /// whose builder fills its model.
    /// </summary>
    public class LinearGraphRangesBuilder<T> where T : class
    {
        private readonly List<LinearGraphRangeModel> _ranges = new List<LinearGraphRangeModel>();

        /// <summary>
        /// The models of the ranges added so far, in the order they were added.
        /// </summary>
        public List<LinearGraphRangeModel> Ranges
        {
            get { return _ranges; }
        }

        /// <summary>
        /// Adds a range and returns its builder.
        /// </summary>
        public LinearGraphRange<T> Range()
        {
            LinearGraphRange<T> range = new LinearGraphRange<T>();
            _ranges.Add(range.Model);
            return range;
        }
    }
}
