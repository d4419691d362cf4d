/*
 * Carries a sparkline tooltip's data context to SparklineTooltipContentHandler callbacks. Because
 * the DataContext setter is internal, code outside the assembly can read the context but cannot
 * replace it.
 */
namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Event argument passed to tooltip content events.
    /// </summary>
    public class SparklineTooltipContentEventArgs : TooltipContentEventArgsBase
    {
        #region Constructor
        internal SparklineTooltipContentEventArgs(SparklineToolTipContext dataContext)
        {
            this.DataContext = dataContext;
        }
        #endregion Constructor

        #region DataContext
        public SparklineToolTipContext DataContext { get; internal set; }
        #endregion DataContext
    }
}
