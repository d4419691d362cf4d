using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// The AppStylist's strings: the dialog and its canvases read them from the
	/// Infragistics.Win.AppStyling.Runtime.strings resource that the strings class names.
	/// </summary>
	internal sealed class SR
	{
		static private ResourceManager resources;

		static private ResourceManager Resources
		{
			get
			{
				if ( null == SR.resources )
				{
					lock( typeof( SR ) )
					{
						if ( null == SR.resources )
							// Keys built from enum names (the navigation options' "..._EB_Listbar") may differ in case
							// from the strings class's keys ("..._EB_ListBar"); resource names are unique ignoring case.
							SR.resources = new ResourceManager( "Infragistics.Win.AppStyling.Runtime.strings", typeof( SR ).Assembly ) { IgnoreCase = true };
					}
				}
				return SR.resources;
			}
		}

		public static string GetString(string name)
		{
			return SR.GetString( name, null );
		}

		public static string GetString(string name, params object[] args)
		{
			// Customized strings take precedence over the resource.
			string result = global::ResourceCustomizerLocator.Customizer.GetCustomizedString( name );

			if ( null == result )
				result = SR.Resources.GetString( name, (CultureInfo)null );

			// A missing resource yields an empty string, never null.
			if ( null == result )
				return string.Empty;

			if ( args != null && args.Length > 0 )
				result = string.Format( null, result, args );

			return result;
		}
	}
}
