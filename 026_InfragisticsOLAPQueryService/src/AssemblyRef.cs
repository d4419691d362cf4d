/*
 * String constants for the resource base name, assembly identity and build configuration; being
 * const, they can serve in attribute arguments.
 */
namespace Infragistics.OLAP.QueryService
{
	internal class AssemblyRef
	{
		/// <summary>
		/// Public, but the internal class keeps it within the assembly.
		/// </summary>
		public const string BaseResourceName = "Infragistics.Olap.Core.strings";

		internal const string AssemblyPrefix = "Infragistics";
		internal const string AssemblyName = "Infragistics.Olap.DataSource";
		internal const string AssemblyProduct = "Infragistics.Olap.DataSource";
		internal const string AssemblyDescriptionBase = "Infragistics OLAP DataSource class library";

		internal const string Configuration = "Trial";
		/// <summary>
		/// The leading space lets this follow a title directly.
		/// </summary>
		internal const string ProductTitleSuffix = " [Trial]";

	}
}
