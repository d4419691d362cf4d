/*
 * Hosts a .NET Remoting query server as a Windows service. Main hands an instance to the service
 * control manager, and OnStart then builds a GenuineChannels TCP channel from appSettings values.
 * OnStart optionally adds an SSPI key provider to that channel, registers the channel and exposes
 * QueryServer as a single-call well-known object. Any startup exception is written to the event
 * log through LogMessage, and then the process is killed.
 */
using ZalvaRen.Cimera.Server;
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.ServiceProcess;
using System.Runtime.Remoting;
using Belikov.GenuineChannels;
using Belikov.GenuineChannels.GenuineTcp;
using ZalvaRen.Cimera.Common;
using System.Runtime.Remoting.Channels;

namespace ZalvaRen.Cimera.Services
{
    public class CimeraQueryServerService : System.ServiceProcess.ServiceBase
    {

        #region " Windows Service代码 "

        public CimeraQueryServerService()
        {

            // 此调用是 Windows 服务组件设计器所必需的。
            InitializeComponent();

        }

        // 重写释放以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // 处理 Windows 服务的主入口点
        [System.MTAThread()]
        public static void Main()
        {
            // The service control manager starts this entry point, and Run blocks until the
            // service stops.
            System.ServiceProcess.ServiceBase[] ServicesToRun = new System.ServiceProcess.ServiceBase[] { new CimeraQueryServerService() };

            System.ServiceProcess.ServiceBase.Run(ServicesToRun);
        }

        // Windows 服务设计器中必需
        private System.ComponentModel.IContainer components;

        // 注意: 以下过程是 Windows 服务设计器所必需的
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ServiceName = "Cimera Query Server";
        }

        #endregion

        /// <summary>
        /// OnStart keeps no state: the channel and service registration live in process-wide
        /// Remoting tables for the life of the process.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                RemotingConfiguration.CustomErrorsEnabled(false);

                // Create channel with configuration via code
                Hashtable properties= new Hashtable();
                properties.Add("name", "CimeraQueryServer");
                // The port and size settings are added as the raw strings read from the config
                // file.
                properties.Add("port", ConfigurationSettings.AppSettings["TCPPort"]);
                properties.Add("MaxContentSize", ConfigurationSettings.AppSettings["MaxContentSize"]);
                properties.Add("MaxTotalSize", ConfigurationSettings.AppSettings["MaxTotalSize"]);
                properties.Add("NoSizeChecking", ConfigurationSettings.AppSettings["NoSizeChecking"]);
                properties.Add("InvocationTimeout", ConfigurationSettings.AppSettings["InvocationTimeout"]);
                GenuineTcpChannel channel=new GenuineTcpChannel(properties,null, null);

                // Concatenating with the empty string turns a missing setting into an empty
                // string, so only a value equal to "true" in any letter case turns security on.
                bool useWindowsSecurity = ("" + ConfigurationSettings.AppSettings["UseWindowsAuthentication"]).ToUpper() == "TRUE";
                if (useWindowsSecurity)
                 // specify that the channel must use the client's domain credentials to 
                 // access the shared secret located on the server
                    ((Belikov.GenuineChannels.DotNetRemotingLayer.BasicChannelWithSecurity)channel).ITransportContext.IKeyStore.SetKey("Cimera/SSPI", new Belikov.GenuineChannels.Security.SSPI.KeyProvider_SspiServer(Belikov.GenuineChannels.Security.SSPI.SspiFeatureFlags.None, Belikov.GenuineChannels.Security.SSPI.SupportedSspiPackages.Negotiate));
                ChannelServices.RegisterChannel(channel);

                // initialize Remoting
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(QueryServer), "CimeraQueryServer.rem", WellKnownObjectMode.SingleCall);
            }
            catch (Exception e) {
                CimeraError error = CimeraError.CIM001(ref e);
                LogMessage(ref error);
                // Kill process when application fails to start
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

        }

        private void LogMessages(ref ErrorInfo rzErr)
        {
            // Errors is cast to ArrayList, so every element must be a CimeraError.
            foreach (CimeraError err in (ArrayList)rzErr.Errors)
            {
                CimeraError error = err;
                LogMessage(ref error);
            }
        }

        private void LogMessage(ref CimeraError rzError)
        {
            EventLogEntryType entryType;
            int rc = rzError.RC;

            // The return code sets severity: below 4 is Information, 4 to 7 is Warning and 8 or
            // more is Error; for example, RC 6 logs a Warning.
            if (rc < 4)
                entryType = EventLogEntryType.Information;
            else if (rc >= 8)
                entryType = EventLogEntryType.Error;
            else
                entryType = EventLogEntryType.Warning;
        
            // The entry holds the error text, then a line break and the diagnostics, written
            // through the service's own event log.
            EventLog.WriteEntry(rzError.ToString() + "\r\n" + rzError.Diagnostics, entryType);
        }
    }
}
