using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// Sets up the IGBF serializer for the types of this assembly before data is read or written.
	/// </summary>
	public static class SerializationFactories
	{
		/// <summary>
		/// Makes the serializer resolve saved type names through <see cref="Binder"/>, so data
		/// saved by another version of the assemblies reads into this program's types.
		/// </summary>
		public static void EnsureRegistered()
		{
			if ( !( InfragisticsSerializer.DefaultBinder is Binder ) )
				InfragisticsSerializer.DefaultBinder = new Binder();
		}
	}
}
