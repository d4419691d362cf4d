namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridSelectedKeysChanged event description.
    /// </summary>
    public class GridSelectedKeysChangedEventArgsDescription : Description
    {
    }
}
