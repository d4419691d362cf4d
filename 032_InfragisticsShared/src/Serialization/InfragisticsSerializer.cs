using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// The "IGBF" format the objects are saved in (layouts, clipboard data): the four bytes
	/// "IGBF", a version byte, then the object graph as the runtime's binary formatter writes it
	/// (ISerializable objects through their GetObjectData and serialization constructor). A
	/// root that is not ISerializable is written inside a RootValueWrapper. Type names are
	/// resolved through <see cref="DefaultBinder"/> when one is set.
	/// </summary>
	public static class InfragisticsSerializer
	{
		private static readonly byte[] Header = { (byte)'I', (byte)'G', (byte)'B', (byte)'F' };
		private const byte Version = 1;

		/// <summary>
		/// Resolves the saved type names to the types of this program (set by the assemblies that
		/// hold the saved types).
		/// </summary>
		public static SerializationBinder DefaultBinder { get; set; }

		/// <summary>Throws when <paramref name="stream"/> can't seek (the format is read back from its start).</summary>
		public static void VerifyCanSeek( Stream stream )
		{
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			if ( !stream.CanSeek )
				throw new NotSupportedException( "The stream must support seeking." );
		}

		/// <summary>
		/// True when the stream, from its current position, starts with the IGBF header; the
		/// position is left unchanged.
		/// </summary>
		public static bool IsNewFormat( Stream stream )
		{
			VerifyCanSeek( stream );

			long position = stream.Position;
			try
			{
				byte[] buffer = new byte[ Header.Length ];
				int read = stream.Read( buffer, 0, buffer.Length );
				if ( read != buffer.Length )
					return false;

				for ( int i = 0; i < Header.Length; i++ )
				{
					if ( buffer[ i ] != Header[ i ] )
						return false;
				}

				return true;
			}
			finally
			{
				stream.Position = position;
			}
		}

		/// <summary>Writes <paramref name="obj"/> in the IGBF format.</summary>
		public static void Serialize( Stream stream, object obj, StreamingContext context )
		{
			if ( null == stream )
				throw new ArgumentNullException( "stream" );

			stream.Write( Header, 0, Header.Length );
			stream.WriteByte( Version );

			object root = obj is ISerializable ? obj : new RootValueWrapper( obj );
			CreateFormatter( context ).Serialize( stream, root );
		}

		/// <summary>Writes <paramref name="obj"/> in the IGBF format.</summary>
		public static void Serialize( Stream stream, object obj )
		{
			Serialize( stream, obj, new StreamingContext( StreamingContextStates.All ) );
		}

		/// <summary>
		/// Reads an object written by Serialize. A wrapped root is returned as the wrapper when
		/// <typeparamref name="T"/> is object (callers unwrap it), else as its value.
		/// </summary>
		public static T Deserialize<T>( Stream stream, StreamingContext context )
		{
			if ( !IsNewFormat( stream ) )
				throw new SerializationException( "The data is not in the IGBF format." );

			stream.Position += Header.Length;
			int version = stream.ReadByte();
			if ( version < 1 || version > Version )
				throw new SerializationException( "Unsupported IGBF version " + version + "." );

			object result = CreateFormatter( context ).Deserialize( stream );

			RootValueWrapper wrapper = result as RootValueWrapper;
			if ( null != wrapper && !( result is T ) )
				result = wrapper.Value;

			return (T)result;
		}

		/// <summary>Reads an object written by Serialize.</summary>
		public static T Deserialize<T>( Stream stream )
		{
			return Deserialize<T>( stream, new StreamingContext( StreamingContextStates.All ) );
		}

		private static BinaryFormatter CreateFormatter( StreamingContext context )
		{
			BinaryFormatter formatter = new BinaryFormatter( null, context );
			if ( null != DefaultBinder )
				formatter.Binder = DefaultBinder;

			return formatter;
		}
	}

	/// <summary>
	/// Holds a root value that is not ISerializable (a string, a number, a plain serializable
	/// object) when it is written in the IGBF format.
	/// </summary>
	[Serializable]
	public sealed class RootValueWrapper
	{
		private readonly object value;

		/// <summary>Wraps <paramref name="value"/>.</summary>
		public RootValueWrapper( object value )
		{
			this.value = value;
		}

		/// <summary>The wrapped value.</summary>
		public object Value
		{
			get { return this.value; }
		}
	}
}
