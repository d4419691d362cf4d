/*
 * Yields the name of each assembly reference of one web site project.
 */
using System.Collections.Generic;
using System.Linq;

using VsWebSite;


namespace Infragistics.VersionUtility.VisualStudio.AssemblyReferences
{
	internal class VSWebSiteAssemblyEnumerator : IAssemblyReferenceEnumerator
	{
		readonly VSWebSite webSite;

		public VSWebSiteAssemblyEnumerator(VSWebSite webSite)
		{
			this.webSite = webSite;
		}

		/// <summary>
		/// Gets the assembly references.
		/// </summary>
		/// <value>The assembly references.</value>
		public IEnumerable<string> AssemblyReferences
		{
			get
			{
				// References is read when the getter runs, but iterating it waits until the caller
				// enumerates the returned sequence.
				return this.webSite.References.Cast<AssemblyReference>().Select(reference => reference.Name);
			}
		}
	}
}
