using System;
using System.Collections.Generic;

namespace Infragistics.Olap.Core.Data
{
    /// <summary>
    /// Common part of the metadata items: names, caption and description.
    /// </summary>
    public abstract class OlapElement : ICoreOlapElement
    {
        public string Name { get; set; }
        public string UniqueName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Uses UniqueName and falls back to Name when it is null; when both are null the result is
        /// null.
        /// </summary>
        public override string ToString()
        {
            return this.UniqueName ?? this.Name;
        }
    }

    public class Catalog : OlapElement
    {
    }

    /// <summary>
    /// The two dates are non-nullable, so a cube that never had them set reports DateTime.MinValue.
    /// </summary>
    internal class Cube : OlapElement
    {
        public string CatalogName { get; set; }
        public CubeType CubeType { get; set; }
        public DateTime LastProcessed { get; set; }
        public DateTime LastUpdated { get; set; }
    }

    internal class Dimension : OlapElement
    {
        public DimensionType DimensionType { get; set; }
    }

    internal class Hierarchy : OlapElement
    {
        public string AllMember { get; set; }
        public string DefaultMember { get; set; }
        public string DimensionUniqueName { get; set; }
        public string HierarchyDisplayFolder { get; set; }
        public HierarchyOrigin HierarchyOrigin { get; set; }
    }

    internal class Level : OlapElement
    {
        /// <summary>
        /// Read from the level number column of the levels rowset.
        /// </summary>
        public int Depth { get; set; }
        public string DimensionUniqueName { get; set; }
        public string HierarchyUniqueName { get; set; }
        public string LevelOrderingProperty { get; set; }
        public int LevelOrigin { get; set; }
        public int MembersCount { get; set; }
    }

    internal class Measure : OlapElement
    {
        public AggregatorType AggregatorType { get; set; }
        public string DefaultFormatString { get; set; }
        public string MeasureDisplayFolder { get; set; }
        public string MeasureGroupName { get; set; }
    }

    internal class MeasureGroup : OlapElement
    {
        public string CatalogName { get; set; }
        public string CubeName { get; set; }
    }

    /// <summary>
    /// Has no names or caption of its own: it links a measure group to a dimension through their
    /// names, so it does not derive from OlapElement.
    /// </summary>
    internal class MeasureGroupDimension
    {
        public string CatalogName { get; set; }
        public string CubeName { get; set; }
        public CardinalityType DimensionCardinality { get; set; }
        public string DimensionGranularity { get; set; }
        public string DimensionPath { get; set; }
        public string DimensionUniqueName { get; set; }
        public bool IsDimensionVisible { get; set; }
        public bool IsFactDimension { get; set; }
        public CardinalityType MeasureGroupCardinality { get; set; }
        public string MeasureGroupName { get; set; }
    }

    internal class Kpi : OlapElement
    {
        public string MeasureGroupName { get; set; }
        public string Value { get; set; }
        public string Goal { get; set; }
        public string Status { get; set; }
        public string Trend { get; set; }
    }

    internal class Member : OlapElement
    {
        public string CatalogName { get; set; }
        public string CubeName { get; set; }
        public int ChildrenCardinality { get; set; }
        public string DimensionUniqueName { get; set; }
        public string HierarchyUniqueName { get; set; }
        public int LevelDepth { get; set; }
        public string LevelUniqueName { get; set; }
        public MemberType MemberType { get; set; }
        public int ParentLevel { get; set; }
        public string ParentUniqueName { get; set; }

        /// <summary>
        /// Set for calculated members (a ScopeType value); null for the members of the cube.
        /// </summary>
        public int? Scope { get; set; }
    }

    /// <summary>
    /// Stands for the measures when they are placed on the rows or the columns.
    /// </summary>
    internal class MeasureList : OlapElement
    {
        /// <summary>
        /// The one unique name under which the measures appear; code that compares UniqueName with
        /// this constant finds them.
        /// </summary>
        public const string MeasuresUniqueName = "[Measures]";

        /// <summary>
        /// The name and caption are fixed here and are not read from the server.
        /// </summary>
        public MeasureList()
        {
            this.Name = "Measures";
            this.UniqueName = MeasuresUniqueName;
            this.Caption = "Measures";
        }
    }
}
