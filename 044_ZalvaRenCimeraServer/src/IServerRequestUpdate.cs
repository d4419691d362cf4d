using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server {
	#region Interface: IServerRequestUpdate
	
	///<summary>IServerRequestUpdate is an interface declaring the UpdatedObject getter, which
	///must be implemented for any Cimera server request that performs an update
	///function to the database as a part of its normal functionality.</summary>
	public interface IServerRequestUpdate {
		/// <summary>
		/// Returns the object the update request wrote, for reading after processing.
		/// </summary>
		CimeraObject UpdatedObject {get;}
	}
	#endregion
}//eof Namespace
