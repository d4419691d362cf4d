/*
 * Looks up localized strings and objects by name in three resource sets embedded in this assembly,
 * through one lazily built loader. String lookups first ask the customizer for an override unless
 * called through GetUncustomizedString, then search each ResourceManager in list order, falling
 * back to an empty string. When arguments are given, the text goes through string.Format, and a
 * format failure keeps the raw text. GetObject searches the same managers with no customizing or
 * formatting.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Infragistics.Shared;

/// <summary>
/// Summary description for SR.
/// </summary>
[System.Reflection.ObfuscationAttribute(Feature = "renaming", Exclude = true)]
internal sealed class SR
{
	static private SR loader = null;

	ResourceManager[] resources;

	private SR()
    {
		string resList = "Infragistics.Win.UltraWinFormattedText.WordWriter.strings;Infragistics.Win.UltraWinCalcManager.strings;Infragistics.Win.UltraWinToolbars.strings";
		// The counting pass and the filling pass skip the same empty entries, so the array has one
		// manager per non-empty name and no null slot, even with a trailing ';'.
		string[] resolutions = resList.Split(';');
		int count = 0;

		foreach ( string s in resolutions )
			if ( null != s && s.Length > 0 )
				++count;

		this.resources = new ResourceManager[ count ];
		Assembly sharedStringsAssembly = this.GetType().Assembly;
		int i = 0;
		foreach ( string s in resolutions )
			if ( null != s && s.Length > 0 )
				this.resources[i++] = new ResourceManager(s, sharedStringsAssembly);

	}

	static private SR GetLoader()
	{
		if ( null == SR.loader )
		{
			// The second null test inside the lock keeps two threads that both saw null from each
			// building a loader.
			lock( typeof( SR ) )
			{
				if ( null == SR.loader )
				{					
					SR.loader = new SR();
				}
			}
		}
		return SR.loader;
	}

	public static string GetString(string name)
	{
		return SR.GetString( (CultureInfo)null, name );		
	}

	public static string GetString(string name, params object[] args)
	{
		return SR.GetString( (CultureInfo)null, name, args );
	}

	public static string GetString(CultureInfo culture, string name)
	{
		return SR.GetString( culture, name, null );
	}

	public static string GetString(CultureInfo culture, string name, params object[] args)
	{
		return SR.GetStringHelper( true, culture, name, args );
	}

	private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args )
	{
		string result = null;

        if (allowCustomizedStrings)
        {
            result = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
        }

		if ( null == result )
		{
			SR sr = SR.GetLoader();
			
			if ( null == sr )
				return string.Empty;

			result = sr.GetString( name, culture );
			if ( null == result )
				result = string.Empty;
		}

		// A placeholder needs at least three characters, as in "{0}", so shorter text such as "ab"
		// is returned unformatted even when arguments are passed.
		if (args != null && args.Length > 0 && result.Length > 2)
		{
			try
			{
				result = string.Format(null, result, args);
			}
			catch
			{
			}
		}

		return result;
	}

	private string GetString(string name, CultureInfo culture)
	{
		for ( int i = 0; i < this.resources.GetLength( 0 ); ++i )
		{
			// The first manager in list order that has the name wins.
			string s = this.resources[i].GetString( name, culture );
			if ( null != s )
				return s;
		}
		return null;
	}

	public static string GetUncustomizedString(string name)
	{
		return SR.GetUncustomizedString((CultureInfo)null, name);		
	}

	public static string GetUncustomizedString(string name, params object[] args)
	{
		return SR.GetUncustomizedString((CultureInfo)null, name, args);
	}

	public static string GetUncustomizedString(CultureInfo culture, string name)
	{
		return SR.GetUncustomizedString(culture, name, null);
	}

	public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
	{
		return SR.GetStringHelper(false, culture, name, args);
	}

	public static object GetObject(string name)
	{
		return SR.GetObject( (CultureInfo)null, name );
	}

	public static object GetObject(CultureInfo culture, string name)
	{
		SR sr = SR.GetLoader();
		if ( null == sr )
			return null;
		return sr.GetObject( name, culture );
	}

	private object GetObject( string name, CultureInfo culture )
	{
		for ( int i = 0; i < this.resources.GetLength( 0 ); ++i )
		{
			object o = this.resources[i].GetObject( name, culture );
			if ( null != o )
				return o;
		}
		return null;
	}
}
