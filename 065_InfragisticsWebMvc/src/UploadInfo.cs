using System.IO;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// One file being uploaded: its name, the client's note, its stream and how far it has come.
	/// The <see cref="UploadProgressManager"/> keeps one per upload key.
	/// </summary>
	public class UploadInfo
	{
		/// <summary>
		/// Creates the info of a file whose total size is known from the request.
		/// </summary>
		public UploadInfo(string fileName, long fileSize, Stream fileStream)
		{
			FileName = fileName;
			FileSize = fileSize;
			FileStream = fileStream;
			Status = UploadStatus.Started;
		}

		/// <summary>Name of the file on the client.</summary>
		public string FileName { get; set; }

		/// <summary>Note the client sent with the file.</summary>
		public string ClientNote { get; set; }

		/// <summary>Total size of the file in bytes.</summary>
		public long FileSize { get; set; }

		/// <summary>Bytes received so far.</summary>
		public long BytesUploaded { get; set; }

		/// <summary>Stream the file is written to.</summary>
		public Stream FileStream { get; set; }

		/// <summary>State of the upload.</summary>
		public UploadStatus Status { get; set; }
	}

	/// <summary>
	/// Base of the upload event arguments that let a handler cancel the upload of one file.
	/// </summary>
	public class UploadCancellableBaseEventArgs : System.EventArgs
	{
		/// <summary>The file the event is about.</summary>
		protected UploadInfo _fileInfo;

		/// <summary>
		/// Constructs the arguments for the given file.
		/// </summary>
		public UploadCancellableBaseEventArgs(UploadInfo fi)
		{
			_fileInfo = fi;
		}

		/// <summary>Name of the file being uploaded.</summary>
		public string FileName
		{
			get { return _fileInfo.FileName; }
		}

		/// <summary>Set to true to cancel the upload.</summary>
		public bool Cancel { get; set; }
	}
}
