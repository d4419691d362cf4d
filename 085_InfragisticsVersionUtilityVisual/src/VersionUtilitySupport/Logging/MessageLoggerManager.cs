using System;
using System.Collections.Generic;

namespace Infragistics.VersionUtilitySupport.Logging
{
    /// <summary>
    /// Hands every message to each registered logger whose level takes it.
    /// </summary>
    public static class MessageLoggerManager
    {
        private static readonly List<IMessageLogger> _loggers = new List<IMessageLogger>();

        public static void AddLogger(IMessageLogger logger)
        {
            lock (_loggers)
            {
                if (!_loggers.Contains(logger))
                    _loggers.Add(logger);
            }
        }

        /// <summary>
        /// Writes the message to each logger at or above its level, prefixed with the time and
        /// the level when <paramref name="includeTimeStamp"/> is set, and ended with a new line
        /// when <paramref name="newLine"/> is set.
        /// </summary>
        public static void LogMessage(DiagnosticLoggingLevel level, string message, bool includeTimeStamp, bool newLine)
        {
            string text = message;
            if (includeTimeStamp)
                text = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, level, message);
            if (newLine)
                text += Environment.NewLine;

            IMessageLogger[] loggers;
            lock (_loggers)
                loggers = _loggers.ToArray();

            foreach (IMessageLogger logger in loggers)
            {
                if (level <= logger.LoggingLevel)
                    logger.Write(text);
            }
        }
    }
}
