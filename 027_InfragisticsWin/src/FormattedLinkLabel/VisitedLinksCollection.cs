#pragma warning disable 1591

using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Globalization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Class that represents a collection of visited Links.
    /// </summary>
    public class VisitedLinksCollection : ICollection, IVisitedLinksManager
	{
		#region Member Variables
	
		/// <summary>
		/// Created lazily. The keys are the link refs; the values are always null.
		/// </summary>
		private Hashtable table = null;

		#endregion // Member Variables

        #region Constructor
	
		/// <summary>
		/// constructor.
		/// </summary>
		public VisitedLinksCollection()
		{
		}
		#endregion Constructor

        #region Private/Internal Methods

        #region Table

        private Hashtable Table
		{
			get
			{
				if ( null == table )
					table = new Hashtable();

				return table;
			}
		}
		#endregion Table

		#region GetKey

		/// <summary>
		/// A Hashtable cannot take a null key, so a null link ref is stored under a singleton
		/// sentinel.
		/// </summary>
		private static object GetKey( string linkRef )
		{
			if ( linkRef != null )
				return linkRef;
			else
				return NullLinkRef.Val;
		}
		#endregion GetKey

		#region IsLinkVisited

		internal bool IsLinkVisited( string href )
		{
			return this.Contains( href );
		}
		#endregion IsLinkVisited

        #endregion Private/Internal Methods

		#region Public Methods
        #region Add

        /// <summary>
		/// Adds the specified LinkRef to the collection.
		/// </summary>
		/// <param name="linkRef">LinkRef.</param>
		public void Add( string linkRef )
		{	
			// We don't need to maintain linkRef values in order. Related to that is we don't
			// need to allow duplicates. We can just make the value in the hashtable null.
            this.Table[VisitedLinksCollection.GetKey(linkRef)] = null;
		}
		#endregion Add

		#region Clear

		/// <summary>
		/// Removes all linkRefs from the colection.
		/// </summary>
		public void Clear( )
		{
            if ( this.table != null )
            {
                this.table.Clear();
            }
            // Dropping the table makes later reads such as Contains return false without
            // allocating.
            this.table = null;
		}
		#endregion Clear

		#region Contains

		/// <summary>
		/// Returns true if the collection contains the specified linkRef.
		/// </summary>
		/// <param name="linkRef">LinkRef.</param>
		/// <returns>true  if the collection contains the specified LinkRef, otherwise false</returns>
		public bool Contains( string linkRef )
		{
            if ( this.table != null )
            {
                object key = VisitedLinksCollection.GetKey( linkRef );
                return this.table.ContainsKey( key );
            }

            return false;
		}
		#endregion Contains

		#region GetEnumerator

		/// <summary>
		/// Returns the enumerator for the collection.
		/// </summary>
		/// <returns>enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
            // Enumerates DictionaryEntry items, not strings; the link ref is in the Key.
            return this.Table.GetEnumerator();
		}
		#endregion GetEnumerator

		#region Remove

		/// <summary>
		/// Removes the specified linkRef from the collection
		/// </summary>
		/// <param name="linkRef">LinkRef.</param>
		public void Remove( string linkRef )
		{
            if ( this.table != null )
            {
                object key = GetKey( linkRef );

                if ( table.ContainsKey( key ) )
                {
                    table.Remove( key );
                }
            }
		}

        #endregion Remove
        #endregion Public Methods

        #region Properties
        #region Count

        /// <summary>
        /// Total number of linkRefs in the collection.
        /// </summary>
        public int Count
		{
			get
			{
                return this.Table.Count;
			}
		}
		#endregion Count

		#region System.Collections.ICollection Members

		void ICollection.CopyTo(System.Array arr, int startIndex)
		{
            this.Table.CopyTo(arr, startIndex);
		}

		bool ICollection.IsSynchronized
		{
			get
			{
                return this.Table.IsSynchronized;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
                return this.Table.SyncRoot;
			}
		}

		#endregion
        #endregion Properties

        #region Private/Internal Classes

        #region NullLinkRef class

        /// <summary>
        /// Sentinel key for null link refs; all instances compare equal and hash to 0.
        /// </summary>
        private sealed class NullLinkRef
        {
            #region NullLinkRef Val

            private static NullLinkRef val = null;
            internal static NullLinkRef Val
            {
                get
                {
                    if ( null == val )
                        val = new NullLinkRef( );

                    return val;
                }
            }

            #endregion // NullLinkRef Val

            private NullLinkRef()
            {
            }

            public override bool Equals(object o)
            {
                return o is NullLinkRef;
            }

            public override int GetHashCode()
            {
                return 0;
            }
        }
        #endregion NullLinkRef class

        #endregion Private/Internal Classes


        #region IVisitedLinksManager Implementation

        void IVisitedLinksManager.AddToVisitedList( string linkRef, string linkText, Object context )
        {
            this.Add( linkRef );
        }


        bool IVisitedLinksManager.IsLinkVisited( string linkRef, string linkText, Object context )
        {
            return this.Contains( linkRef );
        }

        #endregion // IVisitedLinksManager Implementation

        #region SaveAsBinary/LoadFromBinary

        /// <summary>
		/// Serializes the <see cref="VisitedLinksCollection"/>.
		/// </summary>
		/// <param name="stream">The stream in which to save.</param>
		public void SaveAsBinary( Stream stream )
		{
			if ( null == stream )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_39" ), SR.GetString( "LE_V2_Exception_40" ) );

			this.SaveHelper( stream );
		}

		/// <summary>
		/// Serializes the <see cref="VisitedLinksCollection"/>.
		/// </summary>
		/// <param name="filename">The fileName in which to save.</param>
		public void SaveAsBinary( string filename )
		{
			// Create file.
			FileStream stream = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveAsBinary( stream );
			}
			finally
			{
				// Close the file.
				stream.Close();	
			}

		}

		private void SaveHelper( Stream stream )
		{
			// The stream must be seekable, and this is checked before anything is written.
			InfragisticsSerializer.VerifyCanSeek(stream);

			SerializationFactories.EnsureRegistered();

			// Create serialization object.
			int count = this.Table.Count;
			// Entries are written as "Count" followed by "0" to "count-1". A null link ref is
			// stored as a null value, because the sentinel key is not a string.
			ObjectStreamer obj = new ObjectStreamer("Infragistics.Win", count + 2);

			// Add properties to serializer.
			IDictionary dictionary = obj.Dictionary;

			dictionary.Add("Count", count);

			int i = 0;
			foreach (DictionaryEntry entry in this.Table )
			{
				string value = entry.Key as String;
				dictionary.Add(i.ToString(CultureInfo.InvariantCulture), value);
				i++;
			}

			StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
			InfragisticsSerializer.Serialize(stream, obj, context); 
		}

		/// <summary>
		/// Deserializes the <see cref="VisitedLinksCollection"/> from a stream
		/// </summary>
		/// <param name="stream">The stream from which to deserialize.</param>
		public void LoadFromBinary( Stream stream )
		{
			if ( null == stream )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_39" ), 
                    SR.GetString( "LE_V2_Exception_40" ) );
			
			this.LoadHelper( stream );
		}

		/// <summary>
		/// Deserializes the <see cref="VisitedLinksCollection"/> from the specified file
		/// </summary>
		/// <param name="filename">The name of the file from which to deserialize.</param>
		public void LoadFromBinary( string filename )
		{
			// Open file.
			FileStream stream = new FileStream( filename, FileMode.Open, FileAccess.Read );

			try
			{
				this.LoadFromBinary( stream );
			}
			finally
			{
				// Close the file.
				stream.Close();
			}
		}

		private void LoadHelper( Stream stream )
		{
			SerializationFactories.EnsureRegistered();

			ObjectStreamer obj;

			// Support loading of data saved in the older format.
			// 
			bool isNewFormat = InfragisticsSerializer.IsNewFormat( stream );
			if ( isNewFormat )
				obj = InfragisticsSerializer.Deserialize<ObjectStreamer>( stream );
			else
				obj = LegacyFormatLoader.Deserialize<ObjectStreamer>( stream );

			// Loading replaces the current contents instead of merging with them.
			this.Clear();

			object countObj = obj.GetValue("Count");
            // A missing "Count" entry means the older layout, which stored the whole Hashtable
            // under "Table".
            if (countObj is int)
            {
                int countInt = (int)countObj;

            for ( int i = 0; i < countInt; i++ )
            {
                object value = obj.GetValue( i.ToString( CultureInfo.InvariantCulture ) );
                this.Add( value as string );
            }
            }
            else
            {
                object value = obj.GetValue("Table");
                Hashtable hashTable = value as Hashtable;
                if (hashTable != null)
                {
                    foreach (DictionaryEntry entry in hashTable)
                    {
                        this.Add(entry.Key as string);
                    }
                }
        }
		}
		#endregion // SaveAsBinary/LoadFromBinary
	}
}
