namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the SelectedItemsChanging event description.
    /// </summary>
    public class SelectedItemsChangingEventArgsDescription : Description
    {
    }
}
