using Infragistics.Documents.Excel.Filtering;

namespace Infragistics.Controls.Grids.Core.Dialogs
{
    /// <summary>
    /// What the filter dialog opens with. The comparison options share the values of
    /// ExcelComparisonOperator, so an operator converts to its option by a cast.
    /// </summary>
    public enum SpreadsheetFilterDialogOption
    {
        Equal = ExcelComparisonOperator.Equal,
        NotEqual = ExcelComparisonOperator.NotEqual,
        GreaterThan = ExcelComparisonOperator.GreaterThan,
        GreaterThanOrEqual = ExcelComparisonOperator.GreaterThanOrEqual,
        LessThan = ExcelComparisonOperator.LessThan,
        LessThanOrEqual = ExcelComparisonOperator.LessThanOrEqual,
        BeginsWith = ExcelComparisonOperator.BeginsWith,
        EndsWith = ExcelComparisonOperator.EndsWith,
        Contains = ExcelComparisonOperator.Contains,
        DoesNotContain = ExcelComparisonOperator.DoesNotContain,
        Custom = 100,
        Between
    }
}
