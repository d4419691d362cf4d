using System;
using System.Collections;
using System.Collections.Generic;

using EnvDTE;
using EnvDTE80;

using VSLangProj;

using VsWebSite;


namespace Infragistics.VersionUtility.VisualStudio.AssemblyReferences
{
	/// <summary>
	/// Flattens the solution's projects, including those nested in solution folders, into one
	/// stream of reference names.
	/// </summary>
	internal class SolutionAssemblyEnumerator : IAssemblyReferenceEnumerator
	{
		public IEnumerable<string> AssemblyReferences
		{
			get
			{
				foreach (var project in GetProjects(HierarchyHelper.Solution.Projects))
				{
					// Items such as solution folders or unloaded projects may expose no automation
					// object; these are skipped.
					if (project.Object == null)
						continue;

					VSProject vsProject = project.Object as VSProject;
					if (vsProject != null)
					{
						VSProjectAssemblyEnumerator enumerator = new VSProjectAssemblyEnumerator(vsProject);
						foreach (var reference in enumerator.AssemblyReferences)
						{
							yield return reference;
						}
					}

					// Checked separately so an object that fits neither type yields nothing rather
					// than failing.
					VSWebSite webSite = project.Object as VSWebSite;
					if (webSite != null)
					{
						VSWebSiteAssemblyEnumerator enumerator = new VSWebSiteAssemblyEnumerator(webSite);
						foreach (var reference in enumerator.AssemblyReferences)
						{
							yield return reference;
						}
					}
				}

				yield break;
			}
		}


		/// <summary>
		/// Accepts either a Project, yielding its sub projects, or a Projects collection, yielding
		/// its members; any other object yields nothing.
		/// </summary>
		public IEnumerable<Project> GetProjects(object parent)
		{
			var project = parent as Project;
			if (project != null)
			{
				// Visual Basic, C# projects have project items which may have sub projects, themselves.
				// WCF Service project items have sub projects too.

				foreach (ProjectItem projectItem in project.ProjectItems)
				{
					if (projectItem.SubProject != null)
					{
						// enter-via-recursion for wcf project that returns folder as SubProject!
						if (projectItem.SubProject.Kind == ProjectKinds.vsProjectKindSolutionFolder)
						{
							foreach (var proj in GetProjects(projectItem.SubProject))
								yield return proj; // recursive call. 
						}

						yield return projectItem.SubProject;
					}
				}
			}

			var projects = parent as Projects;
			if (projects != null)
			{
				// Website project is a solution folder with projects (as opposed to project members).

				foreach (Project proj in projects)
				{
					// Solution folders are never yielded from a collection, only their contents,
					// found by recursion.
					if (proj.Kind == ProjectKinds.vsProjectKindSolutionFolder) // Solution Folder 
					{
						foreach (var subProject in GetProjects(proj))
							yield return subProject; // recursive call.
					}
					else
					{
						yield return proj;
					}
				}
			}
			yield break;
		}
	}
}
