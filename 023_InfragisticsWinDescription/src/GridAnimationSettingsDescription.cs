namespace Infragistics.Win.Description
{
    /// <summary>
    /// Grid animation settings description.
    /// </summary>
    public class GridAnimationSettingsDescription : Description
    {
    }
}
