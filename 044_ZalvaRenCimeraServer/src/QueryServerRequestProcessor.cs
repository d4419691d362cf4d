using System;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server
{
	/// <summary>Fills the read requests of a request list from the data manager: queries, new and
	/// copied CIs, CIs for update, read-only CIs and bandwidth tests. Any other request gets CIM002.
	/// Each request's errors go to rzErr and the next request is still processed.</summary>
	public class QueryServerRequestProcessor : IProcessQueryServerRequests
	{
		public int ProcessRequests(
				ICimeraDataManager riDataManager, ServerRequestList rzServerRequests,
				ReadPermittedBucketsAndItemTypes rzReadPermittedBucketsAndItemTypes,
				LiveObjects rzObjectBucket, ExitData rzExitData,
				ErrorInfo rzErr)
		{
			for (int lintX = 0; lintX < rzServerRequests.Count; lintX++)
			{
				ServerRequest lzRequest = rzServerRequests[lintX];
				try
				{
					ProcessRequest(riDataManager, lzRequest, rzReadPermittedBucketsAndItemTypes, rzObjectBucket, rzErr);
				}
				catch (Exception e)
				{
					rzErr.Add(CimeraError.CIM004("QueryServerRequestProcessor processing " + lzRequest.GetType().Name, e));
				}
			}
			return rzErr.RC;
		}

		private void ProcessRequest(ICimeraDataManager riDataManager, ServerRequest rzRequest,
				ReadPermittedBucketsAndItemTypes rzReadPermitted, LiveObjects rzObjectBucket, ErrorInfo rzErr)
		{
			if (rzRequest is ServerRequest_Query)
			{
				ServerRequest_Query lzQuery = (ServerRequest_Query)rzRequest;
				if (!(lzQuery.Query is CIQuery))
				{
					rzErr.Add(CimeraError.CIM002(lzQuery.Query));
					return;
				}
				LiveObjects lzResults = null;
				if (riDataManager.Query((CIQuery)lzQuery.Query, rzReadPermitted, ref lzResults, rzErr) > 4) return;
				lzQuery.Results = lzResults;
				lzQuery.CIStems = new LiveObjects();	// the data manager keeps no version stems
				rzObjectBucket.AddIfNotPresent(lzResults);
			}
			else if (rzRequest is ServerRequest_GetNewCI)
			{
				ServerRequest_GetNewCI lzGetNewCI = (ServerRequest_GetNewCI)rzRequest;
				riDataManager.GetNewCI(lzGetNewCI.BucketObjID, lzGetNewCI.TypeObjID, ref lzGetNewCI.NewCI, rzErr);
			}
			else if (rzRequest is ServerRequest_GetNewCopiedCI)
			{
				ServerRequest_GetNewCopiedCI lzGetCopy = (ServerRequest_GetNewCopiedCI)rzRequest;
				CIObject lzSource = lzGetCopy.CIObjectToCopy;
				CIObject lzCopy = null;
				if (riDataManager.GetNewCI(lzSource.BucketObjID, lzSource.TypeObjID, ref lzCopy, rzErr) > 4) return;
				lzCopy.Fields = lzSource.Clone().Fields;
				lzGetCopy.CopiedCI = lzCopy;
			}
			else if (rzRequest is ServerRequest_GetCIForUpdate)
			{
				ServerRequest_GetCIForUpdate lzGetForUpdate = (ServerRequest_GetCIForUpdate)rzRequest;
				if (riDataManager.GetCI(lzGetForUpdate.CIObjectID, ref lzGetForUpdate.CI, rzErr) > 4) return;
				if (lzGetForUpdate.LinkedItemsRequired)
					lzGetForUpdate.LinkedItems = new LiveObjects();	// the data manager keeps no links
			}
			else if (rzRequest is ServerRequest_GetReadOnlyCI)
			{
				ServerRequest_GetReadOnlyCI lzGetReadOnly = (ServerRequest_GetReadOnlyCI)rzRequest;
				CIObject lzCI = null;
				if (riDataManager.GetCI(lzGetReadOnly.ID, ref lzCI, rzErr) > 4) return;
				if (rzReadPermitted == null || !rzReadPermitted[lzCI.BucketObjID, lzCI.TypeObjID])
				{
					rzErr.Add(CimeraError.CIM003("CI", lzGetReadOnly.ID));	// not readable by this user
					return;
				}
				lzGetReadOnly.CI = lzCI;
				if (lzGetReadOnly.LinkedItemsRequired)
					lzGetReadOnly.LinkedItems = new LiveObjects();	// the data manager keeps no links
			}
			else if (rzRequest is ServerRequest_BandWidthTest)
			{
				((ServerRequest_BandWidthTest)rzRequest).BuildReturnString();
			}
			else
				rzErr.Add(CimeraError.CIM002(rzRequest));
		}
	}
}
