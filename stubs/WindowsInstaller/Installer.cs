// Stand-in for the WindowsInstaller.Installer COM interface (the msi.dll automation type
// library). Only the type is used by the custom actions; the COM class behind the
// "WindowsInstaller.Installer" ProgID is registered only where Windows Installer exists.
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
	[ComImport]
	[Guid("000C1090-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Installer
	{
	}
}
