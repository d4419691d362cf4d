using System;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The references from one reference to another, such as "[Price(0)]:[Price(4)]": the names
	/// of both ends differ only in their index scopes, and every name between them belongs to the
	/// range. RefRangeCollection enumerates it.
	/// </summary>
	public class RefRange : RefBase
	{
		private RefBase fromBase;
		private RefBase toBase;

		public RefRange(RefBase fromReference, RefBase toReference)
		{
			this.fromBase = Unwrap(fromReference);
			this.toBase = Unwrap(toReference);

			// The from end is the one with the lower index at the first tuple where they differ.
			RefParser from = this.fromBase.ParsedReference;
			RefParser to = this.toBase.ParsedReference;
			for (int i = 0; i < Math.Min(from.TupleCount, to.TupleCount); i++)
			{
				if (from[i].ScopeIndex != to[i].ScopeIndex)
				{
					if (from[i].ScopeIndex > to[i].ScopeIndex)
					{
						RefBase swap = this.fromBase;
						this.fromBase = this.toBase;
						this.toBase = swap;
					}
					break;
				}
			}
		}

		private static RefBase Unwrap(RefBase reference)
		{
			RefUnAnchored unAnchored = reference as RefUnAnchored;
			return unAnchored == null ? reference : unAnchored.WrappedReference;
		}

		public RefBase NormalizedFromBase
		{
			get { return this.fromBase; }
		}

		public RefBase NormalizedToBase
		{
			get { return this.toBase; }
		}

		/// <summary>
		/// True when the parsed name lies between the two ends: same names, and each index scope
		/// within the ends' indexes.
		/// </summary>
		public bool ContainsRP(RefParser rp)
		{
			RefParser from = this.fromBase.ParsedReference;
			RefParser to = this.toBase.ParsedReference;
			if (rp.TupleCount != from.TupleCount || rp.TupleCount != to.TupleCount)
				return false;

			for (int i = 0; i < rp.TupleCount; i++)
			{
				RefTuple tuple = rp[i];
				RefTuple fromTuple = from[i];
				RefTuple toTuple = to[i];

				if (string.Compare(tuple.Name, fromTuple.Name, true) != 0 || tuple.Scope != fromTuple.Scope)
					return false;

				if (tuple.Scope == RefTuple.RefScope.Index || tuple.Scope == RefTuple.RefScope.RelativeIndex)
				{
					int low = Math.Min(fromTuple.ScopeIndex, toTuple.ScopeIndex);
					int high = Math.Max(fromTuple.ScopeIndex, toTuple.ScopeIndex);
					if (tuple.ScopeIndex < low || tuple.ScopeIndex > high)
						return false;
				}
				else if (tuple.Scope == RefTuple.RefScope.ScopeID && tuple.ScopeID != fromTuple.ScopeID)
					return false;
			}
			return true;
		}

		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			if (inReference == null || inReference is UltraCalcReferenceError)
				return false;
			return this.ContainsRP(new RefParser(inReference.AbsoluteName));
		}

		public override string AbsoluteName
		{
			get { return this.fromBase.AbsoluteName + ":" + this.toBase.AbsoluteName; }
		}

		public override string ElementName
		{
			get { return this.fromBase.ElementName + ":" + this.toBase.ElementName; }
		}

		public override RefBase BaseParent
		{
			get { return this.fromBase.BaseParent; }
		}

		public override bool HasAbsoluteIndex
		{
			get { return this.fromBase.HasAbsoluteIndex || this.toBase.HasAbsoluteIndex; }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		public override bool IsDataReference
		{
			get { return true; }
		}

		public override IUltraCalcReferenceCollection References
		{
			get { return new RefRangeCollection(this); }
		}

		/// <summary>
		/// A range has no single value.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value)); }
			set { }
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.fromBase.CreateReference(buildRP.ToString());
		}

		protected override RefBase FindRoot()
		{
			return this.fromBase.Root;
		}

		public override IUltraCalcReference FindItem(string name)
		{
			return new UltraCalcReferenceError(name);
		}

		public override IUltraCalcReference FindItem(string name, string index)
		{
			return new UltraCalcReferenceError(name);
		}

		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return new UltraCalcReferenceError(name);
		}
	}
}
