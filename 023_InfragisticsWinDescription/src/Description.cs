namespace Infragistics.Win.Description
{
    using System.Collections.Generic;

    /// <summary>
    /// The base of the descriptions: plain objects describing a control's settings by property
    /// name. A setter marks its property dirty, so the properties set can be told from those left
    /// at their defaults.
    /// </summary>
    public class Description
    {
        private readonly HashSet<string> _dirtyProperties = new HashSet<string>();

        /// <summary>
        /// Marks the named property as set.
        /// </summary>
        protected void MarkDirty(string propertyName)
        {
            _dirtyProperties.Add(propertyName);
        }

        /// <summary>
        /// Whether the named property has been set.
        /// </summary>
        public bool IsDirty(string propertyName)
        {
            return _dirtyProperties.Contains(propertyName);
        }
    }
}
