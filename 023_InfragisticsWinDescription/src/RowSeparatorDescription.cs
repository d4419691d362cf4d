namespace Infragistics.Win.Description
{
    /// <summary>
    /// Row separator settings description.
    /// </summary>
    public class RowSeparatorDescription : Description
    {
    }
}
