using System.Collections.Generic;
using System.IO;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// Loads the parts of a document through their part managers and keeps what each one loaded,
    /// by part name, until the parts are saved again.
    /// </summary>
    internal class DocumentManager
    {
        private readonly Dictionary<string, object> _loadedParts = new Dictionary<string, object>();

        /// <summary>
        /// Loads a part from its stream and keeps the object model representation under its name.
        /// </summary>
        public object LoadPart(string partName, PartManagerBase partManager, Stream partStream)
        {
            partManager.DocumentManager = this;
            partManager.PartStream = partStream;
            try
            {
                object loaded = partManager.Load().Result;
                _loadedParts[partName] = loaded;
                return loaded;
            }
            finally
            {
                partManager.DocumentManager = null;
                partManager.PartStream = null;
            }
        }

        /// <summary>
        /// Saves what was loaded for the part into the given stream.
        /// </summary>
        public void SavePart(string partName, PartManagerBase partManager, Stream partStream)
        {
            object loaded;
            _loadedParts.TryGetValue(partName, out loaded);

            partManager.DocumentManager = this;
            partManager.PartStream = partStream;
            try
            {
                partManager.Save(loaded);
            }
            finally
            {
                partManager.DocumentManager = null;
                partManager.PartStream = null;
            }
        }
    }
}
