using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// Base of the MDX elements: the source expression and the element type.
    /// </summary>
    public abstract class MdxElement : IMdxItemElement
    {
        public MdxElementType ElementType { get; protected set; }

        public string SourceItemExpression { get; protected set; }

        /// <summary>
        /// The expression is fixed at construction, so the base RebuildExpression does nothing.
        /// </summary>
        public virtual string MdxExpression
        {
            get { return this.SourceItemExpression; }
        }

        public virtual void RebuildExpression()
        {
        }
    }

    /// <summary>
    /// The members of a level: [Level].Members.
    /// </summary>
    public class MdxLevelMembersElement : MdxElement
    {
        public MdxLevelMembersElement(string levelUniqueName)
        {
            this.ElementType = MdxElementType.Collection;
            this.LevelUniqueName = levelUniqueName;
            // No brackets are added: "[Date].[Year]" gives "[Date].[Year].Members".
            this.SourceItemExpression = levelUniqueName + ".Members";
        }

        public string LevelUniqueName { get; private set; }
    }

    /// <summary>
    /// The children of a member: [Member].Children.
    /// </summary>
    public class MdxChildrenCollectionElement : MdxElement
    {
        public MdxChildrenCollectionElement(string memberUniqueName)
        {
            this.ElementType = MdxElementType.Collection;
            this.MemberUniqueName = memberUniqueName;
            this.SourceItemExpression = memberUniqueName + ".Children";
        }

        public string MemberUniqueName { get; private set; }
    }

    /// <summary>
    /// A union of elements: {e1, e2, ...}.
    /// </summary>
    public class MdxCollectionElement : MdxElement, IMdxCollectionElement
    {
        readonly List<IMdxElement> _elements = new List<IMdxElement>();

        public MdxCollectionElement()
        {
            this.ElementType = MdxElementType.Collection;
            // A read-only view over the same list, so elements added later show through it.
            this.CollectionElements = new ReadOnlyCollection<IMdxElement>(this._elements);
        }

        public ReadOnlyCollection<IMdxElement> CollectionElements { get; private set; }

        public void AddElement(IMdxElement mdxElement)
        {
            this._elements.Add(mdxElement);
        }

        public override string MdxExpression
        {
            // Recomputed on every read, nested collections included. With no elements it gives
            // "{}".
            get { return "{" + string.Join(", ", this._elements.Select(e => e.MdxExpression)) + "}"; }
        }
    }

    /// <summary>
    /// Calculated members a query defines (WITH MEMBER); the queries built here define none.
    /// </summary>
    public class MdxCalculatedMembersCache
    {
        readonly Dictionary<string, string> _members = new Dictionary<string, string>();

        public IDictionary<string, string> Members
        {
            get { return this._members; }
        }
    }

    /// <summary>
    /// An axis of a query: the union of its enabled sets.
    /// </summary>
    public class MdxAxis : IMdxAxis
    {
        readonly List<IMdxSet> _sets = new List<IMdxSet>();
        string _expression;

        public MdxAxis(MdxAxisSettings settings, int axisIndex)
        {
            this.Settings = settings;
            this.AxisIndex = axisIndex;
        }

        public MdxAxisSettings Settings { get; private set; }

        public int AxisIndex { get; set; }

        public IEnumerable<IMdxSet> GetMdxSets()
        {
            return this._sets;
        }

        public void AddSet(IMdxSet mdxSet)
        {
            this._sets.Add(mdxSet);
            // Clears the cached expression so the next read rebuilds it. A change to a set already
            // added, such as its IsEnabled, needs an explicit RebuildExpression.
            this._expression = null;
        }

        public string MdxExpression
        {
            get
            {
                if (this._expression == null)
                    this.RebuildExpression();
                return this._expression;
            }
        }

        public void RebuildExpression()
        {
            var sets = this._sets.Where(s => s.IsEnabled && s.GetMdxElements().Any()).Select(s => s.MdxExpression).ToList();
            // No usable set gives an empty string, one gives that set as is, two sets A and B give
            // "{A, B}".
            this._expression = sets.Count == 0 ? string.Empty : sets.Count == 1 ? sets[0] : "{" + string.Join(", ", sets) + "}";
        }
    }
}
