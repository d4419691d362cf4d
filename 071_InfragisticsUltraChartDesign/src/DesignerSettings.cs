using System;
using System.IO;
using System.Xml.Serialization;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The chart designer's preferences, kept per user in an XML file named by a key.
	/// </summary>
	public class DesignerSettings
	{
		private bool launchOnce = true;

		/// <summary>True: the chart wizard is shown when a new chart is drawn on a form.</summary>
		public bool LaunchOnce
		{
			get { return this.launchOnce; }
			set { this.launchOnce = value; }
		}

		private static string PathOf( string key )
		{
			return Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), key + ".xml" );
		}

		/// <summary>Writes the settings under the key.</summary>
		public void Save( string key )
		{
			string path = PathOf( key );
			Directory.CreateDirectory( Path.GetDirectoryName( path ) );
			using ( StreamWriter writer = new StreamWriter( path ) )
				new XmlSerializer( typeof( DesignerSettings ) ).Serialize( writer, this );
		}

		/// <summary>The settings saved under the key (the defaults when none were saved); null when they cannot be read.</summary>
		public static DesignerSettings Load( string key )
		{
			string path = PathOf( key );
			if ( !File.Exists( path ) )
				return new DesignerSettings();
			try
			{
				using ( StreamReader reader = new StreamReader( path ) )
					return (DesignerSettings)new XmlSerializer( typeof( DesignerSettings ) ).Deserialize( reader );
			}
			catch ( InvalidOperationException )
			{
				return null;
			}
		}
	}
}
