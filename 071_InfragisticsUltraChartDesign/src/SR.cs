using System.Resources;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The chart designer's strings (strings.resx beside this file).
	/// </summary>
	internal sealed class SR
	{
		private static readonly ResourceManager resources =
			new ResourceManager("Infragistics.UltraChart.Design.strings", typeof(SR).Assembly);

		/// <summary>
		/// The string of the given name; empty when there is none.
		/// </summary>
		public static string GetString(string name)
		{
			return resources.GetString(name) ?? string.Empty;
		}
	}
}
