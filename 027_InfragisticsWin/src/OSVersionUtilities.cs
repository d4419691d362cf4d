using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Which Windows version the program runs on. Any other system (e.g. Linux under Mono) is
	/// none of them.
	/// </summary>
	internal static class OSVersionUtilities
	{
		internal enum OS
		{
			Win81,
			Win10,
			Win11,
		}

		/// <summary>
		/// True when the system is <paramref name="os"/>, or with <paramref name="orLater"/> that
		/// version or a later one.
		/// </summary>
		internal static bool IsOSVersion( OS os, bool orLater )
		{
			OperatingSystem system = Environment.OSVersion;
			if ( system.Platform != PlatformID.Win32NT )
				return false;

			Version required;
			switch ( os )
			{
				case OS.Win81:
					required = new Version( 6, 3 );
					break;
				case OS.Win10:
					required = new Version( 10, 0 );
					break;
				default:
					// Windows 11 keeps version 10.0 and starts at build 22000.
					required = new Version( 10, 0, 22000 );
					break;
			}

			Version actual = new Version( system.Version.Major, system.Version.Minor, Math.Max( 0, system.Version.Build ) );
			if ( orLater )
				return actual >= required;

			if ( os == OS.Win10 )
				return actual >= required && actual.Build < 22000;

			return actual.Major == required.Major && actual.Minor == required.Minor && actual >= required;
		}
	}
}
