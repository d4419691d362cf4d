namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the SliceClick event description.
    /// </summary>
    public class SliceClickEventArgsDescription : Description
    {
    }
}
