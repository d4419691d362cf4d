namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the LabelClick event description.
    /// </summary>
    public class LabelClickEventArgsDescription : Description
    {
    }
}
