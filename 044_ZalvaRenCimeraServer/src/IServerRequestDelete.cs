using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server {
	#region Interface: IServerRequestDelete
	
	///<summary>IServerRequestDelete is an interface declaring the DeletedObjectID, which
	///must be implemented for all server requests that performs an delete
	///function as a part of its normal functionality.</summary>
	///<remarks>Make sure this functionality is implemented on the subclass' side of
	///each subclass of ServerRequest.</remarks>
	public interface IServerRequestDelete {
		/// <summary>
		/// Returns the object ID removed by the delete request, so callers can read it after the
		/// request has been processed.
		/// </summary>
		string DeletedObjectID {get;}
	}
	#endregion
}//eof Namespace
