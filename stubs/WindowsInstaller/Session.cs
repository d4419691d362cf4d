// Stand-in for Microsoft.Deployment.WindowsInstaller.Session (the Windows Installer engine,
// msi.dll, that hands each custom action its session). It holds the installer properties, the
// features and the package database in memory, and keeps the log lines the actions write.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
	public class Session
	{
		private readonly Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.Ordinal);
		private readonly List<string> logLines = new List<string>();

		public Session()
		{
			this.Features = new FeatureInfoCollection();
			this.Database = new Database();
		}

		// Like Windows Installer, a property that was never set reads as an empty string, and
		// setting null or an empty string removes it.
		public string this[string property]
		{
			get
			{
				string value;
				return this.properties.TryGetValue(property, out value) ? value : string.Empty;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.properties.Remove(property);
				}
				else
				{
					this.properties[property] = value;
				}
			}
		}

		public FeatureInfoCollection Features { get; private set; }

		public Database Database { get; private set; }

		// The lines written to the installer log, in order.
		public IList<string> LogLines
		{
			get { return this.logLines; }
		}

		public void Log(string msg)
		{
			this.logLines.Add(msg);
		}

		public void Log(string format, params object[] args)
		{
			this.logLines.Add(string.Format(format, args));
		}
	}
}
