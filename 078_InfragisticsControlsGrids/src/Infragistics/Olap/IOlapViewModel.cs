using System.ComponentModel;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap
{
    /// <summary>
    /// A data source as the pivot controls see it: the items placed in its areas and the result
    /// computed for them.
    /// </summary>
    public interface IOlapViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The result for the current areas; null until one has been computed.
        /// </summary>
        Result Result { get; }

        /// <summary>
        /// Items on the rows axis.
        /// </summary>
        AreaItemsCollection Rows { get; }

        /// <summary>
        /// Items on the columns axis.
        /// </summary>
        AreaItemsCollection Columns { get; }

        /// <summary>
        /// Items used as filters.
        /// </summary>
        AreaItemsCollection Filters { get; }

        /// <summary>
        /// Whether parent members are shown before their children on the columns axis.
        /// </summary>
        bool ParentInFrontForColumns { get; set; }

        /// <summary>
        /// Whether parent members are shown before their children on the rows axis.
        /// </summary>
        bool ParentInFrontForRows { get; set; }

        /// <summary>
        /// Returns a snapshot of the areas, kept by a grid with the layout it builds.
        /// </summary>
        object CreateState();
    }

    /// <summary>
    /// An item placed in an area (rows, columns, filters) of a data source.
    /// </summary>
    public interface IAreaItemViewModel
    {
    }

    /// <summary>
    /// An area item that filters the data by the members of a hierarchy.
    /// </summary>
    public interface IFilterViewModel : IAreaItemViewModel
    {
    }
}
