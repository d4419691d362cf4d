using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Holds the registered references and formulas and keeps formula results current. A formula
	/// whose reference is enumerable (a column) is evaluated for each of its references (cells).
	/// When a value changes, the formulas that read it are evaluated again for the reference the
	/// change resolves to (the cell of the same row), and so on down the chain; a formula already
	/// being calculated on that chain (a circular formula) is not entered again.
	/// </summary>
	public class UltraCalcEngine
	{
		private UltraCalcFunctionFactory functionFactory = new UltraCalcFunctionFactory();
		private ArrayList references = new ArrayList();
		private ArrayList formulas = new ArrayList();

		public UltraCalcFunctionFactory FunctionFactory
		{
			get { return this.functionFactory; }
		}

		public IUltraCalcFormula[] Formulas
		{
			get { return (IUltraCalcFormula[])this.formulas.ToArray(typeof(IUltraCalcFormula)); }
		}

		#region References

		public void AddReference(IUltraCalcReference reference)
		{
			if (reference != null && !this.references.Contains(reference))
				this.references.Add(reference);
		}

		/// <summary>
		/// Drops the reference and the formulas it holds.
		/// </summary>
		public void RemoveReference(IUltraCalcReference reference)
		{
			this.references.Remove(reference);
			foreach (IUltraCalcFormula formula in this.Formulas)
			{
				if (formula.BaseReference == reference)
					this.formulas.Remove(formula);
			}
		}

		/// <summary>
		/// Finds a fully qualified name through the registered root reference it starts with.
		/// </summary>
		public IUltraCalcReference GetReference(string referenceString)
		{
			RefParser rp;
			try
			{
				rp = new RefParser(referenceString);
			}
			catch (UltraCalcException e)
			{
				return new UltraCalcReferenceError(referenceString, e.Message);
			}

			if (rp.IsFullyQualified && rp.TupleCount > 0)
			{
				string rootName = rp[0].Name;
				foreach (IUltraCalcReference reference in this.references)
				{
					if (reference.Parent == null && !reference.IsDisposedReference &&
						string.Compare(reference.ElementName, rootName, true) == 0)
						return reference.CreateReference(referenceString);
				}
			}

			return new UltraCalcReferenceError(referenceString, Utilities.GetString("LER_Calc_InvalidReference", referenceString));
		}

		#endregion // References

		#region Formulas

		/// <summary>
		/// Adds the formula and calculates it.
		/// </summary>
		public void AddFormula(IUltraCalcFormula formula)
		{
			if (formula == null || this.formulas.Contains(formula))
				return;

			this.formulas.Add(formula);
			this.RecalcFormula(formula, new ArrayList());
		}

		public void RemoveFormula(IUltraCalcFormula formula)
		{
			this.formulas.Remove(formula);
		}

		/// <summary>
		/// Calculates every formula again.
		/// </summary>
		public void Recalc()
		{
			foreach (IUltraCalcFormula formula in this.Formulas)
				this.RecalcFormula(formula, new ArrayList());
		}

		/// <summary>
		/// Calculates again the formulas held by the reference or its children, or reading it.
		/// </summary>
		public void RecalcReference(IUltraCalcReference reference)
		{
			foreach (IUltraCalcFormula formula in this.Formulas)
			{
				if (formula.BaseReference == reference || reference.ContainsReference(formula.BaseReference) ||
					DependsOn(formula, reference))
					this.RecalcFormula(formula, new ArrayList());
			}
		}

		/// <summary>
		/// The value of the reference changed: the formulas reading it are calculated for it.
		/// </summary>
		public void NotifyValueChanged(IUltraCalcReference reference)
		{
			this.Propagate(reference, new ArrayList());
		}

		/// <summary>
		/// A reference (the cell of a new row) appeared: the formulas holding it are calculated
		/// for it, then those reading it.
		/// </summary>
		public void AddRowReference(IUltraCalcReference reference)
		{
			if (reference == null)
				return;

			ArrayList path = new ArrayList();
			foreach (IUltraCalcFormula formula in this.Formulas)
			{
				IUltraCalcReference baseReference = formula.BaseReference;
				if (baseReference == null || !baseReference.IsEnumerable || !baseReference.ContainsReference(reference))
					continue;

				if (ReadsOtherRows(formula))
					this.RecalcFormula(formula, path);
				else
					this.RecalcTarget(formula, reference, path);
			}
			this.Propagate(reference, path);
		}

		/// <summary>
		/// Calculates the formula for every reference it holds, then what reads them. The path
		/// holds the names of the references being calculated, so a formula that reads its own
		/// results stops instead of looping.
		/// </summary>
		private void RecalcFormula(IUltraCalcFormula formula, ArrayList path)
		{
			IUltraCalcReference baseReference = formula.BaseReference;
			if (baseReference == null || path.Contains(baseReference.NormalizedAbsoluteName) || !this.formulas.Contains(formula))
				return;

			path.Add(baseReference.NormalizedAbsoluteName);
			try
			{
				if (baseReference.IsEnumerable)
				{
					IUltraCalcReferenceCollection items = baseReference.References;
					if (items != null)
					{
						foreach (IUltraCalcReference item in items)
							item.Value = formula.Evaluate(item);
					}
				}
				else
					baseReference.Value = formula.Evaluate(baseReference);

				this.Propagate(baseReference, path);
			}
			finally
			{
				path.Remove(baseReference.NormalizedAbsoluteName);
			}
		}

		private void RecalcTarget(IUltraCalcFormula formula, IUltraCalcReference target, ArrayList path)
		{
			string name = target.NormalizedAbsoluteName;
			if (path.Contains(name))
				return;

			path.Add(name);
			try
			{
				target.Value = formula.Evaluate(target);
				this.Propagate(target, path);
			}
			finally
			{
				path.Remove(name);
			}
		}

		/// <summary>
		/// The formulas reading the changed reference are calculated again: for the reference
		/// the change resolves to (the cell of the same row) when they read only their own row,
		/// otherwise for all their references.
		/// </summary>
		private void Propagate(IUltraCalcReference changed, ArrayList path)
		{
			if (changed == null)
				return;

			foreach (IUltraCalcFormula formula in this.Formulas)
			{
				IUltraCalcReference target = formula.BaseReference;
				if (target == null || !DependsOn(formula, changed))
					continue;

				if (target.IsEnumerable && !ReadsOtherRows(formula))
					target = changed.ResolveReference(target, ResolveReferenceType.LeftHandSide);

				if (target.IsEnumerable)
					this.RecalcFormula(formula, path);
				else
					this.RecalcTarget(formula, target, path);
			}
		}

		/// <summary>
		/// True when the formula reads more than the row it is evaluated for: relative rows,
		/// whole columns "(*)", ranges or fixed rows.
		/// </summary>
		private static bool ReadsOtherRows(IUltraCalcFormula formula)
		{
			foreach (IUltraCalcReference reference in formula.References)
			{
				if (reference.HasRelativeIndex || reference.HasScopeAll || reference.HasAbsoluteIndex || reference is RefRange)
					return true;
			}
			return false;
		}

		private static bool DependsOn(IUltraCalcFormula formula, IUltraCalcReference changed)
		{
			foreach (IUltraCalcReference reference in formula.References)
			{
				if (reference == changed || reference.ContainsReference(changed) || changed.ContainsReference(reference))
					return true;
			}
			return false;
		}

		#endregion // Formulas
	}
}
