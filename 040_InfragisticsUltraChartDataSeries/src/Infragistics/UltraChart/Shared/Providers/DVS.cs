using System.Reflection;

namespace Infragistics.UltraChart.Shared.Providers
{
	/// <summary>Reads and writes a chart's settings by their dotted property paths ("Axis.X.Visible").</summary>
	public class DVS
	{
		/// <summary>The value at the path below obj; null when a property on the way is missing or null.</summary>
		public static object DigAndGetProperty( string path, object obj )
		{
			foreach ( string name in path.Split( '.' ) )
			{
				if ( null == obj )
					return null;
				PropertyInfo property = obj.GetType().GetProperty( name, BindingFlags.Public | BindingFlags.Instance );
				if ( null == property )
					return null;
				obj = property.GetValue( obj, null );
			}
			return obj;
		}

		/// <summary>Sets the property at the end of the path below obj.</summary>
		public static void DigAndSetProperty( string path, object obj, object value )
		{
			int dot = path.LastIndexOf( '.' );
			object owner = dot < 0 ? obj : DigAndGetProperty( path.Substring( 0, dot ), obj );
			string name = path.Substring( dot + 1 );
			owner.GetType().GetProperty( name, BindingFlags.Public | BindingFlags.Instance ).SetValue( owner, value, null );
		}
	}
}
