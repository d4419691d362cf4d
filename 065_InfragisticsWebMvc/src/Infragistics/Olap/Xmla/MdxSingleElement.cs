/*
 * A single member or calculated element. The constructor accepts only those two element types and
 * stores the source expression, which MdxExpression returns unchanged, together with a unique name
 * and a depth.
 */
using System;
namespace Infragistics.Olap.Xmla
{
  public class MdxSingleElement : MdxElement
  {
    public MdxSingleElement(string elementExpression, string elementUniqueName, int memberDepth)
      : this(elementExpression, elementUniqueName, memberDepth, MdxElementType.Member)
    {

    }
    public MdxSingleElement(string elementExpression, string elementUniqueName, int memberDepth, MdxElementType elementType)      
    {
        this.MemberDepth = memberDepth;
        // Any other type throws ArgumentException; MemberDepth is already assigned by then, but
        // the object is never returned.
        if (elementType == MdxElementType.Member || elementType == MdxElementType.Calculated)
        {
          this.SourceItemExpression = elementExpression;
          this.ElementUniqueName = elementUniqueName;
          this.ElementType = elementType;
        }
        else
          throw new ArgumentException("Element type could be MdxElementType.Member or MdxElementType.Calculated", "elementType");
    }
    
    public override string MdxExpression
    {
      get
      {
        return this.SourceItemExpression;
      }
    }

    public string ElementUniqueName
    {
        get;
        private set;
    }
    public int MemberDepth
    {
        get;
        private set;
    }
  }
}
