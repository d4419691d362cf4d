namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the SelectedItemsChanged event description.
    /// </summary>
    public class SelectedItemsChangedEventArgsDescription : Description
    {
    }
}
