using System;
using System.Text;

namespace InstallationActionSupport
{
	/// <summary>
	/// Reads registry values from a chosen registry view.
	/// </summary>
	public static class IgSearchRegistry
	{
		/// <summary>
		/// Returns the string data of a value, or null when the key or the value is not found.
		/// </summary>
		/// <param name="hive">Root key handle (IgInstallConstants.HKEY_*).</param>
		/// <param name="keyPath">Path of the key below the root.</param>
		/// <param name="valueName">Name of the value to read.</param>
		/// <param name="registryView">KEY_WOW64_32KEY or KEY_WOW64_64KEY.</param>
		public static string GetRegistryValue(UIntPtr hive, string keyPath, string valueName, int registryView)
		{
			UIntPtr keyHandle = UIntPtr.Zero;
			if (UnmanagedCalls.RegOpenKeyEx(hive, keyPath, 0, IgInstallConstants.KEY_QUERY_VALUE | registryView, ref keyHandle) != IgInstallConstants.ERROR_SUCCESS)
			{
				return null;
			}

			try
			{
				uint valueType = 0;
				StringBuilder valueData = new StringBuilder(2048);
				// The size is in bytes; the buffer holds Unicode characters.
				int valueSize = valueData.Capacity * 2;

				if (UnmanagedCalls.RegQueryValueEx(keyHandle, valueName, 0, ref valueType, valueData, ref valueSize) != IgInstallConstants.ERROR_SUCCESS)
				{
					return null;
				}

				return valueData.ToString();
			}
			finally
			{
				UnmanagedCalls.RegCloseKey(keyHandle);
			}
		}
	}
}
