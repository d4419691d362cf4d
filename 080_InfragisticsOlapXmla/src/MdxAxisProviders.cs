using System.Collections.Generic;
using System.Linq;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// Builds the MDX axis of the rows or the columns: a set crossing one element per axis item
    /// (a hierarchy gives the members of its top level, a level its members, the measure list the
    /// chosen measures), each with the children of its expanded members (RootPositionInfo).
    /// Built over positions of a result axis instead, it gives the children of those positions.
    /// </summary>
    internal class MdxDimensionAxisProvider : IMdxAxisProvider
    {
        readonly OlapDataSourceInternal _dataSource;
        readonly IList<ICoreOlapElement> _elements;
        readonly Axis _resultAxis;
        readonly IList<IPositionItem<string, object>> _positions;

        public MdxDimensionAxisProvider(OlapDataSourceInternal dataSource, MdxDimensionAxisSettings mdxSettings, IList<ICoreOlapElement> elements, PositionItemInfo<string, object> rootPositionInfo)
        {
            this._dataSource = dataSource;
            this.MdxSettings = mdxSettings;
            // Copied with ToList so later changes to the caller's list do not change the axis this
            // provider builds.
            this._elements = elements.ToList();
            this.RootPositionInfo = rootPositionInfo;
        }

        public MdxDimensionAxisProvider(Axis resultAxis, MdxDimensionAxisSettings mdxSettings, IList<IPositionItem<string, object>> positions)
        {
            this._resultAxis = resultAxis;
            this.MdxSettings = mdxSettings;
            this._positions = positions;
            // In this constructor _dataSource and _elements stay null: CreateAxis returns an axis
            // with no set, and the positions are used only by ExtendAxis.
            this.RootPositionInfo = resultAxis.PositionResolver.RootPositionInfo;
        }

        public MdxDimensionAxisSettings MdxSettings { get; private set; }

        public PositionItemInfo<string, object> RootPositionInfo { get; set; }

        public IMdxAxis CreateAxis(int axisIndex)
        {
            var axis = new MdxAxis(this.MdxSettings, axisIndex);
            // An axis with no set has an empty expression, so BuildMdxQuery leaves it out of the
            // SELECT.
            if (this._elements == null)
                return axis;

            var set = new MdxSet(this.MdxSettings.MdxSetSettings);
            // m is the element's place in the crossing. It must equal the PositionItemIndex of
            // that element's nodes in RootPositionInfo, or the expansion state lands on the wrong
            // element.
            for (int m = 0; m < this._elements.Count; m++)
            {
                set.AddElement(this.CreateElement(this._elements[m], m));
            }
            axis.AddSet(set);
            return axis;
        }

        /// <summary>
        /// The axis with a set for the children of each position this provider was built over.
        /// </summary>
        public IMdxAxis ExtendAxis(IMdxAxis mdxAxis, int axisIndex)
        {
            var axis = new MdxAxis(this.MdxSettings, axisIndex);
            // A null position list gives an axis with no set. Each position gets its own set, and
            // MdxAxis joins the sets in braces.
            foreach (var position in this._positions ?? new List<IPositionItem<string, object>>())
            {
                var set = new MdxSet(this.MdxSettings.MdxSetSettings);
                set.AddElement(new MdxChildrenCollectionElement(position.Key));
                axis.AddSet(set);
            }
            return axis;
        }

        IMdxElement CreateElement(ICoreOlapElement element, int memberIndex)
        {
            if (element is MeasureList)
            {
                var measures = new MdxCollectionElement();
                // Returns before the expansion lookup, so expanded state never applies to the
                // measure list.
                foreach (var measure in this._dataSource.Measures)
                    measures.AddElement(new MdxSingleElement(measure.UniqueName, measure.UniqueName, 0));
                return measures;
            }

            IMdxElement members;
            var hierarchy = element as Hierarchy;
            if (hierarchy != null)
            {
                // The top level is the smallest Depth among the cached levels of this hierarchy:
                // with depths 0 and 1 it takes 0. When no level is cached, the hierarchy unique
                // name itself is followed by ".Members".
                var topLevel = this._dataSource.CubeCache.LevelItems
                    .Where(l => l.HierarchyUniqueName == hierarchy.UniqueName)
                    .OrderBy(l => l.Depth)
                    .FirstOrDefault();
                members = topLevel != null
                    ? (IMdxElement)new MdxLevelMembersElement(topLevel.UniqueName)
                    : new MdxLevelMembersElement(hierarchy.UniqueName);
            }
            else
            {
                members = new MdxLevelMembersElement(element.UniqueName);
            }

            var expanded = new List<string>();
            if (this.RootPositionInfo != null)
                CollectExpanded(this.RootPositionInfo, memberIndex, expanded);
            // With nothing expanded, the bare members element is returned without braces.
            if (expanded.Count == 0)
                return members;

            var collection = new MdxCollectionElement();
            collection.AddElement(members);
            // Distinct keeps a member reached under several parent nodes to a single ".Children"
            // entry.
            foreach (var memberUniqueName in expanded.Distinct())
                collection.AddElement(new MdxChildrenCollectionElement(memberUniqueName));
            return collection;
        }

        /// <summary>
        /// Depth-first walk of the position tree that collects the keys of expanded nodes of item
        /// memberIndex. Nodes of later items are skipped together with their subtrees.
        /// </summary>
        static void CollectExpanded(PositionItemInfo<string, object> node, int memberIndex, IList<string> expanded)
        {
            foreach (var child in node.Values)
            {
                if (child.PositionItemIndex == memberIndex)
                {
                    if (child.IsExpanded)
                        expanded.Add(child.Key);
                    // Expanded children of expanded members are shown too.
                    CollectExpanded(child, memberIndex, expanded);
                }
                else if (child.PositionItemIndex < memberIndex)
                {
                    // Nodes of item m sit below nodes of items 0..m-1, so the walk passes through
                    // earlier items to reach them.
                    CollectExpanded(child, memberIndex, expanded);
                }
            }
        }
    }

    /// <summary>
    /// Builds the slicer (WHERE) of a query: the measure when only one is chosen, and the members
    /// kept by each filter that has members selected.
    /// </summary>
    internal class MdxSlicerAxisProvider : IMdxAxisProvider
    {
        readonly OlapDataSourceInternal _dataSource;
        readonly IList<AxisElement> _slicerFilters;

        public MdxSlicerAxisProvider(OlapDataSourceInternal dataSource, IList<AxisElement> columnFilters, IList<AxisElement> rowFilters, IList<AxisElement> slicerFilters, MdxSettings mdxSettings)
        {
            this._dataSource = dataSource;
            this.ColumnFilters = columnFilters;
            this.RowFilters = rowFilters;
            this._slicerFilters = slicerFilters;
            this.MdxSettings = mdxSettings;
        }

        public IList<AxisElement> ColumnFilters { get; private set; }

        public IList<AxisElement> RowFilters { get; private set; }

        public MdxSettings MdxSettings { get; private set; }

        public IMdxAxis CreateAxis(int axisIndex)
        {
            var axis = new MdxAxis(this.MdxSettings.SlicerAxisSettings, axisIndex);
            // The set uses default MdxSetSettings, not the slicer axis settings.
            var set = new MdxSet(new MdxSetSettings());
            // With zero or several measures, no measure goes into the slicer.
            if (this._dataSource.Measures.Count == 1)
            {
                var measure = this._dataSource.Measures[0];
                set.AddElement(new MdxSingleElement(measure.UniqueName, measure.UniqueName, 0));
            }
            foreach (var filter in this._slicerFilters)
            {
                // A filter with no selected members adds nothing, so it does not restrict the
                // slicer and never writes an empty "{}".
                if (filter.MemberNames.Count == 0)
                    continue;
                var members = new MdxCollectionElement();
                foreach (var name in filter.MemberNames)
                    members.AddElement(new MdxSingleElement(name, name, 0));
                set.AddElement(members);
            }
            axis.AddSet(set);
            return axis;
        }
    }

    /// <summary>
    /// Writes the MDX statement of the axes: SELECT [NON EMPTY] axis [DIMENSION PROPERTIES ...]
    /// ON AXIS(n), ... FROM [cube] [WHERE (slicer)].
    /// </summary>
    internal class MdxQueryBuilder
    {
        public MdxQueryBuilder(MdxSettings mdxSettings)
        {
            this.MdxSettings = mdxSettings;
        }

        public MdxSettings MdxSettings { get; private set; }

        public string BuildMdxQuery(IMdxAxis columnsAxis, IMdxAxis rowsAxis, IMdxAxis slicerAxis, MdxCalculatedMembersCache calculatedMembersCache, string cubeName)
        {
            var sb = new System.Text.StringBuilder();
            // The WITH clause is written only when the cache has members. The trailing space after
            // each member separates it from SELECT.
            if (calculatedMembersCache != null && calculatedMembersCache.Members.Count > 0)
            {
                sb.Append("WITH ");
                foreach (var member in calculatedMembersCache.Members)
                    sb.Append("MEMBER ").Append(member.Key).Append(" AS ").Append(member.Value).Append(' ');
            }

            sb.Append("SELECT ");
            // Null axes and axes with an empty expression are dropped. AXIS(n) takes
            // axis.AxisIndex, not the place in this list, so dropping the columns does not
            // renumber the rows.
            var axes = new[] { columnsAxis, rowsAxis }.Where(a => a != null && a.MdxExpression.Length > 0).ToList();
            for (int i = 0; i < axes.Count; i++)
            {
                var axis = axes[i];
                // Only MdxDimensionAxisSettings carry Distinct, Hierarchize, NonEmpty and
                // properties. Any other settings write the bare expression.
                var settings = (axis is MdxAxis ? ((MdxAxis)axis).Settings : null) as MdxDimensionAxisSettings;
                string expression = axis.MdxExpression;
                if (settings != null && settings.Distinct)
                    expression = "Distinct(" + expression + ")";
                // Hierarchize wraps the Distinct result: "Hierarchize(Distinct(x))".
                if (settings != null && settings.Hierarchize)
                    expression = "Hierarchize(" + expression + ")";
                if (i > 0)
                    sb.Append(", ");
                if (settings != null && settings.NonEmpty)
                    sb.Append("NON EMPTY ");
                sb.Append(expression);
                if (settings != null && settings.AddDimensionProperties && settings.DimensionProperties.Count > 0)
                    sb.Append(" DIMENSION PROPERTIES ").Append(string.Join(", ", settings.DimensionProperties));
                sb.Append(" ON AXIS(").Append(axis.AxisIndex).Append(')');
            }

            // Closing brackets are doubled, so "A]B" becomes "[A]]B]". cubeName must not be null.
            sb.Append(" FROM [").Append(cubeName.Replace("]", "]]")).Append(']');

            if (slicerAxis != null)
            {
                // The elements of all slicer sets are flattened into one tuple. With no elements,
                // no WHERE clause is written.
                var elements = slicerAxis.GetMdxSets().SelectMany(s => s.GetMdxElements()).ToList();
                if (elements.Count > 0)
                    sb.Append(" WHERE (").Append(string.Join(", ", elements.Select(e => e.MdxExpression))).Append(')');
            }
            return sb.ToString();
        }
    }
}
