using System.Windows;
using System.Windows.Controls;
using Infragistics.Olap;


namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// Customized FilterFieldItemControl for grouping prsenter.
    /// </summary>
    public class FilterFieldItemControlEx : FilterFieldItemControl
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="FilterFieldItemControlEx"/> class.
        /// </summary>
        public FilterFieldItemControlEx()
            : base()
        {
            this.DefaultStyleKey = typeof(FilterFieldItemControlEx);
        }
    }
}
