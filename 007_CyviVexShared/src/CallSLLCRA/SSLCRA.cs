using System;

namespace CallSLLCRA
{
	/// <summary>
	/// Registers a product string with the maker's licensing (its 32-bit registration library).
	/// </summary>
	public static class SSLCRA
	{
		/// <summary>
		/// Returns true when the registration succeeded. The registration library is not part of
		/// this source tree, so nothing is registered and the call always reports failure.
		/// </summary>
		public static bool CallSllCra32(string productString)
		{
			return false;
		}
	}
}
