// Stand-in for Microsoft.Web.Administration (ServerManager, SiteCollection, Site): the IIS 7+
// configuration API. It reads the site names from an IIS applicationHost.config file; with no
// IIS on this machine that file is absent and the server has no sites.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Administration
{
	public class ServerManager : IDisposable
	{
		private readonly string applicationHostConfigurationPath;
		private SiteCollection sites;

		public ServerManager()
			: this(Environment.ExpandEnvironmentVariables(@"%windir%\system32\inetsrv\config\applicationHost.config"))
		{
		}

		public ServerManager(string applicationHostConfigurationPath)
		{
			this.applicationHostConfigurationPath = applicationHostConfigurationPath;
		}

		public SiteCollection Sites
		{
			get
			{
				if (this.sites == null)
				{
					this.sites = new SiteCollection();
					if (File.Exists(this.applicationHostConfigurationPath))
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(this.applicationHostConfigurationPath);
						foreach (XmlElement site in doc.SelectNodes("/configuration/system.applicationHost/sites/site"))
						{
							this.sites.Add(new Site(site.GetAttribute("name")));
						}
					}
				}

				return this.sites;
			}
		}

		public void Dispose()
		{
		}
	}

	public class SiteCollection : IEnumerable<Site>
	{
		private readonly List<Site> sites = new List<Site>();

		internal void Add(Site site)
		{
			this.sites.Add(site);
		}

		public IEnumerator<Site> GetEnumerator()
		{
			return this.sites.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class Site
	{
		internal Site(string name)
		{
			this.Name = name;
		}

		public string Name { get; private set; }
	}
}
