namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The customizations the end user may make at run time.
    /// </summary>
    [System.Flags]
    public enum RuntimeCustomizationOptions
    {
    }
}
