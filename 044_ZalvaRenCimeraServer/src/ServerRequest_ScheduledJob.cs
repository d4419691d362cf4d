/*
 * Defines serializable requests for scheduled jobs and the extract database: create, update and
 * delete of a job, listing and reading a job's log files, and extract database maintenance
 * actions. Create asks for SharedUpdatePlusNAK, update and delete ask for SharedUpdate, and the
 * log and extract requests ask for None. Job IDs are upper-cased on construction, while log file
 * names and table prefixes are kept as given. No constructor here sets the result fields LogFiles,
 * LogFileData, LogData or ExtractDBSchema.
 */
using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	[Serializable]
	public class ServerRequest_CreateScheduledJob : ServerRequest, IServerRequestCreate
	{
		public ScheduledJob ScheduledJob;

		public ServerRequest_CreateScheduledJob(ref ScheduledJob rzJob) {ScheduledJob = rzJob;}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.SharedUpdatePlusNAK;}

		CimeraObject IServerRequestCreate.NewObject
		{
			// Returns the same job passed to the constructor, so the create interface sees the
			// input object rather than a separate result.
			get { return ScheduledJob; }
		}
	}

	[Serializable]
	public class ServerRequest_UpdateScheduledJob : ServerRequest, IServerRequestUpdate
	{
		public ScheduledJob ScheduledJob;

		public ServerRequest_UpdateScheduledJob(ref ScheduledJob rzJob) {ScheduledJob = rzJob;}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.SharedUpdate;}

		CimeraObject IServerRequestUpdate.UpdatedObject
		{
			get { return ScheduledJob; }
		}
	}

	[Serializable]
	public class ServerRequest_DeleteScheduledJob : ServerRequest, IServerRequestDelete
	{
		public string ObjectID;

		public ServerRequest_DeleteScheduledJob(string rstrObjID) {ObjectID = rstrObjID.ToUpper();}

		// all services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.SharedUpdate;}

		string IServerRequestDelete.DeletedObjectID { get {return ObjectID;}}
	}

	[Serializable]
	public class ServerRequest_GetScheduledJobLogsList : ServerRequest
	{
		public string JobObjectID;
		public Strings LogFiles;

		/// <summary>
		/// LogFiles starts null. The only input is the job ID, and it is upper-cased, so a null ID
		/// throws here.
		/// </summary>
		public ServerRequest_GetScheduledJobLogsList(string rstrJobObjID) {JobObjectID = rstrJobObjID.ToUpper();}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.None;}
	}

	[Serializable]
	public class ServerRequest_GetScheduledJobLogData : ServerRequest
	{
		public string JobObjectID;
		public string LogFileName;
		public string LogFileData;

		public ServerRequest_GetScheduledJobLogData(string rstrJobObjID, string rstrLogFileName)
		{
			JobObjectID = rstrJobObjID.ToUpper();
			LogFileName = rstrLogFileName;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired() {return DBAccessLevel.None;}
	}

	[Serializable]
	public class ServerRequest_ExtractDatabaseMaintenance : ServerRequest
	{
		public string TablePrefix;
		public string LogData;
		public enum eExtractDataBaseAction {DropAllExtractTables, CreateExtractDB, GetSchemaFromExtractDatabase, ApplyUpdates, GetLogData, GetSchemaFromMetaData}
		public eExtractDataBaseAction eExtractDBAction;
		public string ExtractDBSchema;

		/// <summary>
		/// Both inputs are stored as given; the prefix is neither upper-cased nor checked.
		/// </summary>
		public ServerRequest_ExtractDatabaseMaintenance(string rstrTablePrefix, eExtractDataBaseAction reExtractDBAction)
		{
			TablePrefix = rstrTablePrefix;
			eExtractDBAction = reExtractDBAction;
		}

		/// <summary>
		/// Maps the action to a display label; for example, ApplyUpdates gives "Apply Updates". An
		/// enum value outside the six named ones matches no case and returns null.
		/// </summary>
		public string TextDescription()
		{
			string strDescription = null;
			switch (eExtractDBAction)
			{
				case eExtractDataBaseAction.CreateExtractDB                : strDescription = "Create";             break;
				case eExtractDataBaseAction.DropAllExtractTables           : strDescription = "Drop Tables";        break;
				case eExtractDataBaseAction.GetSchemaFromExtractDatabase   : strDescription = "Extract Database Schema Request"; break;
				case eExtractDataBaseAction.ApplyUpdates                   : strDescription = "Apply Updates";      break;
				case eExtractDataBaseAction.GetLogData                     : strDescription = "Get Log Data";       break;
				case eExtractDataBaseAction.GetSchemaFromMetaData          : strDescription = "Get Schema From Metadata";       break;
			}
			return strDescription;
		}

		// services related to needed lock level
		public override DBAccessLevel DBAccessRequired()
		{
			return DBAccessLevel.None;
		}
	}
}
