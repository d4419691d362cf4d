namespace ZalvaRen.Cimera.Server
{
	/// <summary>Defines operations for manipulating a remote file being created.</summary>
	public interface INewRemoteFile
	{
		/// <summary>Sends a chunk of bytes to the stream provided by 
		///		the Read Only Remote File.</summary>
		/// <param name="rbytChunk">An array of bytes.</param>
		/// <param name="rintLength">The number of bytes in the array to send.</param>
		/// <remarks>Call this each time you are ready to send another chunk.
		///		Increment your buffer pointer by the intLength amount. </remarks>
		void SendChunk(byte[] rbytChunk, int rintLength);

		/// <summary>Releases the file streamed to the method in step 2.</summary>
		void Save();
	}//eof interface INewRemoteFile
}//eof namespace
