using System;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>
	/// Holds the strings an application puts in place of a library's resource strings. Each
	/// library keeps one instance (ResourceCustomizerLocator.Customizer), and its SR asks it before
	/// its resources, so a customized string takes precedence.
	/// </summary>
	public sealed class ResourceCustomizer
	{
		private readonly Dictionary<string, string> customizedStrings = new Dictionary<string, string>();

		/// <summary>
		/// Uses <paramref name="customizedText"/> for the resource <paramref name="name"/> from now
		/// on; null removes the customization.
		/// </summary>
		public void SetCustomizedString(string name, string customizedText)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			lock (this.customizedStrings)
			{
				if (customizedText == null)
					this.customizedStrings.Remove(name);
				else
					this.customizedStrings[name] = customizedText;
			}
		}

		/// <summary>
		/// The customized string for <paramref name="name"/>, or null when it is not customized.
		/// </summary>
		public string GetCustomizedString(string name)
		{
			if (name == null)
				return null;

			lock (this.customizedStrings)
			{
				string text;
				return this.customizedStrings.TryGetValue(name, out text) ? text : null;
			}
		}

		/// <summary>Removes the customization of <paramref name="name"/>.</summary>
		public void ResetCustomizedString(string name)
		{
			this.SetCustomizedString(name, null);
		}

		/// <summary>Removes every customization.</summary>
		public void ResetAllCustomizedStrings()
		{
			lock (this.customizedStrings)
				this.customizedStrings.Clear();
		}
	}
}
