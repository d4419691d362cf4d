using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;
namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Utilities contains small helper methods used throughout the calculation engine.
	/// </summary>
	internal static class Utilities
	{
		#region Debugging Methods and Data

		/// <summary>
		/// If the debugger is on it will break in that context reporting the given error.
		/// If the debugger isn't on, it will switch to the user friendly error dialog.
		/// That will allow the user to say "Ignore" in which case code can continue.
		/// </summary>
		/// <param name="message">The error description.</param>
		public static void DebugFail(string message)
		{
			System.Diagnostics.Debug.Fail(message);
		}

		#region GetBits For Embedded Bit-Field Tricks

		// This function extracts bits out of an integer value & returns
		// the result. it is used to maintain quick pack/unpack of unrelated 
		// data packed in a single field. Bits are listed from least significant
		// on the right to most significant on the left.
		public static int GetBits(int value,
			int firstBitIndex, int lastBitIndex)
		{
			int temp, numBits, mask;
			// Field width is inclusive of both indexes: bits 3..5 give 5 - 3 + 1 = 3 bits, so the
			// mask below is 0b111.
			temp = lastBitIndex - firstBitIndex + 1;
			// compute the number of bits between the indexes
			//
			numBits = temp;

			// build a mask that has all the low order bits set, one
			// for each bit being extracted
			//
			mask = (1 << numBits) - 1;

			// shift the value down so that the bits to extract are
			// right-justified, then use the ANDed mask to extract them
			// (masked out values are 0, and useful ones 1)
			//
			return ((value >> firstBitIndex) & mask);
		}

		#endregion // GetBits For Embedded Bit-Field Tricks

		#endregion Debugging Methods and Data

		#region PRIVATE

		#region RegexOptions.Compiled

		internal static System.Text.RegularExpressions.RegexOptions RegexOptionsCompiled
		{
			get { return System.Text.RegularExpressions.RegexOptions.Compiled; }
		}

		#endregion RegexOptions.Compiled

		internal static double MidpointRoundingAwayFromZero(double value)
		{
			// Midpoints go away from zero: 2.5 gives 3 and -2.5 gives -3, where Math.Round's
			// default to-even mode would give 2 and -2.
			return System.Math.Round(value, MidpointRounding.AwayFromZero);
		}

		internal static double MidpointRoundingAwayFromZero(double value, Int32 digits)
		{
			return System.Math.Round(value, digits, MidpointRounding.AwayFromZero);
		}

        internal static double Truncate(double value)
		{
			// Drops the fraction toward zero: -2.7 gives -2, while Math.Floor would give -3.
			return System.Math.Truncate(value);
		}

		#region Convert.ToDouble(DateTime) -> OADate

		public static DateTime DateTimeFromOADate(double d)
		{
			// Serial 0 is 30 December 1899 and the fraction is the time of day, so 1.5 is noon on
			// 31 December 1899; out-of-range serials throw ArgumentException.
			return DateTime.FromOADate(d);
		}

		#endregion

		#region Type.IsEnum()

		public static bool IsEnum(System.Type t)
		{
			return t.IsEnum;
		}

		#endregion // Type.IsEnum()

		public static System.Globalization.CultureInfo CurrentCulture
		{
			get
			{
				return System.Threading.Thread.CurrentThread.CurrentCulture;
			}
		}

		// Returns the localized resource string with the given name.
		//
        public static string GetString(string name)
        {
            return Shared.SR.GetString(name);
		}

		// Returns the localized resource string with the given name, formatted with the given arguments.
        public static string GetString(string name, params object[] args)
        {
            return Shared.SR.GetString(name, args);
		}

		#endregion 
	}
}
