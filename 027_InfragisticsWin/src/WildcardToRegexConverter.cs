using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Turns a file-name style pattern (* any run of characters, ? any one character, [...] a set)
/// into a regular expression that matches the whole string.
/// </summary>
internal static class WildcardToRegexConverter
{
	internal static Regex Convert( string pattern, bool isCaseInsensitive )
	{
		StringBuilder sb = new StringBuilder( "^" );

		for ( int i = 0; i < pattern.Length; i++ )
		{
			char c = pattern[ i ];
			switch ( c )
			{
				case '*':
					sb.Append( ".*" );
					break;
				case '?':
					sb.Append( '.' );
					break;
				case '[':
					int end = pattern.IndexOf( ']', i + 1 );
					if ( end < 0 )
					{
						sb.Append( "\\[" );
						break;
					}

					string set = pattern.Substring( i + 1, end - i - 1 );
					if ( set.StartsWith( "!" ) )
						set = "^" + set.Substring( 1 );
					sb.Append( '[' ).Append( set.Replace( "\\", "\\\\" ) ).Append( ']' );
					i = end;
					break;
				default:
					sb.Append( Regex.Escape( c.ToString() ) );
					break;
			}
		}

		sb.Append( '$' );

		RegexOptions options = RegexOptions.Singleline;
		if ( isCaseInsensitive )
			options |= RegexOptions.IgnoreCase;

		return new Regex( sb.ToString(), options );
	}
}
