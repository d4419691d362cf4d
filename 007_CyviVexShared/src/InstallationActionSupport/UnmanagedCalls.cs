using System;
using System.Runtime.InteropServices;
using System.Text;

namespace InstallationActionSupport
{
	/// <summary>
	/// Registry (advapi32) and Windows Installer (msi) calls that take a registry view flag,
	/// which the managed registry API of the targeted framework does not.
	/// </summary>
	public static class UnmanagedCalls
	{
		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegOpenKeyExW", SetLastError = true)]
		public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, ref UIntPtr hkResult);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegEnumKeyExW", SetLastError = true)]
		public static extern int RegEnumKeyEx(UIntPtr hKey, uint dwIndex, StringBuilder lpName, ref uint lpcchName, IntPtr lpReserved, IntPtr lpClass, IntPtr lpcchClass, ref long lpftLastWriteTime);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegQueryValueExW", SetLastError = true)]
		public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, StringBuilder lpData, ref int lpcbData);

		[DllImport("advapi32.dll", SetLastError = true)]
		public static extern int RegCloseKey(UIntPtr hKey);

		[DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiQueryProductStateW")]
		public static extern int MsiQueryProductState(string szProduct);

		/// <summary>
		/// True on a 64-bit operating system, where the 32-bit and 64-bit registry views differ.
		/// </summary>
		public static bool Is64Bit()
		{
			return Environment.Is64BitOperatingSystem;
		}
	}
}
