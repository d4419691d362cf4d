namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// What a reference lookup returns instead of throwing: the name asked for and why it was not
	/// found. Its value is a #REF! error.
	/// </summary>
	public class UltraCalcReferenceError : IUltraCalcReference
	{
		private string reference;
		private string message;

		public UltraCalcReferenceError(string reference) : this(reference, null)
		{
		}

		public UltraCalcReferenceError(string reference, string message)
		{
			// A null name becomes empty, so AbsoluteName, ElementName and NormalizedAbsoluteName
			// never return null and the ToLower call below cannot fail.
			this.reference = reference == null ? string.Empty : reference;
			this.message = message;
		}

		/// <summary>
		/// Why the reference could not be made.
		/// </summary>
		public string Message
		{
			// A null or empty message falls back to the localized invalid-reference text built
			// from the reference name.
			get { return string.IsNullOrEmpty(this.message) ? Utilities.GetString("LER_Calc_InvalidReference", this.reference) : this.message; }
		}

		public IUltraCalcFormula Formula
		{
			get { return null; }
		}

		public bool IsSiblingReference(IUltraCalcReference reference)
		{
			return false;
		}

		public void MarkRelativeIndices(IUltraCalcReference inReference)
		{
		}

		public IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType)
		{
			// Resolving an error yields the same error, so the #REF! is passed on and not
			// replaced.
			return this;
		}

		public bool ContainsReference(IUltraCalcReference inReference)
		{
			return false;
		}

		public bool IsSubsetReference(IUltraCalcReference inReference)
		{
			return false;
		}

		/// <summary>
		/// A range with an end that is no reference is itself an error.
		/// </summary>
		public IUltraCalcReference CreateRange(string fromReference, string toReference)
		{
			// Both ends are joined with a colon: "A1" and "B2" give "A1:B2". The message carries
			// over to the new error.
			return new UltraCalcReferenceError(fromReference + ":" + toReference, this.message);
		}

		public IUltraCalcReference[] GetChildReferences(ChildReferenceType referenceType)
		{
			return null;
		}

		public IUltraCalcReference CreateReference(string referenceString)
		{
			return new UltraCalcReferenceError(referenceString, this.message);
		}

		public bool IsDisposedReference
		{
			get { return false; }
		}

		public bool HasRelativeIndex
		{
			get { return false; }
		}

		public object Context
		{
			get { return null; }
		}

		public bool HasAbsoluteIndex
		{
			get { return false; }
		}

		public UltraCalcValue Value
		{
			// A new #REF! value is built on every read from the current Message. The setter drops
			// writes, so the value cannot be changed.
			get { return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Reference, this.Message)); }
			set { }
		}

		public string AbsoluteName
		{
			get { return this.reference; }
		}

		public bool HasScopeAll
		{
			get { return false; }
		}

		public bool RecalcDeferred
		{
			get { return false; }
			set { }
		}

		public IUltraCalcReferenceCollection References
		{
			get { return null; }
		}

		public bool IsDataReference
		{
			get { return false; }
		}

		public string NormalizedAbsoluteName
		{
			// The invariant culture keeps the normalized name the same whatever the current
			// culture is.
			get { return this.reference.ToLower(System.Globalization.CultureInfo.InvariantCulture); }
		}

		public string ElementName
		{
			get { return this.reference; }
		}

		public bool RecalcVisible
		{
			get { return false; }
			set { }
		}

		public bool IsEnumerable
		{
			get { return false; }
		}

		public IUltraCalcReference Parent
		{
			get { return null; }
		}
	}
}
