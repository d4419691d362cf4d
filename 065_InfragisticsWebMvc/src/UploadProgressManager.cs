using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Keeps the state of the files being uploaded, one <see cref="UploadInfo"/> per upload key,
	/// and answers the status, cancel and file size commands that <see cref="UploadStatusHandler"/>
	/// receives from the client's polls.
	/// </summary>
	public class UploadProgressManager
	{
		private static readonly UploadProgressManager _instance = new UploadProgressManager();
		private readonly Dictionary<string, UploadInfo> _uploads = new Dictionary<string, UploadInfo>();

		/// <summary>The one manager of the application.</summary>
		public static UploadProgressManager Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Registers the file uploaded under the given key (the receiving side calls this when a
		/// file starts to arrive).
		/// </summary>
		public void AddUploadInfo(string key, UploadInfo info)
		{
			lock (_uploads)
				_uploads[key] = info;
		}

		/// <summary>The file uploaded under the key, or null.</summary>
		public UploadInfo GetUploadInfo(string key)
		{
			UploadInfo info;
			lock (_uploads)
				_uploads.TryGetValue(key ?? string.Empty, out info);
			return info;
		}

		/// <summary>
		/// JSON with the state of the upload: status, bytes uploaded and file size; for an unknown
		/// key the status is Error.
		/// </summary>
		public string CommandGetStatus(string key)
		{
			UploadInfo info = GetUploadInfo(key);
			Dictionary<string, object> result = new Dictionary<string, object>();
			if (info == null)
			{
				result["status"] = (int)UploadStatus.Error;
				result["error"] = "No upload with this key.";
			}
			else
			{
				result["status"] = (int)info.Status;
				result["bytesUploaded"] = info.BytesUploaded;
				result["fileSize"] = info.FileSize;
			}
			return new JavaScriptSerializer().Serialize(result);
		}

		/// <summary>
		/// Marks the upload as cancelled; the receiving side stops reading it.
		/// </summary>
		public void CancelUpload(string key)
		{
			UploadInfo info = GetUploadInfo(key);
			if (info != null && info.Status == UploadStatus.Started)
				info.Status = UploadStatus.Canceled;
		}

		/// <summary>
		/// JSON with the file size of the upload (-1 for an unknown key).
		/// </summary>
		public string CommandGetFileSize(string key)
		{
			UploadInfo info = GetUploadInfo(key);
			Dictionary<string, object> result = new Dictionary<string, object>();
			result["fileSize"] = info == null ? -1 : info.FileSize;
			return new JavaScriptSerializer().Serialize(result);
		}
	}
}
