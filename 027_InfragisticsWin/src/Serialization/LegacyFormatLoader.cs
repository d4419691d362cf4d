using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// Reads data saved in the older format: the plain binary formatter stream, with no IGBF
	/// header in front of it.
	/// </summary>
	public static class LegacyFormatLoader
	{
		/// <summary>Reads the object graph from <paramref name="stream"/> as <typeparamref name="T"/>.</summary>
		public static T Deserialize<T>( Stream stream )
		{
			SerializationFactories.EnsureRegistered();

			BinaryFormatter formatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence ) );
			formatter.Binder = Infragistics.Shared.Serialization.InfragisticsSerializer.DefaultBinder;

			return (T)formatter.Deserialize( stream );
		}
	}
}
