using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>Small arithmetic helpers.</summary>
	internal static class MathUtilities
	{
		/// <summary>The greatest common factor of the values (0 for none).</summary>
		internal static int GetGreatestCommonFactor( IList<int> values )
		{
			int result = 0;

			foreach ( int value in values )
			{
				int a = System.Math.Abs( result );
				int b = System.Math.Abs( value );
				while ( b != 0 )
				{
					int t = a % b;
					a = b;
					b = t;
				}
				result = a;
			}

			return result;
		}
	}
}
