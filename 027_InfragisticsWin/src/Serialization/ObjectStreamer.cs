using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// A named bag of values written and read as one object: every entry of <see cref="Dictionary"/>
	/// is saved under its key, and read back with <see cref="GetValue"/>.
	/// </summary>
	[Serializable]
	public sealed class ObjectStreamer : ISerializable
	{
		private const string NameKey = "ObjectStreamer.Name";

		private readonly string name;
		private readonly Hashtable dictionary;

		/// <summary>Creates an empty streamer named <paramref name="name"/>.</summary>
		public ObjectStreamer( string name, int capacity )
		{
			this.name = name;
			this.dictionary = new Hashtable( Math.Max( capacity, 0 ) );
		}

		private ObjectStreamer( SerializationInfo info, StreamingContext context )
		{
			this.dictionary = new Hashtable( info.MemberCount );

			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == NameKey )
					this.name = entry.Value as string;
				else
					this.dictionary[ entry.Name ] = entry.Value;
			}
		}

		/// <summary>The name given when the streamer was created.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>The values to save, by key.</summary>
		public IDictionary Dictionary
		{
			get { return this.dictionary; }
		}

		/// <summary>The value saved under <paramref name="key"/>, or null when there is none.</summary>
		public object GetValue( string key )
		{
			return this.dictionary[ key ];
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( NameKey, this.name );

			foreach ( DictionaryEntry entry in this.dictionary )
				info.AddValue( (string)entry.Key, entry.Value );
		}
	}
}
