/*
 * Two Read-level requests that produce a new CI object. One builds it from upper-cased bucket and
 * type IDs, the other from a CI to copy, and the results go in NewCI or CopiedCI, which are null
 * at construction.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_GetNewCI : ServerRequest
	{
		public string BucketObjID;
		public string TypeObjID;
		public CIObject NewCI;

		public ServerRequest_GetNewCI(string rstrBucketObjID, string rstrTypeObjID)
		{
			// If either ID is null, this throws NullReferenceException.
			BucketObjID = rstrBucketObjID.ToUpper();
			TypeObjID = rstrTypeObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}


	[Serializable]
	public class ServerRequest_GetNewCopiedCI : ServerRequest
	{
		public CIObject CIObjectToCopy;
		public CIObject CopiedCI;

		public ServerRequest_GetNewCopiedCI(CIObject rzCIObjectToCopy)
		{
			CIObjectToCopy = rzCIObjectToCopy;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}
}
