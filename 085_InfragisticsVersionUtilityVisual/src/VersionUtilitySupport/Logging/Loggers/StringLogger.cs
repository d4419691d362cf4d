using System.Text;

namespace Infragistics.VersionUtilitySupport.Logging.Loggers
{
    /// <summary>
    /// Keeps the messages in memory for the wizard's pages; cleared before each analysis and upgrade.
    /// </summary>
    public class StringLogger : IMessageLogger
    {
        /// <summary>
        /// Every access locks this builder, so a page reading Log while another thread writes never
        /// sees half a message.
        /// </summary>
        private readonly StringBuilder _log = new StringBuilder();
        private readonly DiagnosticLoggingLevel _level;

        public StringLogger()
            : this(DiagnosticLoggingLevel.Info)
        {
        }

        public StringLogger(DiagnosticLoggingLevel level)
        {
            _level = level;
        }

        public string Log
        {
            get { lock (_log) return _log.ToString(); }
        }

        public DiagnosticLoggingLevel LoggingLevel
        {
            get { return _level; }
        }

        public void ClearLog()
        {
            // Zero length empties the text but keeps the buffer's capacity.
            lock (_log)
                _log.Length = 0;
        }

        public void Write(string text)
        {
            lock (_log)
                _log.Append(text);
        }
    }
}
