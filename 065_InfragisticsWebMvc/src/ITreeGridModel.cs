using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A tree grid (TreeGridModel implements it): the grid's members and the tree grid's own
    /// options the TreeGrid wrapper and renderer use.
    /// </summary>
    public interface ITreeGridModel : IGridModel
    {
        String ChildDataKey { get; set; }
        string CollapseTooltipText { get; set; }
        string ExpandTooltipText { get; set; }
        Object ForeignKeyRootValue { get; set; }
        String Indentation { get; set; }
        Nullable<Int32> InitialIndentationLevel { get; set; }
        String RenderExpansionCellFunction { get; set; }
        Nullable<bool> RenderExpansionIndicatorColumn { get; set; }
        String RenderFirstDataCellFunction { get; set; }
        Nullable<bool> ShowExpansionIndicator { get; set; }
    }
}
