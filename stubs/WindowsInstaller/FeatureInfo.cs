// Stand-in for Microsoft.Deployment.WindowsInstaller.FeatureInfo and FeatureInfoCollection
// (the features of the package being installed, as the Windows Installer engine reports them).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
	public class FeatureInfo
	{
		public FeatureInfo(string name, InstallState currentState)
		{
			this.Name = name;
			this.CurrentState = currentState;
			this.RequestState = InstallState.Unknown;
		}

		public string Name { get; private set; }

		public InstallState CurrentState { get; private set; }

		public InstallState RequestState { get; set; }
	}

	public class FeatureInfoCollection : IEnumerable<FeatureInfo>
	{
		private readonly List<FeatureInfo> features = new List<FeatureInfo>();

		// The engine fails with an unknown feature; so does this.
		public FeatureInfo this[string feature]
		{
			get
			{
				FeatureInfo found = this.features.Find(f => f.Name == feature);
				if (found == null)
				{
					throw new ArgumentOutOfRangeException("feature", "Unknown feature: " + feature);
				}

				return found;
			}
		}

		public void Add(FeatureInfo feature)
		{
			this.features.Add(feature);
		}

		public IEnumerator<FeatureInfo> GetEnumerator()
		{
			return this.features.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
