namespace Infragistics.Olap.FlatData
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// How a flat data source aggregates a measure over the items of a cell.
    /// </summary>
    public enum MeasureAggregation
    {
        Sum,
        Count,
        Avg,
        Min,
        Max,
    }

    /// <summary>
    /// A level of a hierarchy the flat data source makes of an item property: the "All" level
    /// (its one member stands for every item) or the level of the property's values.
    /// </summary>
    public class LevelDescriptor
    {
        internal LevelDescriptor(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Gives the caption of a member of the level from an item of the member (null: the
        /// member's own caption).
        /// </summary>
        public Func<object, object> MemberProvider { get; set; }
    }

    /// <summary>
    /// The levels of a hierarchy descriptor, found by name without regard to case.
    /// </summary>
    public class LevelDescriptorCollection : IEnumerable<LevelDescriptor>
    {
        readonly List<LevelDescriptor> items = new List<LevelDescriptor>();

        internal void Add(LevelDescriptor level)
        {
            this.items.Add(level);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool TryGetItem(string name, out LevelDescriptor level)
        {
            level = this.items.Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            return level != null;
        }

        public IEnumerator<LevelDescriptor> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Describes the hierarchy made of an item property, handed to InitializeHierarchyDescriptor
    /// before the cube is built.
    /// </summary>
    public class HierarchyDescriptor
    {
        internal HierarchyDescriptor(PropertyDescriptor property)
        {
            this.PropertyDescriptor = property;
            this.LevelDescriptors = new LevelDescriptorCollection();
            this.LevelDescriptors.Add(new LevelDescriptor(FlatDataProvider.AllMemberName));
            this.LevelDescriptors.Add(new LevelDescriptor(property.Name));
        }

        public PropertyDescriptor PropertyDescriptor { get; private set; }

        public LevelDescriptorCollection LevelDescriptors { get; private set; }
    }

    /// <summary>
    /// Describes a measure made of an item property: how its cells are aggregated and the
    /// format their values are shown in.
    /// </summary>
    public class MeasureDescriptor
    {
        internal MeasureDescriptor(PropertyDescriptor property)
        {
            this.PropertyDescriptor = property;
            this.Name = property.Name;
        }

        public string Name { get; private set; }

        public PropertyDescriptor PropertyDescriptor { get; private set; }

        public MeasureAggregation Aggregation { get; set; }

        /// <summary>
        /// The .NET format string of the measure's cell values (null: their plain text).
        /// </summary>
        public string DisplayFormat { get; set; }
    }

    public class InitializeHierarchyDescriptorEventArgs : EventArgs
    {
        internal InitializeHierarchyDescriptorEventArgs(HierarchyDescriptor descriptor)
        {
            this.HierarchyDescriptor = descriptor;
        }

        public HierarchyDescriptor HierarchyDescriptor { get; private set; }
    }

    public class InitializeMeasureDescriptorEventArgs : EventArgs
    {
        internal InitializeMeasureDescriptorEventArgs(MeasureDescriptor descriptor)
        {
            this.MeasureDescriptor = descriptor;
        }

        public MeasureDescriptor MeasureDescriptor { get; private set; }
    }

    /// <summary>
    /// Raised for each cell of a measure: a handler that sets Value and Handled gives the cell's
    /// value in place of the measure's aggregation.
    /// </summary>
    public class AggregateMeasureEventArgs : EventArgs
    {
        internal AggregateMeasureEventArgs(MeasureDescriptor descriptor, IEnumerable items)
        {
            this.MeasureDescriptor = descriptor;
            this.Items = items;
        }

        public MeasureDescriptor MeasureDescriptor { get; private set; }

        public IEnumerable Items { get; private set; }

        public object Value { get; set; }

        public bool Handled { get; set; }
    }
}
