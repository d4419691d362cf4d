namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridFilterDialogFilterChange event description.
    /// </summary>
    public class GridFilterDialogFilterChangeEventArgsDescription : Description
    {
    }
}
