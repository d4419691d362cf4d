namespace Infragistics.Win.Description
{
    /// <summary>
    /// Event arguments of the GridFilterExpressions event description.
    /// </summary>
    public class GridFilterExpressionsEventArgsDescription : Description
    {
    }
}
