/*
 * Answers whether a selection, or the whole solution when nothing is selected, refers to the
 * library the searched substrings name, and yields its assembly reference names. A selected
 * hierarchy is turned into a language project or a web site and passed to the matching per-kind
 * enumerator; with no hierarchy, SolutionAssemblyEnumerator walks every solution project. The
 * overall check tries reference names first, then web.config text, then SDK-style references,
 * stopping at the first hit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using EnvDTE;

using Microsoft.VisualStudio.Shell.Interop;

using VSLangProj;


namespace Infragistics.VersionUtility.VisualStudio.AssemblyReferences
{
	internal class AssemblyEnumerator : IAssemblyReferenceEnumerator
	{
		/// <summary>
		/// May be null, meaning no selection; every member then works at solution scope.
		/// </summary>
		readonly IVsHierarchy hierarchy;


		public AssemblyEnumerator(IVsHierarchy hierarchy)
		{
			this.hierarchy = hierarchy;
		}


		internal bool HasInfragisticsReference()
		{
			// Short-circuit order keeps the cheap name scan first; web.config is read and SDK
			// references are walked only when no reference name matches.
			return AssemblyReferences.FirstOrDefault(n => n.ToLower(CultureInfo.InvariantCulture).Contains("infragistics")) != null || HasInfragisticsReferenceInWebConfig || HasSDKReference;
		}


		/// <summary>
		/// Looks only at top-level project items of a web site; a hierarchy that is a language
		/// project yields false here.
		/// </summary>
		bool HasInfragisticsReferenceInWebConfig
		{
			get
			{
				if (hierarchy != null)
				{
					var potentialWebsite = hierarchy.ToVSWebSite();
					if (potentialWebsite != null)
					{
						foreach (ProjectItem projectItem in potentialWebsite.Project.ProjectItems)
						{
							// Returns at the first item named web.config, in any letter case, so a
							// later item of the same name is never read.
							if (string.Compare(projectItem.Name, "web.config", StringComparison.InvariantCultureIgnoreCase) == 0)
							{
								// The whole file is read into memory and lowered once, so a match
								// can sit anywhere in the text, even in a comment.
								using (var reader = new StreamReader(Path.Combine(potentialWebsite.Project.FullName, projectItem.Name)))
									return reader.ReadToEnd().ToLowerInvariant().Contains("infragistics");
							}
						}
					}
				}

				return false;
			}
		}


		bool HasSDKReference
		{
			get
			{
				// Unlike AssemblyReferences, a selected hierarchy that is not a language project
				// does not fall back to the solution scan; it simply yields false.
				if (hierarchy != null)
				{
					VSProject project = hierarchy.ToVSProject();
					if (project != null && ProjectHasSDKReference(project))
						return true;
				}
				else
				{
					// We loop thru the _Solution's Project[]

					foreach (var project in new SolutionAssemblyEnumerator().GetProjects(HierarchyHelper.Solution.Projects))
					{
						var vsProject = project.Object as VSProject;
						if (vsProject != null && ProjectHasSDKReference(vsProject))
							return true;
					}
				}

				return false;
			}
		}


		public bool ProjectHasSDKReference(VSProject vsProject)
		{
			foreach(Reference reference in vsProject.References)
			{
				string lowerName = reference.Name.ToLowerInvariant();
				string lowerId = reference.Identity.ToLowerInvariant();
				// Both the display name and the identity are tested, so a reference matches when
				// either one holds any of the three substrings.
				if(lowerName.Contains("netadvantage winrt") || lowerId.Contains("netadvantage winrt")
					|| lowerName.Contains("infragistics.winrt") || lowerId.Contains("infragistics.winrt")
					|| lowerName.Contains("infragistics.ui") || lowerId.Contains("infragistics.ui")
				  )
					return true;
			}
			return false;
		}


		/// <summary>
		/// Gets the assembly references.
		/// </summary>
		/// <value>The assembly references.</value>
		public IEnumerable<string> AssemblyReferences
		{
			get
			{
				if (hierarchy != null)
				{
					var vsProject = hierarchy.ToVSProject();
					if (vsProject != null)
					{
						VSProjectAssemblyEnumerator enumerator = new VSProjectAssemblyEnumerator(vsProject);
						return enumerator.AssemblyReferences;
					}
					else
					{
						// A hierarchy that is neither kind of project drops through to the
						// solution-wide result below.
						var vsWebSite = hierarchy.ToVSWebSite();

						if (vsWebSite != null)
						{
							VSWebSiteAssemblyEnumerator enumerator = new VSWebSiteAssemblyEnumerator(vsWebSite);
							return enumerator.AssemblyReferences;
						}
					}
				}
				return new SolutionAssemblyEnumerator().AssemblyReferences;
			}
		}
	}
}
