namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents where an uploaded file is stored.
    /// </summary>
    public enum FileSaveType
    {
        /// <summary>
        /// The file is saved to a file stream.
        /// </summary>
        FileStream = 1,

        /// <summary>
        /// The file is kept in a memory stream.
        /// </summary>
        MemoryStream = 2
    }
}
