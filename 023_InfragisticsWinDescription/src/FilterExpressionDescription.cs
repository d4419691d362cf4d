namespace Infragistics.Win.Description
{
    /// <summary>
    /// The base of the filter expression descriptions.
    /// </summary>
    public class FilterExpressionDescription : Description
    {
    }
}
