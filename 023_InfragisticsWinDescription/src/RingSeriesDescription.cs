namespace Infragistics.Win.Description
{
    /// <summary>
    /// Ring series description.
    /// </summary>
    public class RingSeriesDescription : Description
    {
    }
}
