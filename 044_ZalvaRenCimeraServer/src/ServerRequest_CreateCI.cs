/*
 * Defines serializable create, update and delete requests for CI objects. Create and update expose
 * their result field through IServerRequestCreate or IServerRequestUpdate, and delete exposes its
 * upper-cased ID through IServerRequestDelete.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_CreateCI : ServerRequest, IServerRequestCreate
	{
		public CIObject CIToCreate;
		public CIObject CICreated;

		/// <summary>
		/// The ref parameter is only read here; the caller's variable is never reassigned.
		/// </summary>
		public ServerRequest_CreateCI(ref CIObject rzCIToCreate)
		{
			CIToCreate = rzCIToCreate;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdatePlusNAK;
		}

		CimeraObject IServerRequestCreate.NewObject
		{
			// Returns CICreated, not CIToCreate, so it is null until CICreated is set.
			get { return CICreated; }
		}
	}

	[Serializable]
	public class ServerRequest_UpdateCI : ServerRequest, IServerRequestUpdate
	{
		public CIObject CIToUpdate;
		public CIObject UpdatedCI;

		public ServerRequest_UpdateCI(ref CIObject rzCIToUpdate)
		{
			CIToUpdate = rzCIToUpdate;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdatePlusNAK;
		}

		CimeraObject IServerRequestUpdate.UpdatedObject
		{
			get { return UpdatedCI; }
		}
	}

	[Serializable]
	public class ServerRequest_UpdateCI_Silent : ServerRequest_UpdateCI
	{
		/// <summary>
		/// Adds no members: it keeps its base's fields and update lock level and differs from the
		/// base only by its type.
		/// </summary>
		public ServerRequest_UpdateCI_Silent(ref CIObject rzCIToUpdate) : base(ref rzCIToUpdate)
		{}
	}


	[Serializable]
	public class ServerRequest_DeleteCI : ServerRequest, IServerRequestDelete
	{
		public string CIObjectID;

		public ServerRequest_DeleteCI(ref string rstrCIObjID)
		{
			CIObjectID = rstrCIObjID.ToUpper();
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate;
		}

		string IServerRequestDelete.DeletedObjectID
		{
			get { return CIObjectID; }
		}
	}
}
