using System;
using System.Data;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>
	/// Creating a data source declares ExclusiveUpdate, while updating and deleting one declare
	/// only SharedUpdate.
	/// </summary>
	[Serializable]
	public class ServerRequest_CreateExternalDataSource : ServerRequest, IServerRequestCreate
	{
		public ExternalDataSource ExternalDataSource;

		/// <summary>
		/// The ref argument is only read, so the caller's variable is unchanged.
		/// </summary>
		public ServerRequest_CreateExternalDataSource(ref ExternalDataSource rzDataSource) {ExternalDataSource = rzDataSource;}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.ExclusiveUpdate;}

		CimeraObject IServerRequestCreate.NewObject
		{
			get { return ExternalDataSource; }
		}
	}

	[Serializable]
	public class ServerRequest_UpdateExternalDataSource : ServerRequest, IServerRequestUpdate
	{
		public ExternalDataSource ExternalDataSource;

		public ServerRequest_UpdateExternalDataSource(ref ExternalDataSource rzDataSource)
		{
			ExternalDataSource = rzDataSource;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.SharedUpdate;}

		CimeraObject IServerRequestUpdate.UpdatedObject
		{
			get { return ExternalDataSource; }
		}
	}

	[Serializable]
	public class ServerRequest_DeleteExternalDataSource : ServerRequest, IServerRequestDelete
	{
		public string ObjectID;

		public ServerRequest_DeleteExternalDataSource(string rstrObjID) {ObjectID = rstrObjID.ToUpper();}

		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.SharedUpdate;}

		string IServerRequestDelete.DeletedObjectID
		{
			get { return ObjectID; }
		}
	}

	[Serializable]
	public class ServerRequest_ReconcileExternalDataSource : ServerRequest
	{
		public string ObjectID;

		public ServerRequest_ReconcileExternalDataSource(string rstrObjID) {ObjectID = rstrObjID.ToUpper();}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.SharedUpdate_LocalLockingAndTransaction; // strategy is to gather all data required, then lock the CI(V) needed and so end with the shortest lock time - so do own locking within the server call
		}
	}

	/// <summary>
	/// Runs the given connection string and SQL without a stored data source, and declares no
	/// database access. Results stays null until set.
	/// </summary>
	[Serializable]
	public class ServerRequest_TestExternalDataSource : ServerRequest
	{
		public ExternalDataSource.DataSourceType DataSourceType;
		public string ConnectionString;
		public string SQL;
		/// <summary>
		/// Passed with TimeZoneIndex so the test can run against the same last-run point a stored
		/// source would use.
		/// </summary>
		public CimeraDateTime LastSuccessfulRunUTC;
		public int TimeZoneIndex;
		public DataSet Results;
		
		public ServerRequest_TestExternalDataSource(ExternalDataSource.DataSourceType rzDataSourceType, string rstrConnString, string rstrSQL, CimeraDateTime rzLastSuccessfulRunUTC, int rintTimeZoneIndex)
		{
			DataSourceType = rzDataSourceType;
			ConnectionString = rstrConnString;
			SQL = rstrSQL;
			LastSuccessfulRunUTC = rzLastSuccessfulRunUTC;
			TimeZoneIndex = rintTimeZoneIndex;
		}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.None;}
	}

	[Serializable]
	public class ServerRequest_TestExternalDataSourceConnection : ServerRequest
	{ // performed on server side to avoid firewall overpositive from client giving false negative when connecting server side

		public ExternalDataSource.DataSourceType DataSourceType;
		public string ConnectionString;
		
		public ServerRequest_TestExternalDataSourceConnection(ExternalDataSource.DataSourceType rzDataSourceType, string rstrConnString)
		{
			DataSourceType = rzDataSourceType;
			ConnectionString = rstrConnString;
		}

		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.None;}
	}
}
