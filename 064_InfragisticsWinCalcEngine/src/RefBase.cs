using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Base of the references a control gives the calculation engine. A derived class names its
	/// element, finds its children by name and builds references from parsed names; RefBase walks
	/// the tuples of a name through them.
	/// </summary>
	public abstract class RefBase : IUltraCalcReference
	{
		private UltraCalcFormulaStates formulaStates;
		private RefParser relativeReference;

		protected RefBase()
		{
			this.formulaStates.RecalcVisible = true;
		}

		#region Abstract members

		public abstract string AbsoluteName { get; }

		public abstract string ElementName { get; }

		/// <summary>
		/// The reference this one belongs to; null for a root.
		/// </summary>
		public abstract RefBase BaseParent { get; }

		public abstract UltraCalcValue Value { get; set; }

		protected abstract IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef);

		protected abstract RefBase FindRoot();

		public abstract IUltraCalcReference FindItem(string name);

		public abstract IUltraCalcReference FindItem(string name, string index);

		public abstract IUltraCalcReference FindItem(string name, int index, bool isRelative);

		#endregion // Abstract members

		/// <summary>
		/// The "name(*)" form: every element of that name.
		/// </summary>
		public virtual IUltraCalcReference FindAll(string name)
		{
			return this.FindItem(name);
		}

		public virtual IUltraCalcReference FindSummaryItem(string name)
		{
			return new UltraCalcReferenceError(name, Utilities.GetString("LER_Calc_InvalidReference", name));
		}

		/// <summary>
		/// Builds a reference from a name; a name that can't be parsed or found gives an
		/// UltraCalcReferenceError.
		/// </summary>
		public virtual IUltraCalcReference CreateReference(string inReference)
		{
			try
			{
				RefParser rp = new RefParser(inReference);
				if (rp.TupleCount == 0)
					return new UltraCalcReferenceError(inReference, Utilities.GetString("LER_Calc_InvalidReference", inReference));

				return this.BuildReference(rp, false);
			}
			catch (UltraCalcException e)
			{
				return new UltraCalcReferenceError(inReference, e.Message);
			}
		}

		/// <summary>
		/// Walks the remaining tuples of a name down from start, each found by name and scope in
		/// the reference before it.
		/// </summary>
		protected IUltraCalcReference RefLoop(RefBase start, IEnumerator tuples, bool forceDataRef)
		{
			IUltraCalcReference current = start;
			while (tuples.MoveNext())
			{
				RefTuple tuple = (RefTuple)tuples.Current;
				RefBase currentBase = current as RefBase;
				if (currentBase == null)
					return new UltraCalcReferenceError(tuple.Name, Utilities.GetString("LER_Calc_InvalidReference", tuple.Name));

				if (tuple.Type == RefTuple.RefType.Parent)
				{
					current = currentBase.BaseParent;
					if (current == null)
						return new UltraCalcReferenceError(tuple.Name, Utilities.GetString("LER_Calc_InvalidReference", ".."));
					continue;
				}

				switch (tuple.Scope)
				{
					case RefTuple.RefScope.Index:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeIndex, false);
						break;
					case RefTuple.RefScope.RelativeIndex:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeIndex, true);
						break;
					case RefTuple.RefScope.ScopeID:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeID);
						break;
					case RefTuple.RefScope.All:
						current = currentBase.FindAll(tuple.Name);
						break;
					default:
						current = currentBase.FindItem(tuple.Name);
						break;
				}

				if (current == null)
					return new UltraCalcReferenceError(tuple.Name, Utilities.GetString("LER_Calc_InvalidReference", tuple.Name));
				if (current is UltraCalcReferenceError)
					return current;
			}
			return current;
		}

		/// <summary>
		/// References kept by their element are anchored; a RefUnAnchored wraps one to carry the
		/// relative name it was created from.
		/// </summary>
		public virtual bool IsAnchored
		{
			get { return true; }
		}

		/// <summary>
		/// The name, as parsed, that this reference was created from relative to another.
		/// </summary>
		public virtual RefParser RelativeReference
		{
			get { return this.relativeReference; }
			set { this.relativeReference = value; }
		}

		public RefParser ParsedReference
		{
			get { return new RefParser(this.AbsoluteName); }
		}

		internal RefBase Root
		{
			get { return this.FindRoot(); }
		}

		#region IUltraCalcReference

		public virtual IUltraCalcFormula Formula
		{
			get { return null; }
		}

		public virtual object Context
		{
			get { return null; }
		}

		public IUltraCalcReference Parent
		{
			get { return this.BaseParent; }
		}

		public string NormalizedAbsoluteName
		{
			get { return this.AbsoluteName.ToLower(CultureInfo.InvariantCulture); }
		}

		public virtual bool IsDisposedReference
		{
			get { return false; }
		}

		public virtual bool IsDataReference
		{
			get { return false; }
		}

		public virtual bool IsEnumerable
		{
			get { return false; }
		}

		public virtual IUltraCalcReferenceCollection References
		{
			get { return null; }
		}

		public virtual bool HasRelativeIndex
		{
			get { return HasScope(this.RelativeReference, RefTuple.RefScope.RelativeIndex); }
		}

		public virtual bool HasAbsoluteIndex
		{
			get { return HasScope(this.ParsedReference, RefTuple.RefScope.Index); }
		}

		public virtual bool HasScopeAll
		{
			get { return HasScope(this.RelativeReference, RefTuple.RefScope.All); }
		}

		private static bool HasScope(RefParser rp, RefTuple.RefScope scope)
		{
			if (rp == null)
				return false;
			foreach (RefTuple tuple in rp)
			{
				if (tuple.Scope == scope)
					return true;
			}
			return false;
		}

		public virtual bool RecalcDeferred
		{
			get { return this.formulaStates.RecalcDeferred; }
			set { this.formulaStates.RecalcDeferred = value; }
		}

		public virtual bool RecalcVisible
		{
			get { return this.formulaStates.RecalcVisible; }
			set { this.formulaStates.RecalcVisible = value; }
		}

		public virtual bool IsSiblingReference(IUltraCalcReference reference)
		{
			RefBase other = reference as RefBase;
			return other != null && other != this && other.BaseParent == this.BaseParent;
		}

		public virtual void MarkRelativeIndices(IUltraCalcReference inReference)
		{
		}

		/// <summary>
		/// Gives the reference a formula read should use when evaluated for this reference.
		/// </summary>
		public virtual IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
		{
			return reference;
		}

		/// <summary>
		/// True for this reference and those below it by name.
		/// </summary>
		public virtual bool ContainsReference(IUltraCalcReference inReference)
		{
			if (inReference == null)
				return false;

			string mine = this.NormalizedAbsoluteName;
			string other = inReference.NormalizedAbsoluteName;
			return other == mine ||
				(other.StartsWith(mine) && other.Length > mine.Length && (other[mine.Length] == '/' || other[mine.Length] == '('));
		}

		public virtual bool IsSubsetReference(IUltraCalcReference inReference)
		{
			return inReference != null && inReference.ContainsReference(this);
		}

		public virtual IUltraCalcReference CreateRange(string fromReference, string toReference)
		{
			IUltraCalcReference from = this.CreateReference(fromReference);
			if (!(from is RefBase))
				return from;

			IUltraCalcReference to = this.CreateReference(toReference);
			if (!(to is RefBase))
				return to;

			return new RefRange((RefBase)from, (RefBase)to);
		}

		public virtual IUltraCalcReference[] GetChildReferences(ChildReferenceType referenceType)
		{
			return null;
		}

		#endregion // IUltraCalcReference

		public override string ToString()
		{
			return this.AbsoluteName;
		}
	}

	/// <summary>
	/// Wraps an anchored reference so that the relative name a formula used can be kept with it
	/// without changing the shared reference.
	/// </summary>
	public class RefUnAnchored : RefBase
	{
		private RefBase wrappedReference;

		public RefUnAnchored(RefBase wrappedReference)
		{
			this.wrappedReference = wrappedReference;
		}

		public RefBase WrappedReference
		{
			get { return this.wrappedReference; }
		}

		public override bool IsAnchored
		{
			get { return false; }
		}

		public override string AbsoluteName
		{
			get { return this.wrappedReference.AbsoluteName; }
		}

		public override string ElementName
		{
			get { return this.wrappedReference.ElementName; }
		}

		public override RefBase BaseParent
		{
			get { return this.wrappedReference.BaseParent; }
		}

		public override UltraCalcValue Value
		{
			get { return this.wrappedReference.Value; }
			set { this.wrappedReference.Value = value; }
		}

		public override object Context
		{
			get { return this.wrappedReference.Context; }
		}

		public override IUltraCalcFormula Formula
		{
			get { return this.wrappedReference.Formula; }
		}

		public override bool IsDataReference
		{
			get { return this.wrappedReference.IsDataReference; }
		}

		public override bool IsEnumerable
		{
			get { return this.wrappedReference.IsEnumerable; }
		}

		public override bool IsDisposedReference
		{
			get { return this.wrappedReference.IsDisposedReference; }
		}

		public override IUltraCalcReferenceCollection References
		{
			get { return this.wrappedReference.References; }
		}

		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			return this.wrappedReference.ContainsReference(inReference);
		}

		public override IUltraCalcReference CreateReference(string inReference)
		{
			return this.wrappedReference.CreateReference(inReference);
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.wrappedReference.CreateReference(buildRP.ToString());
		}

		protected override RefBase FindRoot()
		{
			return this.wrappedReference.Root;
		}

		public override IUltraCalcReference FindItem(string name)
		{
			return this.wrappedReference.FindItem(name);
		}

		public override IUltraCalcReference FindItem(string name, string index)
		{
			return this.wrappedReference.FindItem(name, index);
		}

		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return this.wrappedReference.FindItem(name, index, isRelative);
		}
	}
}
