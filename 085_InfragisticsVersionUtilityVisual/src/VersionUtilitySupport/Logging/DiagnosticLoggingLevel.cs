namespace Infragistics.VersionUtilitySupport.Logging
{
    /// <summary>
    /// How much a logger writes: a logger takes every message whose level is at or below its own,
    /// so a Verbose logger takes all of them and an Error logger only the errors.
    /// </summary>
    public enum DiagnosticLoggingLevel
    {
        Error,
        Warning,
        Info,
        Verbose
    }
}
