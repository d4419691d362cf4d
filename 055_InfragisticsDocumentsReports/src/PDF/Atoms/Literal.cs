using System.Text;

namespace Infragistics.Documents.Reports.PDF.Atoms
{
    /// <summary>
    /// A PDF literal string in parentheses. Parentheses and backslashes are escaped; characters
    /// past the single-byte range become '?', as the report fonts use WinAnsiEncoding.
    /// </summary>
    internal class Literal : IAtom
    {
        private readonly string _value;

        public Literal( string value )
        {
            _value = value;
        }

        public void Write( Writer writer )
        {
            writer.Write( Escape( _value ) );
        }

        internal static string Escape( string value )
        {
            StringBuilder sb = new StringBuilder( "(" );
            foreach ( char c in value )
            {
                if ( c == '(' || c == ')' || c == '\\' )
                    sb.Append( '\\' ).Append( c );
                else if ( c == '\r' )
                    sb.Append( "\\r" );
                else if ( c == '\n' )
                    sb.Append( "\\n" );
                else if ( c > 255 )
                    sb.Append( '?' );
                else
                    sb.Append( c );
            }
            return sb.Append( ')' ).ToString();
        }
    }
}
