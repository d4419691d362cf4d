namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridFilterDialogOpening event description.
    /// </summary>
    public class GridFilterDialogOpeningEventArgsDescription : Description
    {
    }
}
