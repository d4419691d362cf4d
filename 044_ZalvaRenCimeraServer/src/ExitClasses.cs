using System;

using ZalvaRen.Cimera.Common;
using ge_AccessLevel = ZalvaRen.Cimera.Common.ge_AccessLevel;
using ge_CIDetail = ZalvaRen.Cimera.Common.ge_CIDetail;
using CimeraObjectBucket = ZalvaRen.Cimera.Common.LiveObjects;

namespace ZalvaRen.Cimera.Server
{
	#region Class: ExitClasses
	/// <summary>A set of services encapsulating the interface between the Request Server and the Exit framework.</summary>	
	public class ExitClasses
	{
		#region Public Shared Subroutines
		/// <summary>Facilitates an optional exit routine's ability to programmatically send
		/// a request for a single CI.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rstrObjID">The ID of the object to retrieve.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks>This is an overload of Exit_ProcessRequest_GetItem().</remarks>
		public static int Exit_ProcessRequest_GetItem(ref ExitArgs rzArgs, string rstrObjID, ge_CIDetail reRequiredCIDetail,
								ge_CIDetail reRequiredCIVDetail, ge_CIDetail reRequiredCIVersionStemDetail,
								RelatedQueryParametersCollection rzRelatedQueryParametersCollection,
								ref LiveObjects rzQueryResults,
								ref LiveObjects rzCIStems)
		{
			// The single ID is wrapped in a one-element KeyList so both overloads share one query
			// path and the same empty-list and error handling.
			return Exit_ProcessRequest_GetItems(ref rzArgs, new KeyList(rstrObjID), reRequiredCIDetail, reRequiredCIVDetail, 
								reRequiredCIVersionStemDetail,
								rzRelatedQueryParametersCollection,
								ref rzQueryResults,
								ref rzCIStems );
		}//eof overload method Exit_ProcessRequest_GetItem

		/// <summary>Facilitates an optional exit routine's ability to programmatically send
		/// a request for specific CIs.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rzObjIDs">A list of IDs of the objects to retrieve.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks>This is an overload of Exit_ProcessRequest_GetItems().</remarks>
		public static int Exit_ProcessRequest_GetItems( ref ExitArgs rzArgs, KeyList rzObjIDs, 
								ge_CIDetail reRequiredCIDetail,
								ge_CIDetail reRequiredCIVDetail, ge_CIDetail reRequiredCIVersionStemDetail,
								RelatedQueryParametersCollection rzRelatedQueryParametersCollection,
								ref LiveObjects rzQueryResults,
								ref LiveObjects rzCIStems)
		{
			int lintResult;	

			CIQuery lzCIQuery;
			QueryCondition lzQueryCondition;

			// An empty or null ID list sends no request at all; both out lists come back empty
			// rather than null, so callers can iterate them without a null check.
			if ( rzObjIDs == null || rzObjIDs.Count == 0 )
			{
				rzQueryResults = new LiveObjects();
				rzCIStems = new LiveObjects();
				return 0;
			}//eof if no objids

			// The IDs are matched with one IsInSet condition on the object-ID field, so any number
			// of IDs costs a single query request instead of one per ID.
			lzQueryCondition = 
					new QueryCondition( "FLD:A$CIOBJID", 
										QueryCondition.QueryOperator.IsInSet,
										rzObjIDs);
					
			lzCIQuery = new CIQuery( CIObject.CIObjectType.TLiveObjects, 
									reRequiredCIDetail,
									reRequiredCIVDetail, reRequiredCIVersionStemDetail,
									lzQueryCondition );

            // Results above 4 count as failure here; 4 or below, such as a warning, falls through
            // and is reported as 0 to the caller.
            try
            {
                lintResult = Exit_ProcessRequest_Query(ref rzArgs, lzCIQuery, rzRelatedQueryParametersCollection, ref rzQueryResults, ref rzCIStems);
                if (lintResult > 4)
                {
                    // Diagnostics is appended to, not replaced, so the text already written by
                    // Exit_ProcessRequest_Query and Exit_ProcessRequest stays in front of this
                    // line.
                    rzArgs.ExitMessage.Diagnostics += "\r\nError in ExitClasses::Exit_ProcessRequest_GetItems";
                    return lintResult;
                }//eof if could not return single item

            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in ExitClasses::Exit_ProcessRequest_GetItems";
                rzArgs.ExitMessage.Diagnostics = e.ToString();
                // 12 is the code every helper in this class returns for an exception caught
                // locally; the exception text goes to Diagnostics and replaces anything already
                // there.
                return 12;
            }//eof Catch

			return	0;
		}//eof overload method Exit_ProcessRequest_GetItems

		/// <summary>Facilitates an optional exit routine's ability to programmatically send
		/// a Query request.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rzQuery">The query to execute (make sure all the detail levels are appropriately
		///		set).</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks>This is a wrapper around Exit_ProcessRequest_Query, without the parameter
		/// for related objects.</remarks>
		public static int Exit_ProcessRequest_Query(ref ExitArgs rzArgs, Query rzQuery, ref LiveObjects rzQueryResults)
		{
			// The query sends null related-query parameters, and the CI stems it gets back are
			// thrown away.
			LiveObjects lzCIStems = null;
			return Exit_ProcessRequest_Query( ref rzArgs, rzQuery, null, ref rzQueryResults, ref lzCIStems);
		}


		/// <summary>Facilitates an optional exit routine's ability to programmatically send
		/// a Query request.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rzQuery">The query to execute (make sure all the detail levels are appropriately
		///		set).</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		public static int Exit_ProcessRequest_Query( ref ExitArgs rzArgs, 
				Query rzQuery,
				RelatedQueryParametersCollection rzRelatedQueryParametersCollection,				
				ref LiveObjects rzQueryResults,
				ref LiveObjects rzCIStems
				 )
		{
			int lintResult;	
			ServerRequest_Query			lzServerRequest;
			ServerRequestList			lzServerRequestList;

            try
            {
                // The query is wrapped in a one-element request list, so the results are always
                // read back from index 0 after processing.
                lzServerRequest = new ServerRequest_Query(rzQuery, rzRelatedQueryParametersCollection);
                lzServerRequestList = new ServerRequestList(lzServerRequest);

                ReasonInfo lzReason = null;
                lintResult = Exit_ProcessRequest(ref rzArgs, ref lzServerRequestList, ref lzReason);
                if (lintResult > 4)
                {
                    rzArgs.ExitMessage.Diagnostics += "\r\nError in ExitClasses::Exit_ProcessRequest_Query";
                    return lintResult;
                }//eof if could not return single item
                // Results are read only when the code is 4 or below; on a higher code the ref
                // outputs keep whatever the caller passed in.
                rzQueryResults = ((ServerRequest_Query)lzServerRequestList[0]).Results;
                rzCIStems = ((ServerRequest_Query)lzServerRequestList[0]).CIStems;
                // Assigning to this by-value parameter changes only the local copy, so the caller
                // never sees the returned collection.
                rzRelatedQueryParametersCollection = ((ServerRequest_Query)lzServerRequestList[0]).RelatedQueryParametersCollection;

                // Unlike the GetItems wrapper, this returns the actual code, so a warning of 1 to
                // 4 reaches the caller unchanged.
                return lintResult;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in ExitClasses::Exit_ProcessRequest_Query";
                rzArgs.ExitMessage.Diagnostics = e.ToString();
                return 12;
            }//eof Catch

		}//eof method Exit_ProcessRequest_Query

		/// <summary>Facilitates an optional exit routine's ability to programmatically send
		/// a request for a CI for Update.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rstrObjID">The object id of the CI to get for updating.</param>
		/// <param name="rzCI">The CI returned by the server.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		public static int Exit_ProcessRequest_GetCIForUpdate( ref ExitArgs rzArgs, string rstrObjID, ref CIObject rzCI )
		{
			int								lintResult;	
			ServerRequest_GetCIForUpdate	lzServerRequest;
			ServerRequestList				lzServerRequestList;

            try
            {
                lzServerRequest = new ServerRequest_GetCIForUpdate(rstrObjID);
                lzServerRequestList = new ServerRequestList();
                lzServerRequestList.Add(lzServerRequest);

                // No extra reason is passed; the reason already in the exit arguments is the only
                // one merged into the request.
                ReasonInfo lzReason = null;
                lintResult = Exit_ProcessRequest(ref rzArgs, ref lzServerRequestList, ref lzReason);
                if (lintResult > 4)
                {
                    rzArgs.ExitMessage.Diagnostics += "\r\nError in ExitClasses::Exit_ProcessRequest_GetCIForUpdate. CI=" + rstrObjID;
                    return lintResult;
                }//eof if could not return single item

                // ----- Copy the CI object back out as the detailed object.
                rzCI = ((ServerRequest_GetCIForUpdate)lzServerRequestList[0]).CI;

                // Codes 1 to 4 from the request processor are flattened to 0 here, so the caller
                // cannot tell a warning from a clean success.
                return 0;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in ExitClasses::Exit_ProcessRequest_GetCIForUpdate getting CI ForUpdate. CI=" + rstrObjID;
                rzArgs.ExitMessage.Diagnostics = e.ToString();
                return 12;
            }//eof Catch

		}//eof overload method Exit_ProcessRequest_GetCIForUpdate
		
		/// <summary> Promotes a CI the next state, according to Design Mandates. </summary>
		/// <param name="rzArgs">
		/// The information passed to the calling exit routine from the 
		///		Cimera Server.
		///	</param>
		/// <param name="rstrCIToPromoteObjID">The object id of the CI to promote.</param>
		/// <param name="rstrFromState">
		///	The current CIState of the CI being promoted. This parameter can be Nothing.
		///	</param>
		/// <param name="rstrToState">
		///	The desired future CIState of the CI being promoted. This parameter can be Nothing.
		///	</param>
		/// <param name="rzReason">(optional through null) The reason for the promotion.</param>
		/// <param name="rzPromotedCI">The promoted CI returned by the server.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks> All Cimera Design Mandates will be respected. The following ConfigItemKeys
		/// locations must be set upon calling Promote: <br/> &nbsp 1. The object id of the 
		/// CI to Promote. <br/> &nbsp 2. Both the CIState to Promote from and to.</remarks>
		public static int Exit_ProcessRequest_PromoteCI( ref ExitArgs rzArgs, 
				string rstrCIToPromoteObjID, string rstrFromState, string rstrToState, 
				ref ReasonInfo rzReason, ref CIObject rzPromotedCI )
		{
			int						lintResult;	
			ServerRequest_PromoteCI	lzServerRequest;
			ServerRequestList		lzServerRequestList;

            try
            {
                lzServerRequest = new ServerRequest_PromoteCI(rstrCIToPromoteObjID, rstrFromState, rstrToState);
                lzServerRequestList = new ServerRequestList();
                lzServerRequestList.Add(lzServerRequest);

                // The caller's reason is merged with the reason already in the exit arguments
                // before the promote request is processed.
                lintResult = Exit_ProcessRequest(ref rzArgs, ref lzServerRequestList, ref rzReason);
                if (lintResult > 4)
                {
                    rzArgs.ExitMessage.Diagnostics += "\r\nError in ExitClasses::Exit_ProcessRequest_PromoteCI. CI being promoted:"
                                + rstrCIToPromoteObjID;
                    return lintResult;
                }//eof if could not return single item

                rzPromotedCI = ((ServerRequest_PromoteCI)lzServerRequestList[0]).PromotedCI;

                return 0;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in ExitClasses::Exit_ProcessRequest_PromoteCI promoting CI: " + rstrCIToPromoteObjID;
                rzArgs.ExitMessage.Diagnostics = e.ToString();
                return 12;
            }//eof Catch

		}//eof overload method Exit_ProcessRequest_PromoteCI

		/// <summary> Facilitates an optional exit routine's ability to programmatically send
		/// a request for an Update of a CI.
		/// </summary>
		/// <param name="rzArgs">
		/// The information passed to the calling exit routine from the 
		///		Cimera Server.
		///	</param>
		/// <param name="rzCIToUpdate">The CI to send to the server for updating.</param>
		/// <param name="rblnSilentUpdate">Pass True to accomplish a silent update, no change logging.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		public static int Exit_ProcessRequest_UpdateCI( ref ExitArgs rzArgs, 
				ref CIObject rzCIToUpdate, bool rblnSilentUpdate, ref ReasonInfo rzReason )
		{
			int lintResult;	
			string lstrSource = "";
			CIObject lzUpdatedCI;				
			ServerRequest				lzServerRequest;
			ServerRequestList			lzServerRequestList;

            try
            {
                // This label is built before any other step so the catch block can still name the
                // CI if the clone or the request fails.
                lstrSource = rzCIToUpdate.ToString() + " (" + rzCIToUpdate.ObjectID + ")";
                // The request works on a clone, so the caller's object is replaced only after the
                // server reports success.
                lzUpdatedCI = rzCIToUpdate.Clone();

                if (rblnSilentUpdate)
                    lzServerRequest = new ServerRequest_UpdateCI_Silent(ref lzUpdatedCI);
                else    //normal case
                    lzServerRequest = new ServerRequest_UpdateCI(ref lzUpdatedCI);

                lzServerRequestList = new ServerRequestList();
                lzServerRequestList.Add(lzServerRequest);

                lintResult = Exit_ProcessRequest(ref rzArgs, ref lzServerRequestList, ref rzReason);
                if (lintResult > 4)
                {
                    rzArgs.ExitMessage.Diagnostics += "\r\nError in ExitClasses::Exit_ProcessRequest_UpdateCI. Updating CI " + lstrSource;
                    return lintResult;
                }//eof if exception

                // ----- Copy the CI object back out as the detailed object.
                rzCIToUpdate = ((ServerRequest_UpdateCI)lzServerRequestList[0]).UpdatedCI;

                return 0;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in ExitClasses::Exit_ProcessRequest_UpdateCI. Updating "
                         + " CI " + lstrSource;
                rzArgs.ExitMessage.Diagnostics = e.ToString();
                return 12;
            }//eof Catch

		}//eof overload method Exit_ProcessRequest_UpdateCI

		/// <summary>Facilitates an optional exit routine's ability to return a request
		/// to the Request Server to be processed.</summary>
		/// <param name="rzArgs">
		/// The information passed to the calling exit routine from the 
		///		Cimera Server.
		///	</param>
		/// <param name="rzServerRequests">
		/// The requests to be processed by the server before control is
		///		returned to the calling class.
		///	</param>
		/// <param name="rzReason"> the reason for the update </param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks>This only supports pre-processing and post-processing exits.
		/// Exiting to custom Cimera Server methods is not supported via this interface.</remarks>
		private static int Exit_ProcessRequest(
				ref ExitArgs rzArgs, ref ServerRequestList rzServerRequests, 
				ref ReasonInfo rzReason)
		{
			// Only pre-processing and post-processing exit arguments are sent to a request
			// processor; any other ExitArgs type skips both branches and returns the fresh
			// ErrorInfo's RC as though the request had been processed.
			ErrorInfo lzErrorInfo;
			string lstrMethodName = "";
			UpdateServerPreProcExitArgs lzUpdateServerPreProcArgs;
			UpdateServerPostProcExitArgs lzUpdateServerPostProcArgs;

            try
            {
                lzErrorInfo = new ErrorInfo();

                if (rzArgs is UpdateServerPreProcExitArgs)
                {
                    lzUpdateServerPreProcArgs = (UpdateServerPreProcExitArgs)rzArgs;

                    lstrMethodName = "UpdateServerPreProcExitArgs";
                    lzUpdateServerPreProcArgs.RequestProcessor.ProcessRequests(
                                lzUpdateServerPreProcArgs.UserCreds,
                                lzUpdateServerPreProcArgs.SessionID,
                                lzUpdateServerPreProcArgs.CimeraDataManager,
                                rzServerRequests,
                                lzUpdateServerPreProcArgs.Notifications,
                                ReasonInfo.Merge(lzUpdateServerPreProcArgs.Reason, rzReason),
                                lzUpdateServerPreProcArgs.ObjectBucket,
                                lzUpdateServerPreProcArgs.ExitData,
                                lzErrorInfo);
                }
                else if (rzArgs is UpdateServerPostProcExitArgs)
                {
                    lzUpdateServerPostProcArgs = (UpdateServerPostProcExitArgs)rzArgs;

                    lstrMethodName = "UpdateServerPostProcExitArgs";
                    lzUpdateServerPostProcArgs.RequestProcessor.ProcessRequests(
                                lzUpdateServerPostProcArgs.UserCreds,
                                lzUpdateServerPostProcArgs.SessionID,
                                lzUpdateServerPostProcArgs.CimeraDataManager,
                                rzServerRequests,
                                lzUpdateServerPostProcArgs.Notifications,
                                ReasonInfo.Merge(lzUpdateServerPostProcArgs.Reason, rzReason),
                                lzUpdateServerPostProcArgs.ObjectBucket,
                                lzUpdateServerPostProcArgs.ExitData,
                                lzErrorInfo);
                }//eof the only two types of exit arguments supported in this context.

                // ----- Set the return code/exit message EVEN IF OK and check the process result.
                if (lzErrorInfo.RC > 0)
                {    // have an error.
                    rzArgs.ExitMessage.Text = "Error in Exit routine.";
                    rzArgs.ExitMessage.Diagnostics
                                = "Error in ExitClasses::Exit_ProcessRequests (" + lstrMethodName + ") calling Request Processor.\r\n"
                                    + lzErrorInfo.ToString();
                }//eof if error processing request
                return lzErrorInfo.RC;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in Exit Routine.";
                // The message names only the first request's type, which is enough because every
                // helper in this class sends a one-element list.
                rzArgs.ExitMessage.Diagnostics = "Exception in ExitClasses::Exit_ProcessRequests (" + lstrMethodName + ").\r\n"
                            + "Exception processing : " + rzServerRequests[0].GetType().ToString()
                            + "\r\n\r\n" + e.ToString();
                return 12;
            }//eof Catch
		}//eof method Exit_ProcessRequest

		/// <summary>Facilitates an optional exit routine's ability to programmatically create
		///		a CILink.</summary>
		/// <param name="rzArgs">The information passed to the calling exit routine from the 
		///		Cimera Server.</param>
		/// <param name="rstrValidLinkKey">The ValidLinkKey of the CILink to create.</param>
		/// <param name="rstrSourceObjID">The objID of the object to which the new link is linked.</param>
		/// <param name="rstrTargetObjID">The objID of the new Target CI.</param>
		/// <param name="rzNewCILink">The new CILink object created by this method.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		/// <remarks>The CILink that is returned needs to have the RelatedObjectLive property
		///		set on it if this new CILink was created based on a relationship to a live CI
		///		and not the CIVersionStem.</remarks>
		public static int Exit_GetNewCILink( ref ExitArgs rzArgs, 
						string rstrValidLinkKey, string rstrSourceObjID, ref string rstrTargetObjID, 
						ref CILink rzNewCILink)
		{
			ValidLink.eDirection leDirection;
			int lintResult = 0;


			// The relation ID and direction are taken from the ValidLinkKey outside the try, so an
			// exception from either call reaches the caller instead of becoming code 12.
			string lstrExtractedRelID = ValidLink.ExtractIDfromValidLinkKey( rstrValidLinkKey );
			leDirection = ValidLink.ExtractDirectionfromValidLinkKey( rstrValidLinkKey );

            try
            {
                ge_CILinkDetail leLinkDetail = ge_CILinkDetail.Counters;
                // The link is built only in memory with Counters detail; nothing is sent to the
                // server, which is why lintResult is never anything but 0.
                rzNewCILink = new CILink("",
                    ref leLinkDetail,
                    lstrExtractedRelID, leDirection,
                    rstrSourceObjID,
                    ref rstrTargetObjID,
                    null,
                    null
                );
                return lintResult;
            }//eof Try
            catch (Exception e)
            {
                rzArgs.ExitMessage.Text = "Exception in Exit Routine.";
                rzArgs.ExitMessage.Diagnostics = "Exception in ExitClasses::GetNewCILink.\r\n" + e.ToString();
                return 12;
            }//eof Catch

		}//eof method Exit_GetNewCILink

		/// <summary> Facilitates an optional exit routine's ability to programmatically add objects to
		///		the exit framework's object bucket. It retrieves the key list passed in, adds the rzObjectsToAdd
		///		to rzObjectBucket and then finally adds the objects retrieved from the server to rzObjectBucket. 
		///		Duplicate objectIDs that are passed in are automatically removed.</summary>
		/// <param name="rzArgs">
		/// The information passed to the calling exit routine from the 
		///		Cimera Server.
		///	</param>
		/// <param name="rzObjectIDsToAdd">A list of IDs of the objects to retrieve.</param>
		/// <param name="rzObjectsToAdd">(optional) Objects that are already retrieved that need to be
		///		added to the bucket with the IDs in rzObjectIDsToAdd.</param>
		/// <param name="rzObjectBucket">A reference to the exit framework's object bucket.</param>
		/// <returns>0 for success, else an error code indicating the type of error.</returns>
		public static int Exit_AddItemsToObjectBucket( ref ExitArgs rzArgs, 
				KeyList rzObjectIDsToAdd, CimeraObjectBucket rzObjectsToAdd,
				CimeraObjectBucket rzObjectBucket)
		{

			// Objects the caller already holds are added before any server call, so they are in
			// the bucket even if the retrieval below fails.
			if ( rzObjectsToAdd != null ) rzObjectBucket.AddIfNotPresent( rzObjectsToAdd );

			// With no ID list there is nothing to fetch; the already-held objects were added above
			// and success is returned.
			if ( rzObjectIDsToAdd == null ) return 0;

			int lintResult;
			CimeraObjectBucket lzObjectsRetrieved = null;			//bucket for objects returned from server
			LiveObjects lzCIStems = null;
			// Objects are fetched at Counters detail only, with no version or stem detail and no
			// related objects.
			lintResult = Exit_ProcessRequest_GetItems( ref rzArgs, rzObjectIDsToAdd, 
									ge_CIDetail.Counters, ge_CIDetail.None, ge_CIDetail.None, 
									null, ref lzObjectsRetrieved, ref lzCIStems);
			// On failure the bucket keeps the objects added above but gets none of the fetched
			// ones.
			if ( lintResult > 4 ) return lintResult;
			// AddIfNotPresent keeps the entries already in the bucket, so an object the caller
			// passed in wins over a fetched copy with the same ID.
			rzObjectBucket.AddIfNotPresent( lzObjectsRetrieved );

			return 0;
		}//eof overload method Exit_AddItemsToObjectBucket
		#endregion

	}//eof class ExitClasses
	#endregion

}//eof namespace ZalvaRen.Cimera.Server
