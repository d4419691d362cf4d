using System.Runtime.InteropServices;
using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server {
	#region Interface IIndexingServer
	
	///<summary>The IIndexingServer interface defines the remoting methods of
	///the server responsible for...INDEXING USER DATA!</summary>
	///<remarks>The only implementor of this interface at the present time is Cimera.</remarks>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IIndexingServer {
		///<summary>Gets the status of a the index server.</summary>
		CimeraServiceStatus Status { get; }
		
		///<summary>Starts the service provider that has implemented this interface.</summary>
		///<param name="rzErr">The error object to be populated with applicable error
		///information.</param>
		///<returns>An integer; 0 is success, anything else is failure.</returns>
		int Start(ref ErrorInfo rzErr);

		///<summary>Stop the service provider that has implemented this interface.</summary>
		///<param name="rzErr">The error object to be populated with applicable error
		///information.</param>
		///<returns>An integer; 0 is success, anything else is failure.</returns>
		int Stop(ref ErrorInfo rzErr);

		/// <summary>
		/// Returns system information for the database named by rstrDBID through zInfo; 0 is
		/// success, and any other value is failure described in rzErr.
		/// </summary>
		int GetSystemInfo(string rstrDBID, ref CimeraSystemInfo zInfo, ref ErrorInfo rzErr);

	}//eof interface IIndexingServer
	#endregion

}//eof namespace
