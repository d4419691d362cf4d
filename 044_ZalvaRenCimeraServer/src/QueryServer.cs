using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>The query server the Cimera Query Server service publishes (SingleCall, at
	/// CimeraQueryServer.rem): it hands a request list to the query request processor with the
	/// data manager of the DB instance named by rzDBInfo.</summary>
	public class QueryServer : MarshalByRefObject, IQueryServer
	{
		public string Test()
		{
			return "Hello";
		}

		public int ProcessRequests(
			ref SecurityToken rzSecurityToken,
			ref DBInfo rzDBInfo,
			ref ServerRequestList rzServerRequests,
			ReadPermittedBucketsAndItemTypes rzReadPermittedBucketsAndItemTypes,
			ref LiveObjects rzObjectBucket,
			ref CimeraStatus rzStatus,
			ref ErrorInfo rzErr)
		{
			if (rzErr == null) rzErr = new ErrorInfo();
			if (rzObjectBucket == null) rzObjectBucket = new LiveObjects();
			try
			{
				ICimeraDataManager liDataManager = CimeraDataManager.GetDataManager(rzDBInfo, rzErr);
				if (liDataManager == null) return rzErr.RC;

				IProcessQueryServerRequests liProcessor = new QueryServerRequestProcessor();
				liProcessor.ProcessRequests(liDataManager, rzServerRequests, rzReadPermittedBucketsAndItemTypes,
					rzObjectBucket, new ExitData(), rzErr);
				rzStatus = new CimeraStatus(rzDBInfo.DBID, liDataManager.Status);
			}
			catch (Exception e)
			{
				rzErr.Add(CimeraError.CIM004("QueryServer::ProcessRequests", e));
			}
			return rzErr.RC;
		}
	}
}
