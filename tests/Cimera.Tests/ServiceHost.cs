using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;

namespace Cimera.Tests
{
    /// <summary>Starts Cimera.exe under mono-service in a folder of its own (config from the built
    /// Cimera.exe.config, changed as a test needs) and stops it with kill on the lock file.</summary>
    public sealed class ServiceHost : IDisposable
    {
        public readonly string Dir;
        public readonly string LogDir;
        public readonly string LockFile;
        public readonly Process Process;

        public ServiceHost(Action<XmlDocument> changeConfig)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Each host gets a fresh folder, so no two runs share a config, lock file or event
            // log.
            Dir = Path.Combine(Path.GetTempPath(), "cimera-" + Guid.NewGuid().ToString("N"));
            LogDir = Path.Combine(Dir, "eventlog");
            LockFile = Path.Combine(Dir, "cimera.lock");
            Directory.CreateDirectory(LogDir);
            // The exe is copied next to the config written below, since the runtime reads the
            // .config that sits beside the exe.
            File.Copy(Path.Combine(bin, "Cimera.exe"), Path.Combine(Dir, "Cimera.exe"));
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(bin, "Cimera.exe.config"));
            // the test data (TESTDB.xml) is in the test's own folder
            ((XmlElement)config.SelectSingleNode("//appSettings/add[@key='DataFolder']")).SetAttribute("value", bin);
            // This runs after DataFolder is set, so a test may override it too; a null action
            // leaves the built config as it is.
            changeConfig?.Invoke(config);
            config.Save(Path.Combine(Dir, "Cimera.exe.config"));

            ProcessStartInfo start = new ProcessStartInfo("mono-service",
                "--no-daemon -l:" + LockFile + " -d:" + Dir + " " + Path.Combine(Dir, "Cimera.exe"));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            // Mono's EventLog then writes to files under LogDir, which EventLogText reads back.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + LogDir;
            Process = Process.Start(start);
            // Both streams are drained and the lines dropped, so the service never stalls on a
            // full pipe.
            Process.OutputDataReceived += delegate { };
            Process.ErrorDataReceived += delegate { };
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
        }

        /// <summary>The TCPPort setting of the built Cimera.exe.config.</summary>
        public static int ConfiguredPort()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cimera.exe.config"));
            return int.Parse(((XmlElement)config.SelectSingleNode("//appSettings/add[@key='TCPPort']")).GetAttribute("value"));
        }

        public bool WaitForPort(int port, int timeoutMs)
        {
            // Polls every 200 ms and gives up early once the service has exited; connect attempts
            // add to the real wait.
            for (int waited = 0; waited < timeoutMs && !Process.HasExited; waited += 200)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", port)) return true;
                }
                catch (SocketException) { Thread.Sleep(200); }
            }
            return false;
        }

        /// <summary>All the event log text the service wrote.</summary>
        public string EventLogText()
        {
            string text = "";
            foreach (string file in Directory.GetFiles(LogDir, "*", SearchOption.AllDirectories))
                text += File.ReadAllText(file);
            return text;
        }

        public void Dispose()
        {
            if (!Process.HasExited)
            {
                // The lock file holds the process id that kill reads. If it isn't there yet, the
                // wait below runs out and Kill follows.
                if (File.Exists(LockFile))
                    Process.Start("/bin/sh", "-c \"kill $(cat '" + LockFile + "')\"").WaitForExit(5000);
                if (!Process.WaitForExit(10000))
                    Process.Kill();
            }
            // Files still held open make this fail; the folder is then left behind and the error
            // is ignored.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
