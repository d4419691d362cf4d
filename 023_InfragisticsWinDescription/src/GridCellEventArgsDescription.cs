namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridCell event description.
    /// </summary>
    public class GridCellEventArgsDescription : Description
    {
    }
}
