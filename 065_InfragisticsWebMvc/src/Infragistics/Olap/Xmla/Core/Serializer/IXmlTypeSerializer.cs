using System;
using System.Xml.Linq;

namespace Infragistics.Olap.Xmla.Core.Serializer
{
    /// <summary>
    /// Defines methods to serialize and deserialize objects into and from XML documents.
    /// </summary>
    /// <typeparam name="T">Type of the object to serialize and deserialize.</typeparam>
    internal interface IXmlTypeSerializer<T>
    {
        /// <summary>
        /// Converts an XML node to an object.
        /// </summary>
        /// <param name="node">The input XML node.</param>
        /// <returns>A typed object.</returns>
        T Deserialize(XNode node);
    }
}
