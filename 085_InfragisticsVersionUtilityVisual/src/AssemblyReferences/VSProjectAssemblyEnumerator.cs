/*
 * Yields the name of each reference of one language project.
 */
using System.Collections.Generic;
using System.Linq;

using VSLangProj;


namespace Infragistics.VersionUtility.VisualStudio.AssemblyReferences
{
	internal class VSProjectAssemblyEnumerator : IAssemblyReferenceEnumerator
	{
		readonly VSProject project;

		public VSProjectAssemblyEnumerator(VSProject project)
		{
			this.project = project;
		}

		/// <summary>
		/// Gets the assembly references.
		/// </summary>
		/// <value>The assembly references.</value>
		public IEnumerable<string> AssemblyReferences
		{
			get
			{
				// References is read when the getter runs, but walking it is deferred until the
				// caller enumerates the result.
				return this.project.References.Cast<Reference>().Select(reference => reference.Name);
			}
		}
	}
}
