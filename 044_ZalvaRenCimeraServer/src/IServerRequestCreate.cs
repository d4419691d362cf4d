using ZalvaRen.Cimera.Common;

namespace ZalvaRen.Cimera.Server {
	#region Interface: IServerRequestCreate
	
	///<summary>IServerRequestCreate is an interface declaring the NewObject getter, which
	///must be implemented for any Cimera server request that performs a create
	///function to the database as a part of its normal functionality.</summary>
	///<remarks>Make sure this functionality is implemented on the subclass' side of
	///each subclass of ServerRequest.</remarks>
	public interface IServerRequestCreate {
		/// <summary>
		/// Returns the object the create request added, so callers can read it after the request
		/// list has been processed.
		/// </summary>
		CimeraObject NewObject {get;}
	}
	#endregion
}//eof Namespace
