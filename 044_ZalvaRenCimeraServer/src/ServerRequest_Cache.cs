/*
 * Defines serializable requests for cache objects, item specs, custom email and number allocation.
 * Each constructor stores the caller's inputs in public fields, and each class overrides
 * DBAccessRequired to state its lock level. Create, update and delete of a cache object ask for
 * ExclusiveUpdate, while the item-spec update and email ask for SharedUpdate and number allocation
 * asks for SharedUpdatePlusNAK. Fields the constructor does not set, such as the three update
 * counts and NextAvailableNumber, stay at 0 until they are set after construction.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_CreateCacheObject : ServerRequest
	{
		public CacheObject NewCacheObject;

		public ServerRequest_CreateCacheObject(CacheObject rzNewCacheObject)
		{
			NewCacheObject = rzNewCacheObject;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}

	[Serializable]
	public class ServerRequest_UpdateCacheObject : ServerRequest
	{
		public CacheObject UpdatedCacheObject;

		public ServerRequest_UpdateCacheObject(CacheObject rzUpdatedCacheObject)
		{
			UpdatedCacheObject = rzUpdatedCacheObject;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}

	[Serializable]
	public class ServerRequest_UpdateObjectSpecForItemsOfItemType : ServerRequest
	{
		public KeyList ItemTypeObjIDs;
		public bool UpdateCIorStem;
		public bool UpdateCIV;
		public int NumberOfCIItemsUpdated;
		public int NumberOfCIStemsUpdated;
		public int NumberOfVersionsUpdated;

		public ServerRequest_UpdateObjectSpecForItemsOfItemType(KeyList rzItemTypeObjIDs, bool rblnUpdateCIorStem, bool rblnUpdateCIV)
		{
			ItemTypeObjIDs = rzItemTypeObjIDs;
			UpdateCIorStem = rblnUpdateCIorStem;
			UpdateCIV = rblnUpdateCIV;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate;
		}
	}

	#region ServerRequest_EmailCustomRequest - request CimeraServer to send email as part of After Action execution
	[Serializable]
	public class ServerRequest_EmailCustomRequest : ServerRequest
	{

		public CimeraMailMessage CimeraMailMessage;

		public ServerRequest_EmailCustomRequest(CimeraMailMessage rzCimeraMailMessage)
		{
			CimeraMailMessage = rzCimeraMailMessage;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate;
		}
	}
	#endregion

	[Serializable]
	public class ServerRequest_DeleteCacheObject : ServerRequest
	{
		public string CacheObjectID;

		public ServerRequest_DeleteCacheObject (string rstrCacheObjID)
		{
			// The ID is stored upper-cased, so "ab1" becomes "AB1". A null ID throws
			// NullReferenceException here, at construction.
			CacheObjectID = rstrCacheObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.ExclusiveUpdate;
		}
	}

	[Serializable]
	public class ServerRequest_GetNextAvailableNumber : ServerRequest
	{
		/// <summary>
		/// Left at 0 by the constructor; only KeyName is an input.
		/// </summary>
		public int NextAvailableNumber;
		public string KeyName;

		public ServerRequest_GetNextAvailableNumber(string rstrKeyName)
		{
			KeyName = rstrKeyName;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdatePlusNAK;
		}
	}
}
