using System;

namespace Infragistics.WebUI.WebHtmlEditor
{
	public class FileUploadEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="filePath">Original file path</param>
		/// <param name="savedFilePath">Path of the file after it has been saved to the server</param>
		/// <param name="exception">Exception thrown during upload, if any</param>
		public FileUploadEventArgs (string filePath, string savedFilePath, Exception exception)
		{
			// The constructor runs after the field initializers, so null arguments replace the ""
			// defaults and the properties then return null.
			_FilePath = filePath;
			_SavedFilePath = savedFilePath;
			_Exception = exception;

		}

		private string		_FilePath				= "";
		private string		_SavedFilePath			= "";
		/// <summary>
		/// Null when no exception was passed, meaning the upload raised none.
		/// </summary>
		private Exception	_Exception				= null;

		/// <summary>
		/// GET: Original file path
		/// </summary>
		public string FilePath
		{
			get
			{
				return _FilePath;
			}
		}

		/// <summary>
		/// GET: Path of file after it has been saved to the server
		/// </summary>
		public string SavedFilePath
		{
			get
			{
				return _SavedFilePath;
			}
		}

		/// <summary>
		/// Exception that might have been thrown during file upload 
		/// </summary>
		public Exception Exception
		{
			get
			{
				return _Exception;
			}
		}
	}
}
