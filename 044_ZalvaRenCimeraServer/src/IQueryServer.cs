using ZalvaRen.Cimera.Common;

using DBInfo = ZalvaRen.Cimera.Common.DBInfo;
using CimeraObjectBucket = ZalvaRen.Cimera.Common.LiveObjects;

namespace ZalvaRen.Cimera.Server {
	#region Class: IQueryServer
	/// <summary>A server designed for data searching across multiple systems.</summary>
	/// <remarks> <p><b>Notice for JavaScript/ASP.NET AJAX/Atlas/Anything Else:</b>
	/// There are two copies of this interface. One is local to the namespace associated with
	/// the Request Server. A copy is also in the QValidation project. That copy is,
	/// though the same in functionality, only for Script# scripting support and should not 
	/// use the Request Server namespace.</p> </remarks>
	/// <include file='../../../../pgmdocs/Cimera/CimeraCommon/CimeraProductFamily_Related_Doc_Summaries.xml'
	///			path='//class[@id="IQueryServer"]/doc/*'/>
	public interface IQueryServer 
	{
		/// <summary>A method used to test the client's connectivity to the IQueryServer 
		/// instance.</summary>
		/// <returns>Hello.</returns>
		string Test();

		/// <summary> Processes an incoming list of server requests on the IQueryServer.</summary>
		/// <param name="rzSecurityToken"> 
		/// 	A token that represents the user who is
		///		retrieving the users. </param>
		///	<param name="rzDBInfo">The DBInfo for the Cimera DB Instance the DBManager is managing.</param>		
		/// <param name="rzServerRequests"> The set of requests to process. </param>
		/// <param name="rzReadPermittedBucketsAndItemTypes"> 
		///     Bucket and ItemType combinationspermissions for ReadAccessGranted.
		/// </param>
		/// <param name="rzObjectBucket">The object bucket for the all the objects involved in the
		///		process requests.</param>
		/// <param name="rzStatus">
		/// The server's status. This object gets updated on each DB Server Response.
		///	</param>
		/// <param name="rzErr"> A description of any errors that occurred. </param>
		/// <returns>
		/// 0 for success, else an error code indicating the type of error.
		/// </returns>
		int ProcessRequests( 
			ref SecurityToken rzSecurityToken, 
			ref DBInfo rzDBInfo, 
			ref ServerRequestList rzServerRequests,
			ReadPermittedBucketsAndItemTypes rzReadPermittedBucketsAndItemTypes,
			ref CimeraObjectBucket rzObjectBucket, 
			ref CimeraStatus rzStatus, 
			ref ErrorInfo rzErr);

	}//eof interface IQueryServer
	#endregion
}
