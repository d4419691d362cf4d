using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.VersionUtilitySupport.Core;
using Infragistics.VersionUtilitySupport.Core.File.Types;
using System.Windows.Forms;
using Infragistics.VersionUtilitySupport.Logging;
using System.Threading;
using System.Reflection;
using Infragistics.VersionUtilitySupport.Logging.Loggers;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    /// <summary>
    /// Used to help facilitate what current upgrade state the application is in.
    /// </summary>
    public class UpgradeHelper
    {
        #region Member Variables

        private UpgradeState _currentState;
        private string _typeString;
        private SourceType _sourceType;

        private FileLogger _fileLogger;
        private StringLogger _stringLogger;
        private Infragistics.VersionUtilitySupport.Core.SourceChanger _upgradeFilesManager;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Errors are logged rather than thrown, so the helper can exist with its loggers or
        /// _upgradeFilesManager still null.
        /// </summary>
        public UpgradeHelper()
        {
            try
            {
                _fileLogger = new FileLogger(DiagnosticLoggingLevel.Verbose);
                _stringLogger = new StringLogger();

                // The loggers are registered with the global MessageLoggerManager, so each
                // UpgradeHelper adds another file and string logger.
                MessageLoggerManager.AddLogger(_fileLogger);
                MessageLoggerManager.AddLogger(_stringLogger);

                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                MessageLoggerManager.LogMessage(DiagnosticLoggingLevel.Info, "Running VS2012/VS2013 Add-in UI Version " + executingAssembly.GetName().Version, true, true);

                Options options = new Options();
                options.GetAvailableProducts();

                _upgradeFilesManager = new Infragistics.VersionUtilitySupport.Core.SourceChanger(options);
            }
            catch (Exception ex)
            {
                MessageLoggerManager.LogMessage(DiagnosticLoggingLevel.Error, ex.Message, true, true);
            }
        }

        #endregion //Constructor 

        #region Interface

        #region Events

        public event EventHandler<UpgradeStateChangedEventArgs> UpdateStateChanged;

        #endregion //Events

        #region Properties 

        public Infragistics.VersionUtilitySupport.Core.SourceChanger UpgradeFilesManager
        {
            get { return _upgradeFilesManager; }
        }

        /// <summary>
        /// Gets or sets the SourceType.
        /// </summary>
        public SourceType SourceType
        {
            get { return _sourceType; }
            // The cached display string is dropped only when the type actually changes.
            set
            {
                // Since we initially had this value on the way in, we'll reset the string too.
                //
                if (_sourceType != value)
                {
                    _sourceType = value;
                    _typeString = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the source path where we will search for files of the specified type.
        /// </summary>
        public string SourcePath { get; set; }

        public string LatestVolume
        { get;
            set;
        }

        public string CurrentClr
        {
            get;
            set;
        }

        public string AnalysisResult
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the current upgrade state
        /// </summary>
        public UpgradeState CurrentState
        {
            get { return _currentState; }
        }

        /// <summary>
        /// Returns a string representing the type.  It will be of the majority of items found in the search path.
        /// </summary>
        public string SourceTypeString
        {
            get
            {
                // The string is cached after the first lookup; a SourceType outside these three
                // cases leaves it null, and the property returns null.
                if (_typeString == null)
                {
                    switch (this.SourceType)
                    {
                        case UI.SourceType.Solution:
                            _typeString = SR.GetString("VUUI_Solution");
                            break;
                        case UI.SourceType.Project:
                            _typeString = SR.GetString("VUUI_Project");
                            break;
                        case UI.SourceType.WebSite:
                            _typeString = SR.GetString("VUUI_Website");
                            break;
                    }
                }

                return _typeString;
            }
        }

        public string LogFilePath
        {
            get { return _fileLogger.LogFileName; }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Called to go to the next upgrade state
        /// </summary>
        public void GoToNextState()
        {
            // Analyzing and AnalyzeFail both move on to AnalysisSuccess. From UpgradeSuccess,
            // UpgradeFail or any other state nothing changes and no event fires.
            switch (this.CurrentState)
            {
                default:
                    return;

                case UpgradeState.Analyzing:
                    UpdateCurrentUpgradeState(UpgradeState.AnalysisSuccess);
                    break;

                case UpgradeState.AnalyzeFail:
                    UpdateCurrentUpgradeState(UpgradeState.AnalysisSuccess);
                    break;

                case UpgradeState.AnalysisSuccess:
                    UpdateCurrentUpgradeState(UpgradeState.Upgrading);
                    break;

                case UpgradeState.Upgrading:
                    UpdateCurrentUpgradeState(UpgradeState.UpgradeSuccess);
                    break;
            }
        }

        /// <summary>
        /// SourceType and the cleared path and result are set before the state change, so
        /// UpdateStateChanged handlers already see the new values. The event fires even if the
        /// state was already Analyzing.
        /// </summary>
        public void Reset(SourceType sourceType)
        {
            this.SourcePath = null;
            this.SourceType = sourceType;
            this.AnalysisResult = null;
            UpdateCurrentUpgradeState(UpgradeState.Analyzing);

        }

        /// <summary>
        /// Called to go to the next previous state
        /// </summary>
        public void GoToPreviousState()
        {
            // Going back from Analyzing leads to AnalyzeFail and from Upgrading to UpgradeFail, so
            // this is also the route into the failure states.
            switch (this.CurrentState)
            {
                default:
                    return;

                case UpgradeState.AnalyzeFail:
                    UpdateCurrentUpgradeState(UpgradeState.Analyzing);
                    break;

                case UpgradeState.Analyzing:
                    UpdateCurrentUpgradeState(UpgradeState.AnalyzeFail);
                    break;

                case UpgradeState.AnalysisSuccess:
                    UpdateCurrentUpgradeState(UpgradeState.Analyzing);
                    break;

                case UpgradeState.Upgrading:
                    UpdateCurrentUpgradeState(UpgradeState.UpgradeFail);
                    break;
            }
        }

        /// <summary>
        /// Called to run the analysis
        /// </summary>
        public bool Analyze()
        {
            // Clearing first makes GetLogContents return only this run's messages. The sleep then
            // blocks the calling thread for 1.5 s before the analysis starts.
            _stringLogger.ClearLog();
            Thread.Sleep(1500);
            return this._upgradeFilesManager.Analyze(this.SourcePath);
        }

        /// <summary>
        /// Gets the current string log contents
        /// </summary>
        /// <returns></returns>
        public string GetLogContents()
        {
            return _stringLogger.Log;
        }

        /// <summary>
        /// Called to run the upgrade
        /// </summary>
        public bool Upgrade()
        {
            // Same as Analyze: the log is cleared, then the calling thread is blocked for 1 s
            // before the upgrade.
            _stringLogger.ClearLog();
            Thread.Sleep(1000);

            return _upgradeFilesManager.Upgrade();
        }

        /// <summary>
        /// Called to get the analysis messages
        /// </summary>
        /// <returns></returns>
        public List<MessageNode> GetMessages()
        {
            return _upgradeFilesManager.GetAnalysisMessages();
        }
        #endregion //Methods

        #endregion //Interface

        #region Private Methods

        /// <summary>
        /// Sets the member variable <see cref="_currentState"/> and fires the <see cref="UpdateStateChanged"/> event.
        /// </summary>
        /// <param name="state"></param>
        private void UpdateCurrentUpgradeState(UpgradeState state)
        {
            // No check for an unchanged state, so handlers can receive equal old and new values.
            // Handlers run synchronously on the caller's thread.
            UpgradeState oldState = _currentState;
            _currentState = state;

            // Fire the event telling the world the state changed.
            if (UpdateStateChanged != null)
                UpdateStateChanged(this, new UpgradeStateChangedEventArgs(oldState, state));
        }

        #endregion //Private Methods
    }
}
