using System;

namespace InstallationActionSupport
{
	/// <summary>
	/// Windows registry and Windows Installer constants used by the custom actions.
	/// </summary>
	public static class IgInstallConstants
	{
		// Predefined registry root handles.
		public static readonly UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000u);
		public static readonly UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
		public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
		public static readonly UIntPtr HKEY_USERS = new UIntPtr(0x80000003u);
		public static readonly UIntPtr HKEY_PERFORMANCE_DATA = new UIntPtr(0x80000004u);
		public static readonly UIntPtr HKEY_CURRENT_CONFIG = new UIntPtr(0x80000005u);
		public static readonly UIntPtr HKEY_DYN_DATA = new UIntPtr(0x80000006u);

		// Registry access rights and views.
		public const int KEY_QUERY_VALUE = 0x0001;
		public const int KEY_ENUMERATE_SUB_KEYS = 0x0008;
		public const int KEY_WOW64_64KEY = 0x0100;
		public const int KEY_WOW64_32KEY = 0x0200;

		public const int ERROR_SUCCESS = 0;

		// MsiQueryProductState: the product is installed for the current user.
		public const int INSTALLSTATE_DEFAULT = 5;
	}
}
