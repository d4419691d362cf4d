namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the SelectedItemChanging event description.
    /// </summary>
    public class SelectedItemChangingEventArgsDescription : Description
    {
    }
}
