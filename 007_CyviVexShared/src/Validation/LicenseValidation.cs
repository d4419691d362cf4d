using System;

namespace Validation
{
	/// <summary>
	/// Validates an installer serial number with the maker's licensing and returns the product
	/// code it unlocks.
	/// </summary>
	public static class LicenseValidation
	{
		/// <summary>
		/// Returns the product code of a valid serial number, or an empty string when the serial
		/// is not valid. The licensing logic that decides this is not part of this source tree,
		/// so no serial number can be shown valid here and every one is refused.
		/// </summary>
		public static string ValidateKey(string serialNumber)
		{
			return string.Empty;
		}
	}
}
