using System;
using System.IO;

namespace Infragistics.VersionUtilitySupport.Logging.Loggers
{
    /// <summary>
    /// Appends the messages to a log file of its own in the user's local application data folder;
    /// the wizard's log link opens that file.
    /// </summary>
    public class FileLogger : IMessageLogger
    {
        private readonly DiagnosticLoggingLevel _level;
        private readonly string _logFileName;

        public FileLogger(DiagnosticLoggingLevel level)
        {
            _level = level;

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Infragistics", "VersionUtility", "Logs");
            Directory.CreateDirectory(folder);
            _logFileName = Path.Combine(folder, string.Format("VersionUtility_{0:yyyyMMdd_HHmmss_fff}_{1}.log", DateTime.Now, Guid.NewGuid().ToString("N").Substring(0, 8)));
        }

        public string LogFileName
        {
            get { return _logFileName; }
        }

        public DiagnosticLoggingLevel LoggingLevel
        {
            get { return _level; }
        }

        public void Write(string text)
        {
            lock (this)
                File.AppendAllText(_logFileName, text);
        }
    }
}
