namespace Infragistics.Olap.FlatData
{
    using System;
    using System.Collections;
    using System.Linq;

    /// <summary>
    /// The events through which the owner of a flat data source describes the hierarchies and
    /// measures of its cube and aggregates a measure itself.
    /// </summary>
    public partial class FlatDataSource
    {
        public event EventHandler<InitializeHierarchyDescriptorEventArgs> InitializeHierarchyDescriptor;

        public event EventHandler<InitializeMeasureDescriptorEventArgs> InitializeMeasureDescriptor;

        public event EventHandler<AggregateMeasureEventArgs> AggregateMeasure;

        /// <summary>
        /// The axis names with each name given by the item type and a property, [Type].[Property],
        /// turned into the unique name of the property's hierarchy, [Property].[Property].
        /// </summary>
        string HierarchyNames(string names)
        {
            if (string.IsNullOrEmpty(names) || this.itemType == null)
                return names;
            string prefix = "[" + this.itemType.Name + "].[";
            return string.Join(",", names.Split(',').Select(n =>
            {
                string name = n.Trim();
                if (!name.StartsWith(prefix, StringComparison.Ordinal) || !name.EndsWith("]", StringComparison.Ordinal) || name.IndexOf('.', prefix.Length) >= 0)
                    return name;
                string property = name.Substring(prefix.Length, name.Length - prefix.Length - 1);
                return "[" + property + "].[" + property + "]";
            }).ToArray());
        }

        internal void OnInitializeHierarchyDescriptor(HierarchyDescriptor descriptor)
        {
            var handler = this.InitializeHierarchyDescriptor;
            if (handler != null)
                handler(this, new InitializeHierarchyDescriptorEventArgs(descriptor));
        }

        internal void OnInitializeMeasureDescriptor(MeasureDescriptor descriptor)
        {
            var handler = this.InitializeMeasureDescriptor;
            if (handler != null)
                handler(this, new InitializeMeasureDescriptorEventArgs(descriptor));
        }

        /// <summary>
        /// True with the handler's value when a handler aggregated the items itself.
        /// </summary>
        internal bool OnAggregateMeasure(MeasureDescriptor descriptor, IEnumerable items, out object value)
        {
            value = null;
            var handler = this.AggregateMeasure;
            if (handler == null)
                return false;
            var e = new AggregateMeasureEventArgs(descriptor, items);
            handler(this, e);
            value = e.Value;
            return e.Handled;
        }
    }
}
