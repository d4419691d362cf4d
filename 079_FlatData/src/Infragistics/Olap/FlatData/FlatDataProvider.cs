namespace Infragistics.Olap.FlatData
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Infragistics.Olap.Core;
    using Infragistics.Olap.Core.Data;

    /// <summary>
    /// Answers the discover and execute requests of a data source from a list of items: each item
    /// property is a hierarchy [P].[P] with the levels [(All)] and [P] (one member per distinct
    /// value), and the measure properties are summed over the items that match the members of a
    /// cell. Execute takes the MDX that MdxQueryBuilder writes (see FlatMdxQuery).
    /// </summary>
    internal class FlatDataProvider : IOlapDiscoverDataProvider, IOlapExecuteCommandProvider
    {
        /// <summary>
        /// "(All)" names the top level and "All" its one member. For the property Region, these are
        /// [Region].[Region].[(All)] and [Region].[Region].[All].
        /// </summary>
        internal const string AllLevelName = "(All)";
        internal const string AllMemberName = "All";

        readonly IEnumerable _itemsSource;
        readonly DataSourceMetadata _metadata;
        FlatCube _cube;

        public FlatDataProvider(IEnumerable itemsSource, DataSourceMetadata sourceMetadata)
        {
            this._itemsSource = itemsSource;
            // Null metadata is replaced by a default DataSourceMetadata.
            this._metadata = sourceMetadata ?? new DataSourceMetadata();
        }

        internal FlatCube Cube
        {
            get
            {
                // The cube is built on first use and then reused. FlatCube copies the items, so
                // later changes to the source are not seen here.
                if (this._cube == null)
                    this._cube = new FlatCube(this._itemsSource, this._metadata);
                return this._cube;
            }
        }

        #region IOlapDiscoverDataProvider

        public Task<IEnumerable<Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            // A single catalog named by the metadata; the restrictions are not read.
            return Run(() => (IEnumerable<Catalog>)new[] { new Catalog { Name = this._metadata.CatalogName, UniqueName = this._metadata.CatalogName, Caption = this._metadata.CatalogName } });
        }

        public Task<IEnumerable<Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() =>
            {
                // CATALOG_NAME is the only restriction read. Naming a different catalog gives no
                // cubes.
                var catalog = Restriction(restrictions, "CATALOG_NAME");
                if (catalog != null && catalog != this._metadata.CatalogName)
                    return new Cube[0];
                return (IEnumerable<Cube>)new[] { new Cube { Name = this._metadata.CubeName, UniqueName = "[" + this._metadata.CubeName + "]", Caption = this._metadata.CubeName, CatalogName = this._metadata.CatalogName, CubeType = CubeType.Cube } };
            });
        }

        public Task<IEnumerable<Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() =>
            {
                // The Measures dimension comes first, then one dimension per hierarchy, named
                // after its property.
                var list = new List<Dimension> { new Dimension { Name = "Measures", UniqueName = "[Measures]", Caption = "Measures", DimensionType = DimensionType.Measure } };
                list.AddRange(this.Cube.Hierarchies.Select(h => new Dimension { Name = h.Name, UniqueName = "[" + h.Name + "]", Caption = h.Name, DimensionType = DimensionType.Other }));
                return (IEnumerable<Dimension>)list;
            });
        }

        public Task<IEnumerable<Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            // Each hierarchy's default member is its All member.
            return Run(() => (IEnumerable<Hierarchy>)this.Cube.Hierarchies.Select(h => new Hierarchy
            {
                Name = h.Name,
                UniqueName = h.UniqueName,
                Caption = h.Name,
                DimensionUniqueName = "[" + h.Name + "]",
                AllMember = h.AllMember.UniqueName,
                DefaultMember = h.AllMember.UniqueName,
                HierarchyOrigin = HierarchyOrigin.UserDefined,
            }).ToList());
        }

        public Task<IEnumerable<Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() =>
            {
                var list = new List<Level>();
                foreach (var h in this.Cube.Hierarchies)
                {
                    // Each hierarchy has two levels: (All) at depth 0 with one member, and the
                    // value level at depth 1 with one member per distinct value.
                    list.Add(new Level { Name = AllLevelName, UniqueName = h.AllLevelUniqueName, Caption = AllLevelName, Depth = 0, DimensionUniqueName = "[" + h.Name + "]", HierarchyUniqueName = h.UniqueName, MembersCount = 1 });
                    list.Add(new Level { Name = h.Name, UniqueName = h.LevelUniqueName, Caption = h.Name, Depth = 1, DimensionUniqueName = "[" + h.Name + "]", HierarchyUniqueName = h.UniqueName, MembersCount = h.Members.Count });
                }
                return (IEnumerable<Level>)list;
            });
        }

        public Task<IEnumerable<Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() => (IEnumerable<Measure>)this.Cube.Measures.Select(m => new Measure { Name = m.Name, UniqueName = m.UniqueName, Caption = m.Name, AggregatorType = AggregatorType.Sum }).ToList());
        }

        public Task<IEnumerable<MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            // The flat cube has no measure groups, measure group dimensions or KPIs.
            return Run(() => (IEnumerable<MeasureGroup>)new MeasureGroup[0]);
        }

        public Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() => (IEnumerable<MeasureGroupDimension>)new MeasureGroupDimension[0]);
        }

        public Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() => (IEnumerable<Kpi>)new Kpi[0]);
        }

        /// <summary>
        /// Members of the level, hierarchy or member (with TREE_OP 1: its children) that the
        /// restrictions name; a name the cube does not have gives no members.
        /// </summary>
        public Task<IEnumerable<Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
        {
            return Run(() =>
            {
                var level = Restriction(restrictions, "LEVEL_UNIQUE_NAME");
                var hierarchy = Restriction(restrictions, "HIERARCHY_UNIQUE_NAME");
                var member = Restriction(restrictions, "MEMBER_UNIQUE_NAME");
                var treeOp = Restriction(restrictions, "TREE_OP");

                // The restrictions narrow the members together (all must hold). Measure members
                // are never listed here, because AllMembers holds only hierarchy members.
                IEnumerable<FlatMember> members = this.Cube.AllMembers;
                if (level != null)
                    members = members.Where(m => m.LevelUniqueName == level);
                if (hierarchy != null)
                    members = members.Where(m => m.Hierarchy.UniqueName == hierarchy);
                if (member != null)
                {
                    // TREE_OP "1" asks for the member's children; any other value, or none, gives
                    // the member itself. Only All members have children.
                    members = treeOp == "1"
                        ? members.Where(m => m.Parent != null && m.Parent.UniqueName == member)
                        : members.Where(m => m.UniqueName == member);
                }
                return (IEnumerable<Member>)members.Select(m => this.ToMember(m)).ToList();
            });
        }

        #endregion

        public Task<Result> ExecuteStatementAsync(string statement, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> parameters)
        {
            // The statement is parsed and evaluated before the task is returned.
            return Run(() => new FlatMdxQuery(this.Cube, statement).Execute());
        }

        Member ToMember(FlatMember m)
        {
            return new Member
            {
                Name = m.Caption,
                UniqueName = m.UniqueName,
                Caption = m.Caption,
                CatalogName = this._metadata.CatalogName,
                CubeName = this._metadata.CubeName,
                ChildrenCardinality = m.Children.Count,
                DimensionUniqueName = "[" + m.Hierarchy.Name + "]",
                HierarchyUniqueName = m.Hierarchy.UniqueName,
                LevelDepth = m.Depth,
                LevelUniqueName = m.LevelUniqueName,
                MemberType = m.Parent == null ? MemberType.All : MemberType.Regular,
                ParentLevel = m.Parent == null ? 0 : m.Parent.Depth,
                ParentUniqueName = m.Parent == null ? null : m.Parent.UniqueName,
            };
        }

        static string Restriction(IEnumerable<KeyValueItem> restrictions, string key)
        {
            if (restrictions == null)
                return null;
            // The first restriction with the key wins. Keys are compared exactly, case included.
            var item = restrictions.FirstOrDefault(r => r.Key == key);
            return item == null ? null : item.Value;
        }

        /// <summary>
        /// The work runs on the calling thread, and a completed task is returned. An exception goes
        /// into the task instead of being thrown from the call.
        /// </summary>
        static Task<T> Run<T>(Func<T> work)
        {
            var tcs = new TaskCompletionSource<T>();
            try
            {
                tcs.SetResult(work());
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }
            return tcs.Task;
        }
    }

    /// <summary>
    /// The cube built from the items: hierarchies with their members, and the measures.
    /// </summary>
    internal class FlatCube
    {
        public FlatCube(IEnumerable itemsSource, DataSourceMetadata metadata)
        {
            // The items are copied once. An empty source gives a cube with no hierarchies and no
            // measures.
            this.Items = itemsSource.Cast<object>().ToList();
            this.Hierarchies = new List<FlatHierarchy>();
            this.Measures = new List<FlatMeasure>();
            if (this.Items.Count == 0)
                return;

            // The properties come from the first item only, and every item is read through these
            // same descriptors.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this.Items[0]))
            {
                var hierarchyDescriptor = new HierarchyDescriptor(property);
                // The source can adjust the descriptor before the hierarchy is built from it.
                if (metadata.Source != null)
                    metadata.Source.OnInitializeHierarchyDescriptor(hierarchyDescriptor);
                // Every property becomes a hierarchy, including the ones that are also measures.
                var hierarchy = new FlatHierarchy(property, this.Items, hierarchyDescriptor);
                this.Hierarchies.Add(hierarchy);

                // When MeasureProperties is given, it alone names the measures. Otherwise every
                // numeric property is a measure.
                bool isMeasure = metadata.MeasureProperties != null
                    ? metadata.MeasureProperties.Contains(property.Name)
                    : IsNumeric(property.PropertyType);
                if (isMeasure)
                {
                    var measureDescriptor = new MeasureDescriptor(property);
                    if (metadata.Source != null)
                        metadata.Source.OnInitializeMeasureDescriptor(measureDescriptor);
                    this.Measures.Add(new FlatMeasure { Name = property.Name, UniqueName = "[Measures].[" + property.Name + "]", Property = property, Descriptor = measureDescriptor, Source = metadata.Source });
                }
            }
        }

        public IList<object> Items { get; private set; }
        public IList<FlatHierarchy> Hierarchies { get; private set; }
        public IList<FlatMeasure> Measures { get; private set; }

        public IEnumerable<FlatMember> AllMembers
        {
            get
            {
                foreach (var h in this.Hierarchies)
                {
                    yield return h.AllMember;
                    foreach (var m in h.Members)
                        yield return m;
                }
            }
        }

        static bool IsNumeric(Type type)
        {
            // Nullable types are unwrapped, so an int? property counts as numeric.
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    internal class FlatHierarchy
    {
        public FlatHierarchy(PropertyDescriptor property, IList<object> items, HierarchyDescriptor descriptor)
        {
            LevelDescriptor allLevel, valueLevel;
            // The All level's descriptor is looked up by the member name "All", and the value
            // level's by the property name.
            descriptor.LevelDescriptors.TryGetItem(FlatDataProvider.AllMemberName, out allLevel);
            descriptor.LevelDescriptors.TryGetItem(property.Name, out valueLevel);
            this.Property = property;
            this.Name = property.Name;
            // For the property Region: hierarchy [Region].[Region], levels
            // [Region].[Region].[(All)] and [Region].[Region].[Region].
            this.UniqueName = "[" + this.Name + "].[" + this.Name + "]";
            this.AllLevelUniqueName = this.UniqueName + ".[" + FlatDataProvider.AllLevelName + "]";
            this.LevelUniqueName = this.UniqueName + ".[" + this.Name + "]";
            this.AllMember = new FlatMember { Hierarchy = this, UniqueName = this.UniqueName + ".[" + FlatDataProvider.AllMemberName + "]", Caption = FlatDataProvider.AllMemberName, Depth = 0, LevelUniqueName = this.AllLevelUniqueName };
            // The All caption comes from the level's member provider, called on the first item.
            if (allLevel.MemberProvider != null && items.Count > 0)
                this.AllMember.Caption = Convert.ToString(allLevel.MemberProvider(items[0]), CultureInfo.CurrentCulture);
            this.Members = new List<FlatMember>();
            // There is one member per distinct value (by Equals), in Comparer<object>.Default
            // order. A null value becomes a member too.
            foreach (var value in items.Select(i => property.GetValue(i)).Distinct().OrderBy(v => v, Comparer<object>.Default))
            {
                // The key in the unique name uses the invariant culture, so names stay the same
                // across cultures; value 3 gives [Region].[Region].&[3]. The caption shown uses
                // the current culture, from the first item with that value.
                var caption = Convert.ToString(value, CultureInfo.InvariantCulture);
                string shown = caption;
                if (valueLevel.MemberProvider != null)
                    shown = Convert.ToString(valueLevel.MemberProvider(items.First(i => Equals(property.GetValue(i), value))), CultureInfo.CurrentCulture);
                var member = new FlatMember { Hierarchy = this, Key = value, Caption = shown, UniqueName = this.UniqueName + ".&[" + caption + "]", Depth = 1, LevelUniqueName = this.LevelUniqueName, Parent = this.AllMember };
                this.Members.Add(member);
                this.AllMember.Children.Add(member);
            }
        }

        public string Name { get; private set; }
        public string UniqueName { get; private set; }
        public string AllLevelUniqueName { get; private set; }
        public string LevelUniqueName { get; private set; }
        public PropertyDescriptor Property { get; private set; }
        public FlatMember AllMember { get; private set; }
        public IList<FlatMember> Members { get; private set; }
    }

    internal class FlatMember
    {
        public FlatMember()
        {
            this.Children = new List<FlatMember>();
        }

        public FlatHierarchy Hierarchy { get; set; }
        public FlatMeasure Measure { get; set; }
        public FlatMember Parent { get; set; }
        public IList<FlatMember> Children { get; private set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public string LevelUniqueName { get; set; }
        public int Depth { get; set; }
        public object Key { get; set; }

        public string HierarchyUniqueName
        {
            // Measure members have no Hierarchy, so they report [Measures].
            get { return this.Measure != null ? "[Measures]" : this.Hierarchy.UniqueName; }
        }

        /// <summary>
        /// The All member and the measures match every item.
        /// </summary>
        public bool Matches(object item)
        {
            // A value member matches the items whose property equals its Key.
            if (this.Measure != null || this.Parent == null)
                return true;
            return Equals(this.Hierarchy.Property.GetValue(item), this.Key);
        }
    }

    internal class FlatMeasure
    {
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public PropertyDescriptor Property { get; set; }
        public MeasureDescriptor Descriptor { get; set; }
        public FlatDataSource Source { get; set; }

        FlatMember _member;

        public FlatMember Member
        {
            get
            {
                // Created once and kept, so every lookup of the measure gives the same member
                // object.
                if (this._member == null)
                    this._member = new FlatMember { Measure = this, UniqueName = this.UniqueName, Caption = this.Name, LevelUniqueName = "[Measures].[MeasuresLevel]" };
                return this._member;
            }
        }

        /// <summary>
        /// The value a handler of the source's AggregateMeasure gives, else the descriptor's
        /// aggregation (by default the sum) of the property over the items; null when there are none.
        /// </summary>
        public object Aggregate(IEnumerable<object> items)
        {
            // The items are read into a list once, because both the handler and the loop use them.
            var matching = items.ToList();
            if (matching.Count == 0)
                return null;
            object handled;
            // A handler that reports it handled the measure supplies the value, even if that value
            // is null.
            if (this.Source != null && this.Source.OnAggregateMeasure(this.Descriptor, matching, out handled))
                return handled;
            MeasureAggregation aggregation = this.Descriptor != null ? this.Descriptor.Aggregation : MeasureAggregation.Sum;
            // min and max start at the extremes, so the first value replaces both.
            double sum = 0, min = double.MaxValue, max = double.MinValue;
            int count = 0;
            foreach (var item in matching)
            {
                var value = this.Property.GetValue(item);
                // Null values are skipped and not counted. For example, 2, null, 4 gives a sum of
                // 6, a count of 2 and an average of 3.
                if (value == null)
                    continue;
                double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                sum += number;
                min = Math.Min(min, number);
                max = Math.Max(max, number);
                count++;
            }
            // When every value is null, the cell gets no value.
            if (count == 0)
                return null;
            switch (aggregation)
            {
                case MeasureAggregation.Count: return (double)count;
                case MeasureAggregation.Avg: return sum / count;
                case MeasureAggregation.Min: return min;
                case MeasureAggregation.Max: return max;
                // Sum, and any aggregation not listed above, gives the sum.
                default: return sum;
            }
        }

        /// <summary>
        /// A cell value as the descriptor's display format shows it.
        /// </summary>
        public string Format(object value)
        {
            var formattable = value as IFormattable;
            // The display format is used only for IFormattable values and only when a format is
            // set. Otherwise the value is converted with the current culture.
            if (formattable != null && this.Descriptor != null && !string.IsNullOrEmpty(this.Descriptor.DisplayFormat))
                return formattable.ToString(this.Descriptor.DisplayFormat, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
