using System;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public abstract class ServerRequest
	{
		/// <summary>
		/// The levels run from no database access up to an exclusive lock. Each request picks the
		/// lightest level that covers its work.
		/// </summary>
		public enum DBAccessLevel
		{
			None,	// no access used/needed, eg getting version number
			Read,	// read access only; used for request not related to specific objects, eg a search
			SharedUpdate_LocalLockingAndTransaction,	// shared lock controlled locally within the call that needs
			SharedUpdate,	// acquires a shared lock at thee start of a database access function (if not already established) and releases at end
			SharedUpdatePlusNAK,	// create/edit objects (no impact on others)
			ExclusiveUpdate,	// create/delete objects
		}

		/// <summary>
		/// Every concrete request must override this. Its result is the lock level the request
		/// declares for its database work.
		/// </summary>
		public abstract DBAccessLevel DBAccessRequired();
	}

	/// <summary>
	/// Adds no members. Deriving from it only marks a request as needing the full candidate scan
	/// described below.
	/// </summary>
	[Serializable]
	public abstract class QueryServerRequest : ServerRequest
	{ // should use this class for request types in which we need a bullet proof guarantee that we will scan all objects that match the query and that no object is missed
	  // because of object creation or/and object deletion that happens while doing the query - approach is effectuvely to create a list of object ids of *candidate* objects
	  // with no searching, perform actual search through these objects and through objects created since the search method/index was initiated
	}

	/// <summary>
	/// Adds no members. It marks requests whose candidate list comes from the background index.
	/// </summary>
	[Serializable]
	public abstract class IndexQueryServerRequest : ServerRequest
	{ // similar to QueryServerRequest, but the work of building the list of candidate object IDs, that needs to be scanned, comes from at index built by a background thread
	  // we can no longer use DataReaders to build up the list of objects, so instead create an ArrayList (or StringList) of object IDs from the index - still need to scan objects
	  // created since the start of the search - remove all deleded objets as we find them - and also remove any objects that are not yet finished building
	  // si this may be unchanged object in the list and an object added since the search started
	}
}
