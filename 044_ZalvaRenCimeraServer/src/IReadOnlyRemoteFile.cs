using System;
using System.IO;

namespace ZalvaRen.Cimera.Server
{
	#region Interface: IReadOnlyRemoteFile
	/// <summary>Defines read-only members and methods for a remote file.</summary>
	public interface IReadOnlyRemoteFile
	{
// ========================= PUBLIC METHODS SECTION ========================== 
		/// <summary>Returns a chunk of the file in an array of bytes.</summary>
		/// <param name="rintChunkSize">The number of bytes to return.</param>
		/// <returns>An array of bytes.</returns>
		/// <remarks> When you reach EOF, you will receive a zero length
		///		array.</remarks>
		byte[] GetChunk(int rintChunkSize);
// ========================== END PUBLIC METHODS ==============================


// ========================= PUBLIC PROPERTIES SECTION ========================		
		/// <summary>Returns the total size in bytes of the file.</summary>
		int TotalSize {get;}

		/// <summary>Returns the time this file was updated (UTC).</summary>
		DateTime LastUpdatedTimeUTC {get;}

		/// <summary>Returns the file's attributes.</summary>
		FileAttributes Attributes {get;}
// ======================== END PUBLIC PROPERTIES =============================

	}//eof interface IReadOnlyRemoteFile
	#endregion
}//eof namespace
