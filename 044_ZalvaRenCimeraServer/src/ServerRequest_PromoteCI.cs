/*
 * Carries an upper-cased CI ID and two state names kept as given, and asks for SharedUpdate
 * access. Through IServerRequestUpdate it exposes PromotedCI, which is null until set.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_PromoteCI : ServerRequest, IServerRequestUpdate
	{
		public string CIObjectID;
		public string FromState;
		public string ToState;
		public CIObject PromotedCI;

		public ServerRequest_PromoteCI(string rstrCIObjID, string rstrFromState, string rstrToState)
		{
			CIObjectID = rstrCIObjID.ToUpper();
			FromState = rstrFromState;
			ToState = rstrToState;
		}
		
		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate;
		}

		CimeraObject IServerRequestUpdate.UpdatedObject
		{
			get { return PromotedCI; }
		}
	}
}
