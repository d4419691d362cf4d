/*
 * A member element that also records its hierarchy's unique name and a link to a parent member, so
 * callers can walk upward from it. The base constructor fixes its element type as Member.
 */
namespace Infragistics.Olap.Xmla
{
    public class MdxDimensionMember : MdxSingleElement
    {
        public MdxDimensionMember(string elementExpression, string elementUniqueName, int memberDepth
          , string parentHierarchyUniqueName
          , MdxDimensionMember parent)
            : base(elementExpression, elementUniqueName, memberDepth)
        {            
            this.ParentHierarchyUniqueName = parentHierarchyUniqueName;
            this.Parent = parent;
        }
        public string ParentHierarchyUniqueName
        {
            get;
            private set;
        }
        public MdxDimensionMember Parent
        {
            get;
            private set;
        }
    }
}
