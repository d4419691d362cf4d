#pragma warning disable 1591

namespace Infragistics.Web.Mvc
{
    using Newtonsoft.Json;using System.IO;

    /// <summary>
    /// Class for added event args used by the <see cref="IgFileUpload.Uploading"/> property of the
    /// <see cref="IgFileUpload"/> component.  This class allows the user to cancel the upload, 
    /// change the note for the file being uploaded, etc.
    /// </summary>
	public class UploadStartingEventArgs : UploadCancellableBaseEventArgs
    {
		#region Properties

		#region Public Properties

		/// <summary>
		/// Gets the file stream for the file being uploaded
		/// </summary>
		public Stream FileStream 
		{ 
			// The stream belongs to the upload info passed to the constructor; handlers read it
			// but the upload keeps using it afterwards.
			get { return this._fileInfo.FileStream; } 
		}

		#endregion // Public Properties

		#endregion //Properties

		#region Constructor
		
		/// <summary>
		/// Constructs a <see cref="UploadStartingEventArgs"/>
		/// </summary>
		/// <param name="fi">Instace of upload info class that holds a file name and client note.</param>
		public UploadStartingEventArgs (UploadInfo fi) 
			: base(fi)
        {
		}

		#endregion //Constructor

	}

}

#pragma warning restore 1591
