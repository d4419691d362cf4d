namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The licence provider the web controls name (<c>[LicenseProvider(typeof(UltraLicenseProvider))]</c>);
	/// it checks licences as the shared <see cref="Infragistics.Shared.UltraLicenseProvider"/> does.
	/// </summary>
	public class UltraLicenseProvider : Infragistics.Shared.UltraLicenseProvider
	{
	}
}
