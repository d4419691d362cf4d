namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the SelectedItemChanged event description.
    /// </summary>
    public class SelectedItemChangedEventArgsDescription : Description
    {
    }
}
