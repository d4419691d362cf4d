namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the errors that can occur while uploading a file.
    /// </summary>
    public enum FileError
    {
        /// <summary>
        /// No error.
        /// </summary>
        None = -1,

        /// <summary>
        /// The file name could not be established.
        /// </summary>
        EstablishingFileName = 0,

        /// <summary>
        /// The mime type validation failed.
        /// </summary>
        MimeTypeValidation = 1,

        /// <summary>
        /// The file size limit was exceeded.
        /// </summary>
        FileSizeExceeded = 2,

        /// <summary>
        /// The upload folder was not found.
        /// </summary>
        InternalErrorUploadFolderNotFound = 3,

        /// <summary>
        /// The request header could not be parsed.
        /// </summary>
        InternalErrorHeaderParsing = 4,

        /// <summary>
        /// The file key was not found.
        /// </summary>
        KeyFileNotFound = 5,

        /// <summary>
        /// An exception occurred while saving the file.
        /// </summary>
        InternalExceptionFileSaving = 6,

        /// <summary>
        /// An exception occurred while writing the file.
        /// </summary>
        InternalExceptionFileWriting = 7,

        /// <summary>
        /// An exception occurred while starting the file upload.
        /// </summary>
        InternalExceptionFileStarting = 8,

        /// <summary>
        /// An exception occurred while deleting the file.
        /// </summary>
        InternalExceptionFileDeleting = 9,

        /// <summary>
        /// The upload was canceled on the server.
        /// </summary>
        ServerSideCancel = 10
    }
}
