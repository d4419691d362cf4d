/*
 * Parses an element's item status string into custom properties, then pulls out the
 * ObjectIdentifier and IsRootStub entries. It builds a readable property descriptor for every
 * remaining entry, and lookups go through TryGetPropertyValue, optionally checked against that
 * map.
 */
using System.Collections.Generic;
using Infragistics.Win.UIAutomation;
using Microsoft.VisualStudio.TestTools.UITesting;

namespace Infragistics.Win.CodedUITest.UIA.v18_2
{
    class ElementInfo
    {
        internal const string UNKNOWN = "Unknown";

        private CustomProperties customProperties;
        /// <summary>
        /// Stays "Unknown" when the item status has no ObjectIdentifier entry, which makes IsValid
        /// false.
        /// </summary>
        private string objectIdentifier = ElementInfo.UNKNOWN;
        private Dictionary<string, UITestPropertyDescriptor> propertiesMap;
        private bool isRootStub;

        public ElementInfo(string itemStatus)
        {
            this.customProperties = Utilities.GetCustomProperties(itemStatus);
            if (this.customProperties.ContainsKey("ObjectIdentifier"))
            {
                // Removing the two special entries keeps them out of propertiesMap and out of
                // value lookups. The as cast yields null for a non-string value, which IsValid
                // also treats as invalid.
                this.objectIdentifier = this.customProperties["ObjectIdentifier"] as string;
                this.customProperties.Remove("ObjectIdentifier");
            }

            if (this.customProperties.ContainsKey("IsRootStub"))
            {
                // The cast throws if the stored value is not a boolean.
                this.isRootStub = (bool)this.customProperties["IsRootStub"];
                this.customProperties.Remove("IsRootStub");
            }

            // Calculate the properties map dynamically based on the item status.
            //
            UITestPropertyAttributes attributes = UITestPropertyAttributes.Readable |
                                                  UITestPropertyAttributes.CommonToTechnology;
            this.propertiesMap = new Dictionary<string, UITestPropertyDescriptor>();
            foreach (string key in this.customProperties.Keys)
            {
                // Each descriptor's type is the runtime type of the stored value, so values must
                // be non-null; for example, an entry holding an int gets an Int32 descriptor.
                this.propertiesMap.Add(key, new UITestPropertyDescriptor(this.customProperties[key].GetType(), attributes));
            }
        }

        internal CustomProperties CustomProperties
        {
            get
            {
                return this.customProperties;
            }
        }

        internal bool IsRootStub
        {
            get
            {
                return this.isRootStub;
            }
        }

        internal bool IsValid
        {
            get
            {
                string objectId = this.ObjectIdentifier;
                return (!string.IsNullOrEmpty(objectId) && objectId != ElementInfo.UNKNOWN);
            }
        }

        internal string ObjectIdentifier
        {
            get
            {
                return this.objectIdentifier;
            }
        }

        internal Dictionary<string, UITestPropertyDescriptor> PropertiesMap
        {
            get
            {
                return this.propertiesMap;
            }
        }

        internal bool TryGetPropertyValue(string propertyName, bool verifyPropertyMap, out object propertyValue)
        {
            if (verifyPropertyMap)
            {
                // With verification, the name must be in the map and flagged Readable. Every
                // descriptor built by the constructor is Readable, so this fails only for names
                // missing from the map.
                if (this.propertiesMap == null || !this.propertiesMap.ContainsKey(propertyName) ||
                    (this.propertiesMap[propertyName].Attributes & UITestPropertyAttributes.Readable) != UITestPropertyAttributes.Readable)
                {
                    propertyValue = null;
                    return false;
                }
            }

            // It is gettable, we can return the value.
            //
            CustomProperties customProperties = this.CustomProperties;
            // Without verification the value comes straight from CustomProperties; the removed
            // ObjectIdentifier and IsRootStub entries are unreachable either way.
            if (customProperties != null && customProperties.ContainsKey(propertyName))
            {
                propertyValue = customProperties[propertyName];
                return true;
            }
            propertyValue = null;
            return false;
        }
    }
}
