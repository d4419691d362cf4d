namespace Infragistics.VersionUtilitySupport.Logging
{
    /// <summary>
    /// A target of the <see cref="MessageLoggerManager"/>.
    /// </summary>
    public interface IMessageLogger
    {
        DiagnosticLoggingLevel LoggingLevel { get; }

        void Write(string text);
    }
}
