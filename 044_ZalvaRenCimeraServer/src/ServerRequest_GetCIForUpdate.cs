/*
 * Asks, with Read access, for a CI by its upper-cased ID and optionally for its linked items. CI
 * and LinkedItems start null.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_GetCIForUpdate : ServerRequest
	{
		private string mstrCIObjID;
		public CIObject CI;
		public bool LinkedItemsRequired;
		public LiveObjects LinkedItems;

		public ServerRequest_GetCIForUpdate(string rstrObjID)
		{
			mstrCIObjID = rstrObjID.ToUpper();
			// This constructor gives the same result as calling the two-argument one with false.
			LinkedItemsRequired = false;
		}

		public ServerRequest_GetCIForUpdate(string rstrObjID, bool rblnLinkedItemsRequired)
		{
			mstrCIObjID = rstrObjID.ToUpper();
			LinkedItemsRequired = rblnLinkedItemsRequired;
		}

		public string CIObjectID {get {return mstrCIObjID;}}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.Read;
		}
	}
}
