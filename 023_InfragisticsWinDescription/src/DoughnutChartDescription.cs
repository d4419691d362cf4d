namespace Infragistics.Win.Description
{
    /// <summary>
    /// Doughnut chart description.
    /// </summary>
    public class DoughnutChartDescription : Description
    {
    }
}
