using SecurityToken = ZalvaRen.Cimera.Common.SecurityToken;
using DBInfo = ZalvaRen.Cimera.Common.DBInfo;
using NotificationList = ZalvaRen.Cimera.Common.NotificationList;
using ErrorInfo = ZalvaRen.Cimera.Common.ErrorInfo;
using UserCredentials = ZalvaRen.Cimera.Common.UserCredentials;
using DesignMandates = ZalvaRen.Cimera.Common.DesignMandates;
using CimeraStatus = ZalvaRen.Cimera.Common.CimeraStatus;
using ReadPermittedBucketsAndItemTypes = ZalvaRen.Cimera.Common.ReadPermittedBucketsAndItemTypes;
using ReasonInfo = ZalvaRen.Cimera.Common.ReasonInfo;
using ResourceAccessProfile = ZalvaRen.Cimera.Common.ResourceAccessProfile;
using ge_AccessLevel = ZalvaRen.Cimera.Common.ge_AccessLevel;

using CimeraObjectBucket = ZalvaRen.Cimera.Common.LiveObjects;

namespace ZalvaRen.Cimera.Server {
	#region Interface IProcessQueryServerRequests
	/// <summary>Defines a set of services that can process a ServerRequestList object.</summary>
	/// <seealso cref="IProcessUpdateServerRequests"/>
	public interface IProcessQueryServerRequests {
		
// ========================= PUBLIC METHODS SECTION ==========================

		/// <summary>
		/// 	Processes an incoming list of server requests on the query server.
		/// </summary>
		/// <param name="riDataManager">The Cimera Data Manager to use.</param>
		/// <param name="rzServerRequests"> The set of requests to process. </param>
		/// <param name="rzObjectBucket">The object bucket for the all the objects involved in the
		///		process requests.</param>
		/// <param name="rzReadPermittedBucketsAndItemTypes"> 
		///     Bucket and ItemType combinationspermissions for ReadAccessGranted.
		/// </param>
		/// <param name="rzExitData">
		/// An object for storage of user specific exit data.
		/// </param>
		/// <param name="rzErr"> A description of any errors that occurred. </param>
		/// <returns>
		/// 0 for success, else an error code indicating the type of error.
		/// </returns>
		int ProcessRequests(
				ICimeraDataManager riDataManager, ServerRequestList rzServerRequests,
				ReadPermittedBucketsAndItemTypes rzReadPermittedBucketsAndItemTypes,
				CimeraObjectBucket rzObjectBucket, ExitData rzExitData, 
				ErrorInfo rzErr);

	}//eof interface IProcessQueryServerRequests
	#endregion


	#region Interface IProcessIndexQueryServerRequests
	/// <summary>Defines a set of services that can process a ServerRequestList object.</summary>
	/// <seealso cref="IProcessUpdateServerRequests"/>
	/// <include file='../../../../pgmdocs/Cimera/CimeraCommon/CimeraProductFamily_Related_Doc_Summaries.xml'
	///			path='//class[@id="IProcessIndexQueryServerRequests"]/doc/*'/>
	public interface IProcessIndexQueryServerRequests {
		
// ========================= PUBLIC METHODS SECTION ==========================

		/// <summary>
		/// 	Processes an incoming list of server requests on the IndexQuery Server.
		/// </summary>
		/// <param name="riDataManager">The Cimera Data Manager to use.</param>
		/// <param name="rzServerRequests"> The set of requests to process. </param>
		/// <param name="rzExitData">
		/// An object for storage of user specific exit data.
		/// </param>
		/// <param name="rzErr"> A description of any errors that occurred. </param>
		/// <returns>
		/// 0 for success, else an error code indicating the type of error.
		/// </returns>
		int ProcessRequests(
				ICimeraDataManager riDataManager, ServerRequestList rzServerRequests,
				ExitData rzExitData, 
				ErrorInfo rzErr);

	}//eof interface IProcessIndexQueryServerRequests
	#endregion


	#region Interface IProcessUpdateServerRequests
	/// <summary>Defines a set of services that can process a ServerRequestList object.</summary>
	/// <seealso cref="IProcessQueryServerRequests"/>
	public interface IProcessUpdateServerRequests {

// ========================= PUBLIC METHODS SECTION ==========================
		
		/// <summary> Processes an incoming list of server requests.</summary>
		/// <param name="rzUserCreds"> The credentials for a Cimera user. </param>
		/// <param name="rstrSessionID">The session ID for this user.</param>
		/// <param name="rzDataManager">The Cimera Data Manager to use.</param>
		/// <param name="rzServerRequests"> The set of requests to process. </param>
		/// <param name="rzNotifications">Any notifications to be passed on to
		///		other parties.</param>
		/// <param name="rzObjectBucket">The object bucket for the all the objects involved in the
		///		process requests.</param>
		/// <param name="rzReason">The User-entered reason for the change(s)</param>
		/// <param name="rzExitData">
		/// An object for storage of user specific exit data.
		/// </param>
		/// <param name="rzErr"> A description of any errors that occurred. </param>
		/// <returns> 0 for success, else an error code indicating the type of error. </returns>
		int ProcessRequests(
			UserCredentials rzUserCreds, 
			string rstrSessionID,
			ICimeraDataManager rzDataManager,
			ServerRequestList rzServerRequests,
			NotificationList rzNotifications, 
			ReasonInfo rzReason,
			CimeraObjectBucket rzObjectBucket,
			ExitData rzExitData,
			ErrorInfo rzErr);

		/// <summary> Determine if a given user or any of the user's groups have a given access level
		/// on a given resource. </summary>
		/// <param name="rzUserCreds">The credentials for a Cimera user.</param>
		/// <param name="rstrClass">The class for this access check.</param>
		/// <param name="rstrResource">the resource being checked.</param>
		/// <param name="reDesiredAccess">the access level being checked.</param>
		/// <param name="reUserAccessGranted">the access level the user has.</param>
		/// <param name="rzMatchingProfile">the profile that was used to check for the access level.</param>
		/// <param name="rstrAccessMsg"> A description if access was not granted. </param>
		/// <param name="rzErr"> A description of any errors that occurred. </param>
		/// <returns> 0 for success, else an error code indicating the type of error. </returns>
		/// <remarks>We are moving the implementor of this method to the DataManager soon.
		/// It should NOT be implemented in the future on a Request Server.</remarks>
		int CheckAccess(UserCredentials rzUserCreds, string rstrClass, string rstrResource, 
			ref ge_AccessLevel reDesiredAccess, ref ge_AccessLevel reUserAccessGranted, 
			ref ResourceAccessProfile rzMatchingProfile, ref string rstrAccessMsg, ErrorInfo rzErr);
	}//eof interface IProcessUpdateServerRequests
	#endregion
}//eof namespace ZalvaRen.Cimera.Server
