using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// Resolves a saved type to this program's type of the same full name, whichever assembly
	/// (name or version) it was saved from; other types resolve as saved.
	/// </summary>
	public sealed class Binder : SerializationBinder
	{
		/// <summary>The type <paramref name="typeName"/> from <paramref name="assemblyName"/>, or the loaded type of that name.</summary>
		public override Type BindToType( string assemblyName, string typeName )
		{
			Type type = null;
			try
			{
				type = Type.GetType( typeName + ", " + assemblyName, false );
			}
			catch ( Exception )
			{
			}

			if ( null != type )
				return type;

			foreach ( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				type = assembly.GetType( typeName, false );
				if ( null != type )
					return type;
			}

			return null;
		}
	}
}
