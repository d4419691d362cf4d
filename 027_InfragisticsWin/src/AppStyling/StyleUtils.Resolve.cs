namespace Infragistics.Win.AppStyling
{
	internal static partial class StyleUtils
	{
		/// <summary>True when the property is still requested (not yet resolved).</summary>
		internal static bool ShouldPropBeResolved( AppearancePropFlags prop, AppearancePropFlags requestedProps )
		{
			return ( requestedProps & prop ) == prop;
		}
	}
}
