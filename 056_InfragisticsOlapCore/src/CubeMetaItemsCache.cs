using System.Collections.Generic;
using System.Linq;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    /// <summary>
    /// The metadata of the current cube, and the members loaded so far, each kept with its ordinal
    /// in its level (the order the server gave).
    /// </summary>
    internal class CubeMetaItemsCache
    {
        readonly Dictionary<string, Member> _members = new Dictionary<string, Member>();
        readonly Dictionary<string, int> _memberOrdinals = new Dictionary<string, int>();
        readonly Dictionary<string, int> _levelMemberCounts = new Dictionary<string, int>();

        public CubeMetaItemsCache()
        {
            this.Measures = new List<Measure>();
            this.DimensionItems = new List<Dimension>();
            this.HierarchyItems = new List<Hierarchy>();
            this.LevelItems = new List<Level>();
            this.Kpis = new List<Kpi>();
            this.MeasureGroupDimensions = new List<MeasureGroupDimension>();
        }

        public IEnumerable<Measure> Measures { get; set; }
        public IEnumerable<Dimension> DimensionItems { get; set; }
        public IEnumerable<Hierarchy> HierarchyItems { get; set; }
        public IEnumerable<Level> LevelItems { get; set; }
        public IEnumerable<Kpi> Kpis { get; set; }
        public IEnumerable<MeasureGroupDimension> MeasureGroupDimensions { get; set; }
        public MeasureGroupMetaItemsCache MeasureGroupDimensionsCache { get; set; }

        /// <summary>
        /// A member already cached keeps its ordinal.
        /// </summary>
        public void AddMember(Member member)
        {
            // A member already cached keeps its first instance and ordinal; the repeat is ignored.
            if (this._members.ContainsKey(member.UniqueName))
                return;

            int count;
            // Members with no level are counted under the empty name. The ordinal is the number
            // already cached in that level, so the first member gets 0 and the next 1.
            this._levelMemberCounts.TryGetValue(member.LevelUniqueName ?? string.Empty, out count);
            this._members.Add(member.UniqueName, member);
            this._memberOrdinals.Add(member.UniqueName, count);
            this._levelMemberCounts[member.LevelUniqueName ?? string.Empty] = count + 1;
        }

        public bool TryGetMember(string memberUniqueName, out Member member)
        {
            return this._members.TryGetValue(memberUniqueName, out member);
        }

        public bool TryGetMemberOrdinal(string memberUniqueName, out int ordinal)
        {
            return this._memberOrdinals.TryGetValue(memberUniqueName, out ordinal);
        }

        public bool IsLevelLoaded(string levelUniqueName)
        {
            // A level counts as loaded once any of its members has been added. A null name is
            // never loaded.
            return levelUniqueName != null && this._levelMemberCounts.ContainsKey(levelUniqueName);
        }

        public Hierarchy FindHierarchy(string uniqueName)
        {
            // The search is linear and returns the first match, or null when there is none.
            return this.HierarchyItems.FirstOrDefault(h => h.UniqueName == uniqueName);
        }

        public Level FindLevel(string uniqueName)
        {
            return this.LevelItems.FirstOrDefault(l => l.UniqueName == uniqueName);
        }

        public Measure FindMeasure(string uniqueName)
        {
            return this.Measures.FirstOrDefault(m => m.UniqueName == uniqueName);
        }
    }

    /// <summary>
    /// The dimensions, measures and KPIs of each measure group.
    /// </summary>
    internal class MeasureGroupMetaItemsCache
    {
        readonly Dictionary<string, List<Dimension>> _dimensions = new Dictionary<string, List<Dimension>>();

        public MeasureGroupMetaItemsCache(IEnumerable<Dimension> dimensions, IEnumerable<Measure> measures, IEnumerable<Kpi> kpis, IEnumerable<MeasureGroupDimension> measureGroupDimensions)
        {
            // Measures and KPIs with no group name are grouped under the empty name. A lookup of
            // an unknown name gives an empty sequence.
            this.Measures = measures.ToLookup(m => m.MeasureGroupName ?? string.Empty);
            this.Kpis = kpis.ToLookup(k => k.MeasureGroupName ?? string.Empty);
            foreach (var mgd in measureGroupDimensions)
            {
                List<Dimension> list;
                if (!this._dimensions.TryGetValue(mgd.MeasureGroupName ?? string.Empty, out list))
                {
                    list = new List<Dimension>();
                    this._dimensions.Add(mgd.MeasureGroupName ?? string.Empty, list);
                }
                // Each group and dimension pair adds every dimension with that unique name, so a
                // pair listed twice adds the dimension twice.
                list.AddRange(dimensions.Where(d => d.UniqueName == mgd.DimensionUniqueName));
            }
        }

        public ILookup<string, Measure> Measures { get; private set; }

        public ILookup<string, Kpi> Kpis { get; private set; }

        public IList<Dimension> GetDimensions(string measureGroupName)
        {
            List<Dimension> list;
            // An unknown group gets a new empty list that isn't stored, so adding to it doesn't
            // change the cache.
            return this._dimensions.TryGetValue(measureGroupName ?? string.Empty, out list) ? list : new List<Dimension>();
        }
    }
}
