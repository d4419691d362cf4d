namespace Infragistics.Win.Description
{
    /// <summary>
    /// Section header settings description.
    /// </summary>
    public class SectionHeaderDescription : Description
    {
    }
}
