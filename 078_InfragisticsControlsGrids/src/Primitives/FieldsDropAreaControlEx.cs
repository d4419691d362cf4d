using System.Windows;
using System.Windows.Controls;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// This class defines custom FieldsDropAreaControl that is being used by a grouping prsenter.
    /// </summary>
    public class FieldsDropAreaControlEx : FieldsDropAreaControl
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="FieldsDropAreaControlEx"/> class. 
        /// </summary>
        public FieldsDropAreaControlEx()
        {
            this.DefaultStyleKey = typeof(FieldsDropAreaControlEx);
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific <see cref="T:Infragistics.Controls.Grids.Primitives.FilterFieldItemControlEx"/> that overriding ContainerForItemOverride.
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // A filter container is returned when the first item without a container is a filter
            // view model, so that item decides the type.
            foreach (object o in this.Items)
            {
                if (this.ItemContainerGenerator.ContainerFromItem(o) == null)
                {
                    if (o is IFilterViewModel)
                    {
                        return new FilterFieldItemControlEx();
                    }
                    break;
                }
            }
            return base.GetContainerForItemOverride();
        }
    }
}
