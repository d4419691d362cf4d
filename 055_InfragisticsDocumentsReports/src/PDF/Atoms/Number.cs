using System.Globalization;

namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF number, written in its invariant decimal form.
    /// </summary>
    internal class Number : IAtom
    {
        private readonly float _value;

        public Number( float value )
        {
            _value = value;
        }

        public void Write( Writer writer )
        {
            writer.Write( Format( _value ) );
        }

        /// <summary>
        /// The decimal form of a number as PDF reads it: no exponent, at most three decimals.
        /// </summary>
        internal static string Format( float value )
        {
            return ( (decimal) System.Math.Round( value, 3 ) ).ToString( "0.###", CultureInfo.InvariantCulture );
        }
    }
}
