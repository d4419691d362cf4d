/*
 * Holds two string constants: semicolon-separated resource names and a backslash-separated path.
 */
namespace Infragistics.Web.Mvc
{
	internal class FrameworkAssemblyRef
	{
		// resource filename constants.
		public const string BaseResourceName = "Infragistics.Web.Mvc.Resources.CommonStrings;Infragistics.Web.Mvc.Resources.GridStrings;Infragistics.Web.Mvc.Resources.ValidatorStrings;";

		/// <summary>
		/// Each doubled backslash here stands for one backslash.
		/// </summary>
		public const string naKeyString =
			"Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x";

	}
}
