using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using VSLangProj;
using VsWebSite;

namespace VersionUtility.Tests
{
	// The host example: does Visual Studio's part for the package on a solution on disk. It reads
	// the .sln's projects, each project file's references and each web site's web.config, and
	// offers them as DTE projects with their VSLangProj/VsWebSite references, and a project's
	// hierarchy as Solution Explorer hands it to the package. The shell's global service
	// provider is not offered: the package's Package.GetGlobalService goes through
	// ThreadHelper.CheckAccess, which needs WPF (PresentationFramework), absent under Mono.
	internal sealed class VisualStudioHost
	{
		public const string WebSiteProjectKind = "{E24C65DC-7377-472B-9ABA-BC803B73C61A}";

		readonly Dictionary<string, HostProject> projects = new Dictionary<string, HostProject>(StringComparer.OrdinalIgnoreCase);

		public VisualStudioHost(string solutionPath)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(solutionPath));
			foreach (Match match in Regex.Matches(File.ReadAllText(solutionPath), @"^Project\(""(?<kind>\{[^}]+\})""\)\s*=\s*""(?<name>[^""]*)""\s*,\s*""(?<path>[^""]*)""", RegexOptions.Multiline))
			{
				string path = Path.Combine(folder, match.Groups["path"].Value.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
				this.projects[match.Groups["name"].Value] = new HostProject(match.Groups["name"].Value, match.Groups["kind"].Value, path);
			}
		}

		public IVsHierarchy Hierarchy(string projectName)
		{
			return ShellObject.Create<IVsHierarchy>(new HostHierarchy(this.projects[projectName].Project));
		}

		public sealed class HostCollection : IEnumerable
		{
			readonly IList items;

			public HostCollection(IList items)
			{
				this.items = items;
			}

			public IEnumerator GetEnumerator()
			{
				return this.items.GetEnumerator();
			}
		}

		// A project of the solution: a project file with its references, or a web site folder
		// whose references are the assemblies its web.config names.
		public sealed class HostProject
		{
			public HostProject(string name, string kind, string path)
			{
				this.Name = name;
				this.Kind = kind;
				this.FileName = path;
				this.Project = ShellObject.Create<Project>(this);
				string folder = kind == WebSiteProjectKind ? path : Path.GetDirectoryName(path);
				this.ProjectItems = ShellObject.Create<ProjectItems>(new HostCollection(Directory.GetFiles(folder).Select(f => (object)ShellObject.Create<ProjectItem>(new HostItem(Path.GetFileName(f)))).ToList()));

				if (kind == WebSiteProjectKind)
				{
					var references = new List<object>();
					string config = Path.Combine(path, "web.config");
					if (File.Exists(config))
					{
						foreach (XElement add in XDocument.Load(config).Descendants("assemblies").Elements("add"))
							references.Add(ShellObject.Create<AssemblyReference>(new HostReference(((string)add.Attribute("assembly")).Split(',')[0].Trim(), (string)add.Attribute("assembly"))));
					}
					this.Object = ShellObject.Create<VSWebSite>(new HostWebSite(this.Project, ShellObject.Create<AssemblyReferences>(new HostCollection(references))));
				}
				else
				{
					var references = new List<object>();
					XNamespace ns = XDocument.Load(path).Root.Name.Namespace;
					foreach (XElement reference in XDocument.Load(path).Descendants(ns + "Reference"))
					{
						string include = (string)reference.Attribute("Include");
						references.Add(ShellObject.Create<Reference>(new HostReference(include.Split(',')[0].Trim(), include)));
					}
					this.Object = ShellObject.Create<VSProject>(new HostVSProject(ShellObject.Create<References>(new HostCollection(references))));
				}
			}

			public Project Project { get; private set; }

			public string Name { get; private set; }

			public string Kind { get; private set; }

			public string FileName { get; private set; }

			// A web site's full name is its folder, a project's its file.
			public string FullName
			{
				get { return this.FileName; }
			}

			public object Object { get; private set; }

			public ProjectItems ProjectItems { get; private set; }
		}

		public sealed class HostItem
		{
			public HostItem(string name)
			{
				this.Name = name;
			}

			public string Name { get; private set; }

			public Project SubProject
			{
				get { return null; }
			}
		}

		public sealed class HostVSProject
		{
			public HostVSProject(References references)
			{
				this.References = references;
			}

			public References References { get; private set; }
		}

		public sealed class HostWebSite
		{
			public HostWebSite(Project project, AssemblyReferences references)
			{
				this.Project = project;
				this.References = references;
			}

			public Project Project { get; private set; }

			public AssemblyReferences References { get; private set; }
		}

		public sealed class HostReference
		{
			public HostReference(string name, string identity)
			{
				this.Name = name;
				this.Identity = identity;
			}

			public string Name { get; private set; }

			public string Identity { get; private set; }
		}

		// The root of a project's hierarchy answers its automation object.
		public sealed class HostHierarchy
		{
			readonly Project project;

			public HostHierarchy(Project project)
			{
				this.project = project;
			}

			public int GetProperty(uint itemid, int propid, out object pvar)
			{
				pvar = null;
				if (propid != (int)__VSHPROPID.VSHPROPID_ExtObject)
					return unchecked((int)0x80004005);
				pvar = this.project;
				return 0;
			}
		}
	}
}
