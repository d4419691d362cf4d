using System.Windows;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Handler for the sparkline format label event.
    /// </summary>
    [XamWidget]
    [WFWidget]
    internal delegate void SparklineFormatLabelEventHandler(object sender, SparklineFormatLabelEventArgs item);
}
