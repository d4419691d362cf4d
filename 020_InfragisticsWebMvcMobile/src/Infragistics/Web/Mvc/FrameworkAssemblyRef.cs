namespace Infragistics.Web.Mvc
{
	internal class FrameworkAssemblyRef
	{
        /// <summary>
        /// The resource base name used for the common strings.
        /// </summary>
        public const string BaseResourceName = "Infragistics.Web.Mvc.Mobile.Resources.CommonStrings;";

        /// <summary>
        /// Name of the Infragistics Registry Key of ZenneNor For ASP.NET
        /// </summary>
        public const string naKeyString = @"Infragistics\ZenneNor\Net\Full\ASP.NET\CLR2x";
    }
}
