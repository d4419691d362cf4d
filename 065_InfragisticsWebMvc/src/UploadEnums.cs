namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Modes from which the upload widget can be initialized (written lower case into the
	/// "mode" option).
	/// </summary>
	public enum UploadMode
	{
		/// <summary>One file at a time.</summary>
		Single,

		/// <summary>Several files, chosen one after the other.</summary>
		Multiple
	}

	/// <summary>
	/// The metric the upload widget shows file sizes in (written lower case into the
	/// "fileSizeMetric" option).
	/// </summary>
	public enum UploadSizeMetric
	{
		/// <summary>Chosen from the size of the file.</summary>
		Auto,

		/// <summary>Bytes.</summary>
		Bytes,

		/// <summary>Kilobytes.</summary>
		KBytes,

		/// <summary>Megabytes.</summary>
		MBytes,

		/// <summary>Gigabytes.</summary>
		GBytes
	}

	/// <summary>
	/// State of a file being uploaded, as reported to the client's status polls.
	/// </summary>
	public enum UploadStatus
	{
		/// <summary>The upload is running.</summary>
		Started = 0,

		/// <summary>All bytes have arrived.</summary>
		Finished = 1,

		/// <summary>The client or a handler cancelled the upload.</summary>
		Canceled = 2,

		/// <summary>The upload failed.</summary>
		Error = 3
	}
}
