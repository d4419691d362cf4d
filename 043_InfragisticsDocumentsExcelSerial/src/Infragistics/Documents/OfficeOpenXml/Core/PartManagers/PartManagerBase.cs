using System.IO;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
    /// <summary>
    /// Loads one part of a package into the object model and saves it back. A part manager is a
    /// single shared instance; the document manager gives it the part's stream and itself while it
    /// loads or saves that part.
    /// </summary>
    internal abstract class PartManagerBase
    {
        /// <summary>
        /// The document manager loading or saving the current part.
        /// </summary>
        public DocumentManager DocumentManager { get; internal set; }

        /// <summary>
        /// The stream of the current part: read on load, written on save.
        /// </summary>
        public Stream PartStream { get; internal set; }

        /// <summary>
        /// Creates the object model representation of the part.
        /// </summary>
        public abstract WorkItem<object> Load();

        /// <summary>
        /// Writes the object model representation (context) into the part.
        /// </summary>
        public abstract WorkItem Save(object context);
    }
}
