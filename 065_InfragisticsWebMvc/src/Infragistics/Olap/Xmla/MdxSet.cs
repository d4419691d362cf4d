/*
 * Builds an MDX set expression from an ordered list of elements and joins two or more of them into
 * a nested CrossJoin chain. Elements enter only through AddElement, which drops unsupported types
 * and marks the cached text stale, so the next MdxExpression read rebuilds it.
 * AddElementExpression renders each element and may wrap it in AddCalculatedMembers, depending on
 * the MdxSetSettings instance. The virtual members let derived classes change which elements are
 * accepted and how they are rendered.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
namespace Infragistics.Olap.Xmla
{
    public class MdxSet : IMdxSet
  {
    IList<IMdxElement> _elementsList;
    /// <summary>
    /// A read-only view over _elementsList, so Elements reflects every AddElement without exposing
    /// Add.
    /// </summary>
    ReadOnlyCollection<IMdxElement> _elements;
    /// <summary>
    /// Only AddElement clears this flag. Changes to MdxSettings or to an element's own text leave
    /// the cached expression stale until RebuildExpression runs.
    /// </summary>
    bool _isExpressionReady;
    string _expression;
    public MdxSet() : 
        this(new MdxSetSettings())
    {
        this._elementsList = new List<IMdxElement>();
        this._elements = new ReadOnlyCollection<IMdxElement>(this._elementsList);
        this.IsEnabled = true;
    }
    public MdxSet(MdxSetSettings mdxSettings)
    {
        this._elementsList = new List<IMdxElement>();
        this._elements = new ReadOnlyCollection<IMdxElement>(this._elementsList);
        this.IsEnabled = true;
        this.MdxSettings = mdxSettings != null ? mdxSettings : new MdxSetSettings();
    }
    public MdxSetSettings MdxSettings
    {
      get;
      set;
    }
    public bool IsEnabled
    {
      get;
      set;
    }
    public ReadOnlyCollection<IMdxElement> Elements
    {
      get { return this._elements; }
    }
    public string MdxExpression
    {
      get
      {
        if (!this._isExpressionReady)
        {
            this._expression = this.GetMdxExpression();
            this._isExpressionReady = true;
        }
        return this._expression;
      }
    }
    public void RebuildExpression()
    {
        this._expression = this.GetMdxExpression();
        this._isExpressionReady = true;
    }
    public void AddElement(IMdxElement mdxElement)
    {
      // Unsupported elements are dropped without any error or return value.
      if (this.SupportsElementType(mdxElement))
      {
          this._elementsList.Add(mdxElement);
          this._isExpressionReady = false;
      }
    }
    public IEnumerable<IMdxElement> GetMdxElements()
    {
      IEnumerator<IMdxElement> e = this._elementsList.GetEnumerator();
      while (e.MoveNext())
      {
        yield return e.Current;
      }
    }
    public virtual bool SupportsElementType(IMdxElement mdxElement)
    {
      switch (mdxElement.ElementType)
      {
        case MdxElementType.Member:
        case MdxElementType.MemberTree:
        case MdxElementType.Calculated:
        case MdxElementType.Collection:
          return true;
        default:
          return false;
      }
    }
    protected virtual string GetMdxExpression()
    {
      StringBuilder sb = new StringBuilder();

      // The set needs at least one element: on an empty set, Elements[0] throws
      // ArgumentOutOfRangeException.
      IMdxElement element = this.Elements[0];
      this.AddElementExpression(sb, element);

      for (int i = 1; i < this.Elements.Count; i++)
      {
        // Each later element wraps everything built so far as the first CrossJoin argument. For A,
        // B, C the text goes from A to CrossJoin( newline A, newline B), and that whole text is
        // then wrapped again with C as the second argument.
        sb.Insert(0, "CrossJoin(");
        sb.Insert(0 + "CrossJoin(".Length, System.Environment.NewLine);
        sb.Append(",");
        sb.Append(System.Environment.NewLine);

        IMdxElement e = this.Elements[i];
       
        this.AddElementExpression(sb, e);        

        sb.Append(")");
      }
      return sb.ToString();
    }

    protected virtual void AddElementExpression(StringBuilder stringBuilder, IMdxElement mdxElement)
    {
      // A separate builder lets the Insert(0, ...) in AddCalculatedMembers wrap only this element,
      // not the CrossJoin text already in the outer builder.
      System.Text.StringBuilder elementSB = new System.Text.StringBuilder();

      switch (mdxElement.ElementType)
      {
        case MdxElementType.Calculated:
          {
            // Calculated elements render by unique name rather than by MdxExpression. A Calculated
            // element that is not an MdxSingleElement throws InvalidCastException here.
            string elementUniqueName = ((MdxSingleElement)mdxElement).ElementUniqueName;
            elementSB.Append("{");
            elementSB.Append(elementUniqueName);
            elementSB.Append("}");
          }
          break;
        case MdxElementType.Member:
          elementSB.Append("{");
          elementSB.Append(mdxElement.MdxExpression);
          elementSB.Append("}");
          break;
        case MdxElementType.MemberTree:
        case MdxElementType.Collection:
          elementSB.Append(mdxElement.MdxExpression);
          break;
        default:
          break;
      }

      if (mdxElement is MdxLevelMembersElement || mdxElement is MdxChildrenCollectionElement)
        this.AddCalculatedMembers(elementSB, mdxElement);


      if (mdxElement.ElementType == MdxElementType.Member ||
          mdxElement.ElementType == MdxElementType.MemberTree)
        this.AddVisualTotals(elementSB, mdxElement);

      stringBuilder.Append(elementSB);
    }
    
    /// <summary>
    /// The base version adds nothing, so the VisualTotals flag has no effect on the text unless a
    /// derived class overrides this.
    /// </summary>
    protected virtual void AddVisualTotals(StringBuilder stringBuilder, IMdxElement mdxElement)
    {
    }

    protected virtual void AddCalculatedMembers(StringBuilder stringBuilder, IMdxElement mdxElement)
    {
        // With the flag on, element text X becomes AddCalculatedMembers(X).
        if (this.MdxSettings.AddCalculatedMembers)
        {
          stringBuilder.Insert(0, "AddCalculatedMembers(");
          stringBuilder.Append(")");
        }
    }

    public IMdxSet Clone()
    {
      // The clone shares this settings object and the same element instances. It starts with
      // IsEnabled true and is a plain MdxSet whatever this instance's type.
      MdxSet clonedSet = new MdxSet(this.MdxSettings);
      foreach (var item in this.Elements)
      {
          clonedSet.AddElement(item);
      }
      return clonedSet;
    }
  }
}
