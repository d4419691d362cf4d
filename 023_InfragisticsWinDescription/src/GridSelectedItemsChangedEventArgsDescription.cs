namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridSelectedItemsChanged event description.
    /// </summary>
    public class GridSelectedItemsChangedEventArgsDescription : Description
    {
    }
}
