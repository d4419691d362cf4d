using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// How a reference met in a formula is resolved against the reference the formula is
	/// evaluated for.
	/// </summary>
	public enum ResolveReferenceType
	{
		/// <summary>The reference is read by the formula.</summary>
		RightHandSide,
		/// <summary>The reference receives the formula's result.</summary>
		LeftHandSide
	}

	/// <summary>
	/// Which child references GetChildReferences returns.
	/// </summary>
	public enum ChildReferenceType
	{
		/// <summary>References that hold formulas.</summary>
		ReferencesWithFormulas,
		/// <summary>Every child reference.</summary>
		AllReferences
	}

	/// <summary>
	/// The references an enumerable reference (a column, a range) stands for.
	/// </summary>
	public interface IUltraCalcReferenceCollection : IEnumerable
	{
	}

	/// <summary>
	/// An element that formulas can read and that can hold a formula.
	/// </summary>
	public interface IUltraCalcReference
	{
		IUltraCalcFormula Formula { get; }
		bool IsSiblingReference(IUltraCalcReference reference);
		void MarkRelativeIndices(IUltraCalcReference inReference);
		IUltraCalcReference ResolveReference(IUltraCalcReference reference, ResolveReferenceType referenceType);
		bool ContainsReference(IUltraCalcReference inReference);
		bool IsSubsetReference(IUltraCalcReference inReference);
		IUltraCalcReference CreateRange(string fromReference, string toReference);
		IUltraCalcReference[] GetChildReferences(ChildReferenceType referenceType);
		IUltraCalcReference CreateReference(string referenceString);
		bool IsDisposedReference { get; }
		bool HasRelativeIndex { get; }
		object Context { get; }
		bool HasAbsoluteIndex { get; }
		UltraCalcValue Value { get; set; }
		string AbsoluteName { get; }
		bool HasScopeAll { get; }
		bool RecalcDeferred { get; set; }
		IUltraCalcReferenceCollection References { get; }
		bool IsDataReference { get; }
		string NormalizedAbsoluteName { get; }
		string ElementName { get; }
		bool RecalcVisible { get; set; }
		bool IsEnumerable { get; }
		IUltraCalcReference Parent { get; }
	}
}
