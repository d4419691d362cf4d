namespace Infragistics.Win.Description
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The registry the description metadata classes fill: for each type name, the constructor of
    /// its description and the metadata of its properties.
    /// </summary>
    public class TypeDescriptionContext
    {
        private readonly Dictionary<string, Func<Description>> _constructors = new Dictionary<string, Func<Description>>();
        private readonly Dictionary<string, Dictionary<string, string>> _metadata = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Registers how a description of the type is created.
        /// </summary>
        public void RegisterDescriptionConstructor(string typeName, Func<Description> constructor)
        {
            _constructors[typeName] = constructor;
        }

        /// <summary>
        /// Registers the metadata of the type's properties, by property name.
        /// </summary>
        public void Register(string typeName, Dictionary<string, string> metadata)
        {
            _metadata[typeName] = metadata;
        }

        /// <summary>
        /// Creates a description of the registered type; null for a type with no constructor.
        /// </summary>
        public Description CreateDescription(string typeName)
        {
            Func<Description> constructor;
            if (_constructors.TryGetValue(typeName, out constructor))
                return constructor();

            return null;
        }

        /// <summary>
        /// The metadata registered for the type, or null.
        /// </summary>
        public Dictionary<string, string> GetMetadata(string typeName)
        {
            Dictionary<string, string> metadata;
            _metadata.TryGetValue(typeName, out metadata);
            return metadata;
        }
    }
}
